using System;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary> <para>Size: 8; Alignment: 4; Type: TagBlock</para> </summary>
	[TagBlockDefinition(8, 8, 8, Attributes.TagBlockType.TagBlock, 4, 1)]
	public class shader_state_alpha_test_state_block
	{
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "flags", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public b_flags flags;
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "alpha compare function", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public e_alpha_compare_function alpha_compare_function;
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "alpha-test ref", DescriptionText: "[0,255]", DescriptionUrl: "", DescriptionHelp: "")]
		public short alpha_test_ref;

		/// <summary> <para>Size: 2; Padding: Padding; Length: 2</para> </summary>
		[Padding(Attributes.PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		/// <summary> <para>Size: 2; Options: shader_state_alpha_test_state; b_flags: alpha-test enabled, sample-alpha to coverage, sample-alpha to one;</para> </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "alpha-test enabled", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			alpha_test_enabled = 1 << 0,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "sample-alpha to coverage", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			sample_alpha_to_coverage = 1 << 1,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "sample-alpha to one", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			sample_alpha_to_one = 1 << 2
		}
		/// <summary> <para>Size: 2; Options: shader_state_alpha_test_state; e_alpha_compare_function: never, less, equal, less or equal, greater, not equal, greater or equal, always;</para> </summary>
		public enum e_alpha_compare_function : short
		{
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "never", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			never = 0,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "less", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			less = 1,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "equal", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			equal = 2,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "less or equal", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			less_or_equal = 3,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "greater", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			greater = 4,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "not equal", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			not_equal = 5,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "greater or equal", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			greater_or_equal = 6,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "always", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			always = 7
		}
	}

	/// <summary> <para>Size: 16; Alignment: 4; Type: TagBlock</para> </summary>
	[TagBlockDefinition(16, 16, 16, Attributes.TagBlockType.TagBlock, 4, 1)]
	public class shader_state_depth_state_block
	{
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "mode", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public e_mode mode;
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "depth compare function", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public e_depth_compare_function depth_compare_function;
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "flags", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public b_flags flags;
		/// <summary> <para>Size: 4;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "depth bias slope scale", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public float depth_bias_slope_scale;
		/// <summary> <para>Size: 4;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "depth bias", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public float depth_bias;

		/// <summary> <para>Size: 2; Padding: Padding; Length: 2</para> </summary>
		[Padding(Attributes.PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		/// <summary> <para>Size: 2; Options: shader_state_depth_state; b_flags: depth write, offset points, offset lines, offset triangles, clip control don't cull primitive, clip control clamp, clip control ignore W sign;</para> </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "depth write", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			depth_write = 1 << 0,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "offset points", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			offset_points = 1 << 1,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "offset lines", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			offset_lines = 1 << 2,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "offset triangles", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			offset_triangles = 1 << 3,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "clip control don't cull primitive", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			clip_control_don_t_cull_primitive = 1 << 4,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "clip control clamp", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			clip_control_clamp = 1 << 5,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "clip control ignore W sign", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			clip_control_ignore_w_sign = 1 << 6
		}
		/// <summary> <para>Size: 2; Options: shader_state_depth_state; e_depth_compare_function: never, less, equal, less or equal, greater, not equal, greater or equal, always;</para> </summary>
		public enum e_depth_compare_function : short
		{
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "never", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			never = 0,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "less", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			less = 1,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "equal", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			equal = 2,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "less or equal", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			less_or_equal = 3,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "greater", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			greater = 4,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "not equal", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			not_equal = 5,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "greater or equal", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			greater_or_equal = 6,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "always", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			always = 7
		}
		/// <summary> <para>Size: 2; Options: shader_state_depth_state;</para> </summary>
		public enum e_mode : short
		{
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "use Z", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			use_z = 0,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "use W", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			use_w = 1
		}
	}

	/// <summary> <para>Size: 4; Alignment: 4; Type: TagBlock</para> </summary>
	[TagBlockDefinition(4, 4, 4, Attributes.TagBlockType.TagBlock, 4, 1)]
	public class shader_state_cull_state_block
	{
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "mode", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public e_mode mode;
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "front face", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public e_front_face front_face;

		/// <summary> <para>Size: 2; Options: shader_state_cull_state; e_front_face: cw, ccw;</para> </summary>
		public enum e_front_face : short
		{
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "CW", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			cw = 0,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "CCW", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			ccw = 1
		}
		/// <summary> <para>Size: 2; Options: shader_state_cull_state; e_mode: none, CW, CCW;</para> </summary>
		public enum e_mode : short
		{
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "none", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			none = 0,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "CW", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			cw = 1,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "CCW", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			ccw = 2
		}
	}

	/// <summary> <para>Size: 12; Alignment: 4; Type: TagBlock</para> </summary>
	[TagBlockDefinition(12, 12, 12, Attributes.TagBlockType.TagBlock, 4, 1)]
	public class shader_state_fill_state_block
	{
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "flags", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public b_flags flags;
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "fill mode", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public e_fill_mode fill_mode;
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "back fill mode", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public e_fill_mode back_fill_mode;
		/// <summary> <para>Size: 4;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "line width", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public float line_width;

		/// <summary> <para>Size: 2; Padding: Padding; Length: 2</para> </summary>
		[Padding(Attributes.PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		/// <summary> <para>Size: 2; Options: shader_state_fill_state; b_flags: flat shading, edge antialiasing;</para> </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "flat shading", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			flat_shading = 1 << 0,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "edge antialiasing", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			edge_antialiasing = 1 << 1
		}
		/// <summary> <para>Size: 2; Options: shader_state_fill_state; e_fill_mode: solid, wireframe, points;</para> </summary>
		public enum e_fill_mode : short
		{
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "solid", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			solid = 0,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "wireframe", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			wireframe = 1,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "points", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			points = 2
		}
	}

	/// <summary> <para>Size: 8; Alignment: 4; Type: TagBlock</para> </summary>
	[TagBlockDefinition(8, 8, 8, Attributes.TagBlockType.TagBlock, 4, 1)]
	public class shader_state_misc_state_block
	{
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "flags", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public b_flags flags;
		/// <summary> <para>Size: 4;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "fog color", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public ColorRgb fog_color;

		/// <summary> <para>Size: 2; Padding: Padding; Length: 2</para> </summary>
		[Padding(Attributes.PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		/// <summary> <para>Size: 2; Options: shader_state_misc_state; b_flags: YUV to RGB, 16-bit dither, 32-bit DXT1 noise;</para> </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "YUV to RGB", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			yuv_to_rgb = 1 << 0,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "16-bit dither", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			_16_bit_dither = 1 << 1,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "32-bit DXT1 noise", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			_32_bit_dxt1_noise = 1 << 2
		}
	}

	/// <summary> <para>Size: 8; Alignment: 4; Type: TagBlock</para> </summary>
	[TagBlockDefinition(8, 132, 8, Attributes.TagBlockType.TagBlock, 4, 7)]
	public class shader_state_constant_block
	{
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.BlockName, DisplayName: "constant", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public e_constant constant;
		/// <summary> <para>Size: 4;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "source parameter", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public string_id source_parameter = (string_id)0;

		/// <summary> <para>Size: 2; Padding: Padding; Length: 2</para> </summary>
		[Padding(Attributes.PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		/// <summary> <para>Size: 2; Options: shader_state_constant; e_constant: constant blend color, constant blend alpha (value), alpha-test ref (value), depth bias slope scale (value), depth bias (value), line width (value), fog color;</para> </summary>
		public enum e_constant : short
		{
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "constant blend color", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			constant_blend_color = 0,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "constant blend alpha (value)", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			constant_blend_alpha__value = 1,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "alpha-test ref (value)", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			alpha_test_ref__value = 2,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "depth bias slope scale (value)", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			depth_bias_slope_scale__value = 3,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "depth bias (value)", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			depth_bias__value = 4,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "line width (value)", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			line_width__value = 5,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "fog color", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
			fog_color = 6
		}
	}

	/// <summary> <para>Size: 88; Alignment: 4; Type: TagBlock</para> </summary>
	[TagBlockDefinition(88, 88, 132, Attributes.TagBlockType.TagBlock, 4, 1)]
	public class shader_pass_postprocess_definition_new_block
	{
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "implementations", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public tag_block<shader_pass_postprocess_implementation_new_block> implementations = new tag_block<shader_pass_postprocess_implementation_new_block>();
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "textures", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public tag_block<shader_pass_postprocess_texture_new_block> textures = new tag_block<shader_pass_postprocess_texture_new_block>();
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "render states", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public tag_block<render_state_block> render_states = new tag_block<render_state_block>();
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "texture states", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public tag_block<shader_pass_postprocess_texture_state_block> texture_states = new tag_block<shader_pass_postprocess_texture_state_block>();
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "ps fragments", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public tag_block<pixel_shader_fragment_block> ps_fragments = new tag_block<pixel_shader_fragment_block>();
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "ps permutations", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public tag_block<pixel_shader_permutation_new_block> ps_permutations = new tag_block<pixel_shader_permutation_new_block>();
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "ps combiners", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public tag_block<pixel_shader_combiner_block> ps_combiners = new tag_block<pixel_shader_combiner_block>();
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "externs", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public tag_block<shader_pass_postprocess_extern_new_block> externs = new tag_block<shader_pass_postprocess_extern_new_block>();
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "constants", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public tag_block<shader_pass_postprocess_constant_new_block> constants = new tag_block<shader_pass_postprocess_constant_new_block>();
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "constant info", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public tag_block<shader_pass_postprocess_constant_info_new_block> constant_info = new tag_block<shader_pass_postprocess_constant_info_new_block>();
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "old implementations", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public tag_block<shader_pass_postprocess_implementation_block> old_implementations = new tag_block<shader_pass_postprocess_implementation_block>();
	}

	/// <summary> <para>Size: 44; Alignment: 4; Type: TagBlock</para> </summary>
	[TagBlockDefinition(44, 44, 84, Attributes.TagBlockType.TagBlock, 4, 100)]
	public class shader_postprocess_pixel_shader
	{
		/// <summary> <para>Size: 4;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "pixel shader handle (runtime)", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public int pixel_shader_handle__runtime;
		/// <summary> <para>Size: 4;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "pixel shader handle (runtime)", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public int pixel_shader_handle__runtime1;
		/// <summary> <para>Size: 4;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "pixel shader handle (runtime)", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public int pixel_shader_handle__runtime2;
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "constant register defaults", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public tag_block<shader_postprocess_pixel_shader_constant_defaults> constant_register_defaults = new tag_block<shader_postprocess_pixel_shader_constant_defaults>();
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "compiled shader", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		[TagData(32768, 4, "k_max_ps_code_size")]
		public TagData compiled_shader = new TagData(); // TagData; Options: k_max_ps_code_size;
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "compiled shader", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		[TagData(32768, 4, "k_max_ps_code_size")]
		public TagData compiled_shader1 = new TagData(); // TagData; Options: k_max_ps_code_size;
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "compiled shader", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		[TagData(32768, 4, "k_max_ps_code_size")]
		public TagData compiled_shader2 = new TagData(); // TagData; Options: k_max_ps_code_size;
	}

	/// <summary> <para>Size: 4; Alignment: 4; Type: TagBlock</para> </summary>
	[TagBlockDefinition(4, 4, 4, Attributes.TagBlockType.TagBlock, 4, 32)]
	public class shader_postprocess_pixel_shader_constant_defaults
	{
		/// <summary> <para>Size: 4;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "defaults", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public int defaults;
	}

	/// <summary> <para>Size: 2; Alignment: 4; Type: TagBlock</para> </summary>
	[TagBlockDefinition(2, 2, 2, Attributes.TagBlockType.TagBlock, 4, 6)]
	public class pixel_shader_extern_map_block
	{
		/// <summary> <para>Size: 1;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "switch parameter", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public byte switch_parameter;
		/// <summary> <para>Size: 1;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "case scalar", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public byte case_scalar;
	}

	/// <summary> <para>Size: 1; Alignment: 4; Type: TagBlock</para> </summary>
	[TagBlockDefinition(1, 1, 1, Attributes.TagBlockType.TagBlock, 4, 100)]
	public class pixel_shader_index_block
	{
		/// <summary> <para>Size: 1;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, DisplayName: "pixel shader index", DescriptionText: "", DescriptionUrl: "", DescriptionHelp: "")]
		public byte pixel_shader_index;
	}
}
