/*
 * Holds one pass of a post-process shader: the pass's fixed-function render settings and emitted
 * alpha-clip code, its serialized tag fields, and slots for the Direct3D 11 objects built from
 * them. PixelShaderRenderState stores alpha-test, depth-stencil, rasterizer and blend settings
 * with defaults, and turns the alpha-test settings into one line of generated shader source.
 * shader_pass_postprocess_implementation_new_block keeps two kinds of fields apart: members
 * flagged NonTagField hold runtime objects and caches, and the EditorMarkUp fields carry the tag's
 * own integer words and sub-blocks. The getters repack the per-stage and final-combiner constants
 * into uint values in a fixed order. The state-object fields start null and the permutation cache
 * starts unassigned, so readers must check them before use.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

using SharpDX;
using SharpDX.Mathematics.Interop;
using SharpDX.Direct3D11;
using D3D11 = SharpDX.Direct3D11;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// Per-pass render settings, grouped into alpha test, depth-stencil, rasterizer and blend
	/// sections; the Create* flags sit beside each group's values.
	/// </summary>
	public class PixelShaderRenderState
	{
		/// <summary>
		/// Indexed directly by AlphaTestComparison. Slot 0 is empty because
		/// GetAdditionalShaderStatements never emits code for comparison 0, so valid values are 1
		/// through 7; a value of 8 or more would index past the array and throw
		/// IndexOutOfRangeException.
		/// </summary>
		public readonly string[] AlphaTestFunctionNames = new string[]
		{
			"",
			"AlphaClipping_Less",
			"AlphaClipping_Equal",
			"AlphaClipping_LessOrEqual",
			"AlphaClipping_Greater",
			"AlphaClipping_NotEqual",
			"AlphaClipping_GreaterOrEqual",
			"AlphaClipping_Always",
		};

		/// <summary>
		/// Returns an empty string unless alpha testing is on with a positive comparison; otherwise
		/// returns a comment line plus one call statement, both indented with a tab, for the caller
		/// to splice into generated shader source.
		/// </summary>
		public string GetAdditionalShaderStatements()
		{
			StringBuilder s = new StringBuilder();

			// Both conditions are needed: a negative or zero comparison is skipped here, which
			// also keeps a negative index out of the name table.
			if (this.AlphaTestEnabled && this.AlphaTestComparison > 0)
			{
				s.AppendLine("	// Alpha clipping:");
				// The invariant culture keeps '.' as the decimal separator on any locale, and the
				// format always prints at least one decimal and at most ten. For example,
				// comparison 4 with reference 0.5 gives "AlphaClipping_Greater(0.5f, R0.a);", and
				// a reference of 1 prints as "1.0f". The trailing \n plus AppendLine's own newline
				// leaves a blank line after the call.
				s.AppendLine("	" + this.AlphaTestFunctionNames[this.AlphaTestComparison] + "(" + this.AlphaTestReferenceValue.ToString("0.0#########", CultureInfo.InvariantCulture) + "f, R0.a);\n");
			}

			return s.ToString();
		}

		//
		// Alpha test
		//
		public bool AlphaTestEnabled { get; set; } = false;
		/// <summary>
		/// Index into AlphaTestFunctionNames; 0 means no clipping code is generated even when
		/// AlphaTestEnabled is true.
		/// </summary>
		public int AlphaTestComparison { get; set; } = 0;
		public float AlphaTestReferenceValue { get; set; } = 0.0f;

		//
		// Depth stencil state
		//
		public bool CreateDepthStencilState { get; set; } = false;
		/// <summary>
		/// Defaults test depth without writing it; with Direct3D 11's GreaterEqual, a pixel passes
		/// when its depth is greater than or equal to the stored depth.
		/// </summary>
		public bool ZEnabled { get; set; } = true;
		public bool ZWriteEnabled { get; set; } = false;
		public Comparison ZFunc { get; set; } = Comparison.GreaterEqual;

		//
		// Rasterizer state
		//
		public bool CreateRasterizerState { get; set; } = false;
		/// <summary>
		/// With FrontCCW false, Direct3D 11 treats clockwise triangles as front-facing, so the
		/// default Front culling discards clockwise triangles.
		/// </summary>
		public CullMode CullMode { get; set; } = CullMode.Front;
		public bool FrontCCW { get; set; } = false;

		//
		// Blend state
		//
		public bool CreateBlendState { get; set; } = false;
		/// <summary>
		/// The default factors One and Zero with Add make the blend result equal to the shader
		/// output, so the defaults leave the target color replaced rather than mixed.
		/// </summary>
		public bool AlphaBlendEnabled { get; set; } = false;
		public BlendOption SourceBlend { get; set; } = BlendOption.One;
		public BlendOption DestinationBlend { get; set; } = BlendOption.Zero;
		public BlendOperation BlendOp { get; set; } = BlendOperation.Add;
		/// <summary>
		/// All channels are written by default; narrowing this mask stops writes to the omitted
		/// channels whether or not blending is on.
		/// </summary>
		public ColorWriteMaskFlags ColorWriteFlags { get; set; } = ColorWriteMaskFlags.All;
		/// <summary>
		/// Direct3D 11 reads this color only for blend options that use the blend factor, which the
		/// One/Zero defaults do not.
		/// </summary>
		public RawColor4 BlendColor { get; set; } = new RawColor4(0, 0, 0, 0);
	}

	/// <summary>
	/// Fields flagged NonTagField are runtime-only members; the EditorMarkUp fields that follow are
	/// the tag's stored layout, declared in order.
	/// </summary>
	[TagBlockDefinition(0x132, 306, 0x15E, 0x0, 4, 1024)]
	public class shader_pass_postprocess_implementation_new_block
	{
		//
		// Non-tag fields:
		//

		[TagFieldFlagsAttribute(TagFieldFlags.NonTagField)]
		public D3D11.PixelShader d3d_pixel_shader;

		/// <summary>
		/// Cache of permutations, one tuple per shader descriptor: a list of usage flags, each with
		/// its pixel shader and constant buffer hashes, plus the hash of the source pixel shader
		/// and of its constant buffer. It has no initializer, so it stays null until assigned.
		/// </summary>
		[TagFieldFlagsAttribute(TagFieldFlags.NonTagField)]
		public (int shaderDescriptorNumber,
				List<(int usageFlags, uint pixelShaderHash, uint constantBufferHash)> usageAndBufferHashes,
				uint sourcePixelShaderHash,
				uint constantBufferHashForSourcePixelShader)[] shaderPermutations;

		/// <summary>
		/// Starts false; records that creation was attempted, so a reader can tell an untried pass
		/// from one whose attempt left d3d_pixel_shader unset.
		/// </summary>
		[TagFieldFlagsAttribute(TagFieldFlags.NonTagField)]
		public bool shaderCreationAttemptMade = false;

		/// <summary>
		/// Runtime companion of the vertex_shader tag reference further down; it has no initializer
		/// and starts null.
		/// </summary>
		[TagFieldFlagsAttribute(TagFieldFlags.NonTagField)]
		public vertex_shader_block VertexShaderTag;

		/// <summary>
		/// Eight slots, the same count as the per-stage constant fields below; entries start at 0.
		/// </summary>
		[TagFieldFlagsAttribute(TagFieldFlags.NonTagField)]
		public int[] shaderFragmentStartingStage = new int[8]; // runtime fragments

		/// <summary>
		/// Four sampler slots whose entries start null until filled.
		/// </summary>
		[TagFieldFlagsAttribute(TagFieldFlags.NonTagField)]
		public SamplerState[] TextureSamplerStates = new SamplerState[4];

		/// <summary>
		/// Each block instance gets its own settings object, so changing one pass's render state
		/// does not affect another pass.
		/// </summary>
		[TagFieldFlagsAttribute(TagFieldFlags.NonTagField)]
		public PixelShaderRenderState shaderRenderState = new PixelShaderRenderState();

		/// <summary>
		/// This and the rasterizer and blend state fields start null; the Create* flags in
		/// shaderRenderState sit beside the settings these objects correspond to.
		/// </summary>
		[TagFieldFlagsAttribute(TagFieldFlags.NonTagField)]
		public DepthStencilState depthStencilState = null;

		[TagFieldFlagsAttribute(TagFieldFlags.NonTagField)]
		public RasterizerState rasterizerState = null;

		[TagFieldFlagsAttribute(TagFieldFlags.NonTagField)]
		public BlendState blendState = null;

		//
		// Tag block fields:
		//

		[EditorMarkUp(EditorMarkUpFlags.None, "ps alpha inputs 0", "", "", "")]
		public int ps_alpha_inputs_0 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps alpha inputs 1", "", "", "")]
		public int ps_alpha_inputs_1 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps alpha inputs 2", "", "", "")]
		public int ps_alpha_inputs_2 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps alpha inputs 3", "", "", "")]
		public int ps_alpha_inputs_3 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps alpha inputs 4", "", "", "")]
		public int ps_alpha_inputs_4 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps alpha inputs 5", "", "", "")]
		public int ps_alpha_inputs_5 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps alpha inputs 6", "", "", "")]
		public int ps_alpha_inputs_6 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps alpha inputs 7", "", "", "")]
		public int ps_alpha_inputs_7 = 0x0;

		/// <summary>
		/// The two final combiner input words; the final combiner constants further down are read
		/// through their own getters.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "ps final combiner inputs ABCD", "", "", "")]
		public int ps_final_combiner_inputs_abcd = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps final combiner inputs EFG", "", "", "")]
		public int ps_final_combiner_inputs_efg = 0x0;

		/// <summary>
		/// Eight C0 constants, one per stage; GetPixelShaderConstantsC0 returns them in stage order
		/// 0 to 7.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "ps constant C0 stage 0", "", "", "")]
		public int ps_constant_c0_stage_0 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps constant C0 stage 1", "", "", "")]
		public int ps_constant_c0_stage_1 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps constant C0 stage 2", "", "", "")]
		public int ps_constant_c0_stage_2 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps constant C0 stage 3", "", "", "")]
		public int ps_constant_c0_stage_3 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps constant C0 stage 4", "", "", "")]
		public int ps_constant_c0_stage_4 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps constant C0 stage 5", "", "", "")]
		public int ps_constant_c0_stage_5 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps constant C0 stage 6", "", "", "")]
		public int ps_constant_c0_stage_6 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps constant C0 stage 7", "", "", "")]
		public int ps_constant_c0_stage_7 = 0x0;

		/// <summary>
		/// Eight C1 constants, one per stage, returned by GetPixelShaderConstantsC1 in the same
		/// stage order.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "ps constant C1 stage 0", "", "", "")]
		public int ps_constant_c1_stage_0 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps constant C1 stage 1", "", "", "")]
		public int ps_constant_c1_stage_1 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps constant C1 stage 2", "", "", "")]
		public int ps_constant_c1_stage_2 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps constant C1 stage 3", "", "", "")]
		public int ps_constant_c1_stage_3 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps constant C1 stage 4", "", "", "")]
		public int ps_constant_c1_stage_4 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps constant C1 stage 5", "", "", "")]
		public int ps_constant_c1_stage_5 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps constant C1 stage 6", "", "", "")]
		public int ps_constant_c1_stage_6 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps constant C1 stage 7", "", "", "")]
		public int ps_constant_c1_stage_7 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps alpha outputs 0", "", "", "")]
		public int ps_alpha_outputs_0 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps alpha outputs 1", "", "", "")]
		public int ps_alpha_outputs_1 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps alpha outputs 2", "", "", "")]
		public int ps_alpha_outputs_2 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps alpha outputs 3", "", "", "")]
		public int ps_alpha_outputs_3 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps alpha outputs 4", "", "", "")]
		public int ps_alpha_outputs_4 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps alpha outputs 5", "", "", "")]
		public int ps_alpha_outputs_5 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps alpha outputs 6", "", "", "")]
		public int ps_alpha_outputs_6 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps alpha outputs 7", "", "", "")]
		public int ps_alpha_outputs_7 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps RGB inputs 0", "", "", "")]
		public int ps_rgb_inputs_0 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps RGB inputs 1", "", "", "")]
		public int ps_rgb_inputs_1 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps RGB inputs 2", "", "", "")]
		public int ps_rgb_inputs_2 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps RGB inputs 3", "", "", "")]
		public int ps_rgb_inputs_3 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps RGB inputs 4", "", "", "")]
		public int ps_rgb_inputs_4 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps RGB inputs 5", "", "", "")]
		public int ps_rgb_inputs_5 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps RGB inputs 6", "", "", "")]
		public int ps_rgb_inputs_6 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps RGB inputs 7", "", "", "")]
		public int ps_rgb_inputs_7 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps compare mode", "", "", "")]
		public int ps_compare_mode = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps final combiner constant 0", "", "", "")]
		public int ps_final_combiner_constant_0 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps final combiner constant 1", "", "", "")]
		public int ps_final_combiner_constant_1 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps RGB outputs 0", "", "", "")]
		public int ps_rgb_outputs_0 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps RGB outputs 1", "", "", "")]
		public int ps_rgb_outputs_1 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps RGB outputs 2", "", "", "")]
		public int ps_rgb_outputs_2 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps RGB outputs 3", "", "", "")]
		public int ps_rgb_outputs_3 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps RGB outputs 4", "", "", "")]
		public int ps_rgb_outputs_4 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps RGB outputs 5", "", "", "")]
		public int ps_rgb_outputs_5 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps RGB outputs 6", "", "", "")]
		public int ps_rgb_outputs_6 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps RGB outputs 7", "", "", "")]
		public int ps_rgb_outputs_7 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps combiner count", "", "", "")]
		public int ps_combiner_count = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps texture modes", "", "", "")]
		public int ps_texture_modes = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps dot mapping", "", "", "")]
		public int ps_dot_mapping = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps input texture", "", "", "")]
		public int ps_input_texture = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps C0 mapping", "", "", "")]
		public int ps_c0_mapping = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps C1 mapping", "", "", "")]
		public int ps_c1_mapping = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "ps final combiner constants", "", "", "")]
		public int ps_final_combiner_constants = 0x0;

		/// <summary>
		/// Builds a new eight-element array on each call, so callers may modify it without touching
		/// the fields. Each int is cast to uint, which keeps the bit pattern in the default
		/// unchecked context: a stored -1 becomes 0xFFFFFFFF.
		/// </summary>
		public uint[] GetPixelShaderConstantsC0()
		{
			return new[]
			{
				(uint)this.ps_constant_c0_stage_0,
				(uint)this.ps_constant_c0_stage_1,
				(uint)this.ps_constant_c0_stage_2,
				(uint)this.ps_constant_c0_stage_3,
				(uint)this.ps_constant_c0_stage_4,
				(uint)this.ps_constant_c0_stage_5,
				(uint)this.ps_constant_c0_stage_6,
				(uint)this.ps_constant_c0_stage_7
			};
		}

		/// <summary>
		/// Same layout and casting as GetPixelShaderConstantsC0, but over the C1 fields.
		/// </summary>
		public uint[] GetPixelShaderConstantsC1()
		{
			return new[]
			{
				(uint)this.ps_constant_c1_stage_0,
				(uint)this.ps_constant_c1_stage_1,
				(uint)this.ps_constant_c1_stage_2,
				(uint)this.ps_constant_c1_stage_3,
				(uint)this.ps_constant_c1_stage_4,
				(uint)this.ps_constant_c1_stage_5,
				(uint)this.ps_constant_c1_stage_6,
				(uint)this.ps_constant_c1_stage_7
			};
		}

		/// <summary>
		/// Bit-preserving cast of the first final combiner constant, matching the per-stage
		/// getters.
		/// </summary>
		public uint GetPixelShaderFinalCombinerConstantC0()
		{
			return (uint)this.ps_final_combiner_constant_0;
		}

		/// <summary>
		/// Bit-preserving cast of the second final combiner constant.
		/// </summary>
		public uint GetPixelShaderFinalCombinerConstantC1()
		{
			return (uint)this.ps_final_combiner_constant_1;
		}

		/// <summary>
		/// Required extern words, two each for color and value and one each for switch and texture,
		/// stored as plain ints.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "required color externs 0", "", "", "")]
		public int required_color_externs_0 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "required color externs 1", "", "", "")]
		public int required_color_externs_1 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "required value externs 0", "", "", "")]
		public int required_value_externs_0 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "required value externs 1", "", "", "")]
		public int required_value_externs_1 = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "required switch externs", "", "", "")]
		public int required_switch_externs = 0x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "required texture externs", "", "", "")]
		public int required_texture_externs = 0x0;

		/// <summary>
		/// This and the following index struct blocks all share the "shtb" struct tag and are
		/// created empty for each instance.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "textures", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block textures = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "render states", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block render_states = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "texture states", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block texture_states = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "ps fragments", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block ps_fragments = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "ps permutations", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block ps_permutations = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "ps combiners", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block ps_combiners = new tag_block_index_struct_block();

		/// <summary>
		/// Reference to a tag in the "vrtx" group; it is stored apart from the runtime
		/// VertexShaderTag field.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "vertex shader", "", "", "")]
		[TagReferenceAttribute("vrtx")]
		public TagReference vertex_shader = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "default render states", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block default_render_states = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "render state externs", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block render_state_externs = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "texture state externs", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block texture_state_externs = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "pixel constant externs", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block pixel_constant_externs = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "vertex constant externs", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block vertex_constant_externs = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "ps constants", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block ps_constants = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "vs constants", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block vs_constants = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "pixel constant info", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block pixel_constant_info = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "vertex constant info", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block vertex_constant_info = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "render state info", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block render_state_info = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "texture state info", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block texture_state_info = new tag_block_index_struct_block();

		/// <summary>
		/// This and the two following blocks are flagged HEKTagOnly, unlike the index struct blocks
		/// above.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "pixel shader", "", "", "")]
		[TagFieldFlagsAttribute(TagFieldFlags.HEKTagOnly)]
		public tag_block<shader_postprocess_pixel_shader> pixel_shader = new tag_block<shader_postprocess_pixel_shader>();

		[EditorMarkUp(EditorMarkUpFlags.None, "pixel shader switch extern map", "", "", "")]
		[TagFieldFlagsAttribute(TagFieldFlags.HEKTagOnly)]
		public tag_block<pixel_shader_extern_map_block> pixel_shader_switch_extern_map = new tag_block<pixel_shader_extern_map_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "pixel shader index block", "", "", "")]
		[TagFieldFlagsAttribute(TagFieldFlags.HEKTagOnly)]
		public tag_block<pixel_shader_index_block> pixel_shader_index_block = new tag_block<pixel_shader_index_block>();
	}
}
