/*
 * Layout of the rasterizer's shader state block at k_rasterizer_shader_state_address, kSizeOf
 * bytes long. Each ArrayLength attribute fixes an array's element count so the block has a fixed
 * size. Changing any count or the order of fields moves every field after it.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes.Native;
using Mutation.Halo.TagGroups.Tags;
using System;
using SharpDX;

namespace Mutation.Halo.Native.Blam.Rasterizer
{
	public class rasterizer_shader_state
	{
		public const int kSizeOf = 0x1738;
		public const uint k_rasterizer_shader_state_address = 0x485B48;

		public TagGroups.FieldTypes.datum_index ShaderDatum;
		public TagGroups.FieldTypes.datum_index PreviousShaderDatum;
		public int unk1;
		/// <summary>
		/// Each Pointer&lt;T&gt; carries an Address and, once resolved, a Value of type T.
		/// </summary>
		public Pointer<shader_postprocess_definition_new_block> pShaderPostprocessDefinition;
		public Pointer<shader_template_postprocess_definition_new_block> pShaderTemplatePostprocessDefinition;
		public Pointer<shader_template_postprocess_level_of_detail_new_block> pLevelOfDetailBlock;
		public Pointer<shader_template_postprocess_pass_new_block> pShaderTemplatePassBlock;
		public Pointer<shader_template_postprocess_implementation_new_block> pShaderTemplateImplementationBlock;
		public Pointer<shader_pass_postprocess_definition_new_block> pShaderPassPostprocessDefinition;
		public Pointer<shader_pass_postprocess_implementation_new_block> pShaderPassImplementationBlock;
		public int unk2;
		public float unk3;
		[ArrayLength(2)]
		public UInt32[] DirtyValueExterns;
		[ArrayLength(2)]
		public UInt32[] DirtyColorExterns;
		public UInt32 DirtySwitchExterns;
		[ArrayLength(2)]
		public UInt32[] ShaderTagExternsBitmaskGroup0;
		[ArrayLength(2)]
		public UInt32[] ShaderTagExternsBitmaskGroup1;
		public UInt32 ShaderTagExternsBitmaskGroup2;
		public uint UpdatedSwitchExterns;
		[ArrayLength(43)]
		public float[] ShaderFloatExternValues;
		/// <summary>
		/// 42 Vector3 values of three floats each, 504 bytes.
		/// </summary>
		[ArrayLength(42)]
		public Vector3[] ShaderVector3ExternValues;
		[ArrayLength(8)]
		public int[] ShaderIntExternValues;
		/// <summary>
		/// 68 slots × 0x40 bytes = 0x1100 bytes, the largest part of the 0x1738-byte block.
		/// </summary>
		[ArrayLength(68)]
		public rasterizer_bitmap_slot[] BitmapSlots;
		public int TextureSlotsMask;
		public D3DPIXELSHADERDEF PixelShader;
		public int unk4;
		public int PsC0Flags;
		public int PsC1Flags;
		[ArrayLength(8)]
		public byte[] PsFragmentStages;
		public int unk5;
		public int unk6;
		/// <summary>
		/// 16 Vector4 constants per bank, 256 bytes each.
		/// </summary>
		[ArrayLength(16)]
		public Vector4[] VertexShaderConstants0;
		[ArrayLength(16)]
		public Vector4[] VertexShaderConstants1;
		public int VsC0Flags;
		public int VsC1Flags;
	}
}
