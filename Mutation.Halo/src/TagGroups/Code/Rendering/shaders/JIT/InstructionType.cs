/*
 * Names the unit an instruction runs on, with None at zero.
 */
namespace Mutation.Halo.TagGroups.Code.Rendering.shaders.JIT;

public enum InstructionType
{
	None,
	MLU,
	ALU,
	ILU
}
