/*
 * Register kinds, outputs, opcodes, texture kinds and component masks for vertex shader
 * instructions.
 */
namespace Mutation.Halo.TagGroups.Code.Rendering.shaders.JIT;

public enum VSRegisterType
{
	Address,
	Constant,
	ConstantRelative,
	Temporary,
	Input,
	Output
}

public enum VSOutputRegister
{
	oPos, //Position in projection space
	/// <summary>
	/// Because oD0 is 3, the values 1 and 2 are unnamed, and oT3 ends at 10.
	/// </summary>
	oD0 = 3, //Diffuse
	oD1, //Specular
	oFog, //Fog Coefficient
	oPts, //Point Size
	oB0, //Backface Diffuse
	oB1, //Backface Spec
	oT0, //Textures
	oT1, //Textures
	oT2, //Textures
	oT3  //Textures
}

/// <summary>
/// nop to lit match ILUInstruction's values 0 to 7, and mul to arl follow at 8 to 19.
/// </summary>
public enum VSOpcode
{
	nop,
	mov,
	rcp,
	rcc,
	rsq,
	expp,
	logp,
	lit,
	mul,
	add,
	mad,
	dp3,
	dph,
	dp4,
	dst,
	min,
	max,
	slt,
	sge,
	arl,
}

public enum TextureType
{
	None,
	Texture2D,
	Texture3D,
	TextureCube,
	Functional
};

public enum VSComponentMask : uint
{
	None = 0x0,
	x = 0x1,
	y = 0x2,
	z = 0x3,
	w = 0x4,
	/// <summary>
	/// x to w are indexes 1 to 4 rather than bits, and xyzw packs them one per byte with x in the
	/// lowest byte.
	/// </summary>
	xyzw = 0x04030201
}
