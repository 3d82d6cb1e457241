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
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "flags")]
		public b_flags flags;
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "alpha compare function")]
		public e_alpha_compare_function alpha_compare_function;
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "alpha-test ref", "[0,255]")]
		public short alpha_test_ref;

		/// <summary> <para>Size: 2; Padding: Padding; Length: 2</para> </summary>
		[Padding(Attributes.PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		/// <summary> <para>Size: 2; Options: shader_state_alpha_test_state; b_flags: alpha-test enabled, sample-alpha to coverage, sample-alpha to one;</para> </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "alpha-test enabled")]
			alpha_test_enabled = 1 << 0,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "sample-alpha to coverage")]
			sample_alpha_to_coverage = 1 << 1,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "sample-alpha to one")]
			sample_alpha_to_one = 1 << 2
		}
		/// <summary> <para>Size: 2; Options: shader_state_alpha_test_state; e_alpha_compare_function: never, less, equal, less or equal, greater, not equal, greater or equal, always;</para> </summary>
		public enum e_alpha_compare_function : short
		{
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "never")]
			never = 0,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "less")]
			less = 1,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "equal")]
			equal = 2,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "less or equal")]
			less_or_equal = 3,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "greater")]
			greater = 4,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "not equal")]
			not_equal = 5,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "greater or equal")]
			greater_or_equal = 6,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "always")]
			always = 7
		}
	}

	/// <summary> <para>Size: 16; Alignment: 4; Type: TagBlock</para> </summary>
	[TagBlockDefinition(16, 16, 16, Attributes.TagBlockType.TagBlock, 4, 1)]
	public class shader_state_depth_state_block
	{
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "mode")]
		public e_mode mode;
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "depth compare function")]
		public e_depth_compare_function depth_compare_function;
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "flags")]
		public b_flags flags;
		/// <summary> <para>Size: 4;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "depth bias slope scale")]
		public float depth_bias_slope_scale;
		/// <summary> <para>Size: 4;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "depth bias")]
		public float depth_bias;

		/// <summary> <para>Size: 2; Padding: Padding; Length: 2</para> </summary>
		[Padding(Attributes.PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		/// <summary> <para>Size: 2; Options: shader_state_depth_state; b_flags: depth write, offset points, offset lines, offset triangles, clip control don't cull primitive, clip control clamp, clip control ignore W sign;</para> </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "depth write")]
			depth_write = 1 << 0,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "offset points")]
			offset_points = 1 << 1,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "offset lines")]
			offset_lines = 1 << 2,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "offset triangles")]
			offset_triangles = 1 << 3,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "clip control don't cull primitive")]
			clip_control_don_t_cull_primitive = 1 << 4,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "clip control clamp")]
			clip_control_clamp = 1 << 5,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "clip control ignore W sign")]
			clip_control_ignore_w_sign = 1 << 6
		}
		/// <summary> <para>Size: 2; Options: shader_state_depth_state; e_depth_compare_function: never, less, equal, less or equal, greater, not equal, greater or equal, always;</para> </summary>
		public enum e_depth_compare_function : short
		{
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "never")]
			never = 0,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "less")]
			less = 1,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "equal")]
			equal = 2,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "less or equal")]
			less_or_equal = 3,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "greater")]
			greater = 4,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "not equal")]
			not_equal = 5,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "greater or equal")]
			greater_or_equal = 6,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "always")]
			always = 7
		}
		/// <summary> <para>Size: 2; Options: shader_state_depth_state;</para> </summary>
		public enum e_mode : short
		{
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "use Z")]
			use_z = 0,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "use W")]
			use_w = 1
		}
	}

	/// <summary> <para>Size: 4; Alignment: 4; Type: TagBlock</para> </summary>
	[TagBlockDefinition(4, 4, 4, Attributes.TagBlockType.TagBlock, 4, 1)]
	public class shader_state_cull_state_block
	{
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "mode")]
		public e_mode mode;
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "front face")]
		public e_front_face front_face;

		/// <summary> <para>Size: 2; Options: shader_state_cull_state; e_front_face: cw, ccw;</para> </summary>
		public enum e_front_face : short
		{
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "CW")]
			cw = 0,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "CCW")]
			ccw = 1
		}
		/// <summary> <para>Size: 2; Options: shader_state_cull_state; e_mode: none, CW, CCW;</para> </summary>
		public enum e_mode : short
		{
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "none")]
			none = 0,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "CW")]
			cw = 1,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "CCW")]
			ccw = 2
		}
	}

	/// <summary> <para>Size: 12; Alignment: 4; Type: TagBlock</para> </summary>
	[TagBlockDefinition(12, 12, 12, Attributes.TagBlockType.TagBlock, 4, 1)]
	public class shader_state_fill_state_block
	{
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "flags")]
		public b_flags flags;
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "fill mode")]
		public e_fill_mode fill_mode;
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "back fill mode")]
		public e_fill_mode back_fill_mode;
		/// <summary> <para>Size: 4;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "line width")]
		public float line_width;

		/// <summary> <para>Size: 2; Padding: Padding; Length: 2</para> </summary>
		[Padding(Attributes.PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		/// <summary> <para>Size: 2; Options: shader_state_fill_state; b_flags: flat shading, edge antialiasing;</para> </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "flat shading")]
			flat_shading = 1 << 0,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "edge antialiasing")]
			edge_antialiasing = 1 << 1
		}
		/// <summary> <para>Size: 2; Options: shader_state_fill_state; e_fill_mode: solid, wireframe, points;</para> </summary>
		public enum e_fill_mode : short
		{
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "solid")]
			solid = 0,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "wireframe")]
			wireframe = 1,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "points")]
			points = 2
		}
	}

	/// <summary> <para>Size: 8; Alignment: 4; Type: TagBlock</para> </summary>
	[TagBlockDefinition(8, 8, 8, Attributes.TagBlockType.TagBlock, 4, 1)]
	public class shader_state_misc_state_block
	{
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "flags")]
		public b_flags flags;
		/// <summary> <para>Size: 4;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "fog color")]
		public ColorRgb fog_color;

		/// <summary> <para>Size: 2; Padding: Padding; Length: 2</para> </summary>
		[Padding(Attributes.PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		/// <summary> <para>Size: 2; Options: shader_state_misc_state; b_flags: YUV to RGB, 16-bit dither, 32-bit DXT1 noise;</para> </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "YUV to RGB")]
			yuv_to_rgb = 1 << 0,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "16-bit dither")]
			_16_bit_dither = 1 << 1,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "32-bit DXT1 noise")]
			_32_bit_dxt1_noise = 1 << 2
		}
	}

	/// <summary> <para>Size: 8; Alignment: 4; Type: TagBlock</para> </summary>
	[TagBlockDefinition(8, 132, 8, Attributes.TagBlockType.TagBlock, 4, 7)]
	public class shader_state_constant_block
	{
		/// <summary> <para>Size: 2;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.BlockName, "constant")]
		public e_constant constant;
		/// <summary> <para>Size: 4;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "source parameter")]
		public string_id source_parameter = (string_id)0;

		/// <summary> <para>Size: 2; Padding: Padding; Length: 2</para> </summary>
		[Padding(Attributes.PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		/// <summary> <para>Size: 2; Options: shader_state_constant; e_constant: constant blend color, constant blend alpha (value), alpha-test ref (value), depth bias slope scale (value), depth bias (value), line width (value), fog color;</para> </summary>
		public enum e_constant : short
		{
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "constant blend color")]
			constant_blend_color = 0,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "constant blend alpha (value)")]
			constant_blend_alpha__value = 1,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "alpha-test ref (value)")]
			alpha_test_ref__value = 2,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "depth bias slope scale (value)")]
			depth_bias_slope_scale__value = 3,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "depth bias (value)")]
			depth_bias__value = 4,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "line width (value)")]
			line_width__value = 5,
			[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "fog color")]
			fog_color = 6
		}
	}

	/// <summary> <para>Size: 88; Alignment: 4; Type: TagBlock</para> </summary>
	[TagBlockDefinition(88, 88, 132, Attributes.TagBlockType.TagBlock, 4, 1)]
	public class shader_pass_postprocess_definition_new_block
	{
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "implementations")]
		public tag_block<shader_pass_postprocess_implementation_new_block> implementations = new tag_block<shader_pass_postprocess_implementation_new_block>();
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "textures")]
		public tag_block<shader_pass_postprocess_texture_new_block> textures = new tag_block<shader_pass_postprocess_texture_new_block>();
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "render states")]
		public tag_block<render_state_block> render_states = new tag_block<render_state_block>();
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "texture states")]
		public tag_block<shader_pass_postprocess_texture_state_block> texture_states = new tag_block<shader_pass_postprocess_texture_state_block>();
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "ps fragments")]
		public tag_block<pixel_shader_fragment_block> ps_fragments = new tag_block<pixel_shader_fragment_block>();
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "ps permutations")]
		public tag_block<pixel_shader_permutation_new_block> ps_permutations = new tag_block<pixel_shader_permutation_new_block>();
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "ps combiners")]
		public tag_block<pixel_shader_combiner_block> ps_combiners = new tag_block<pixel_shader_combiner_block>();
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "externs")]
		public tag_block<shader_pass_postprocess_extern_new_block> externs = new tag_block<shader_pass_postprocess_extern_new_block>();
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "constants")]
		public tag_block<shader_pass_postprocess_constant_new_block> constants = new tag_block<shader_pass_postprocess_constant_new_block>();
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "constant info")]
		public tag_block<shader_pass_postprocess_constant_info_new_block> constant_info = new tag_block<shader_pass_postprocess_constant_info_new_block>();
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "old implementations")]
		public tag_block<shader_pass_postprocess_implementation_block> old_implementations = new tag_block<shader_pass_postprocess_implementation_block>();
	}

	/// <summary> <para>Size: 44; Alignment: 4; Type: TagBlock</para> </summary>
	[TagBlockDefinition(44, 44, 84, Attributes.TagBlockType.TagBlock, 4, 100)]
	public class shader_postprocess_pixel_shader
	{
		/// <summary> <para>Size: 4;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "pixel shader handle (runtime)")]
		public int pixel_shader_handle__runtime;
		/// <summary> <para>Size: 4;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "pixel shader handle (runtime)")]
		public int pixel_shader_handle__runtime1;
		/// <summary> <para>Size: 4;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "pixel shader handle (runtime)")]
		public int pixel_shader_handle__runtime2;
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "constant register defaults")]
		public tag_block<shader_postprocess_pixel_shader_constant_defaults> constant_register_defaults = new tag_block<shader_postprocess_pixel_shader_constant_defaults>();
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "compiled shader")]
		[TagData(32768, 4, "k_max_ps_code_size")]
		public TagData compiled_shader = new TagData(); // TagData; Options: k_max_ps_code_size;
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "compiled shader")]
		[TagData(32768, 4, "k_max_ps_code_size")]
		public TagData compiled_shader1 = new TagData(); // TagData; Options: k_max_ps_code_size;
		/// <summary> <para>Size: 12;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "compiled shader")]
		[TagData(32768, 4, "k_max_ps_code_size")]
		public TagData compiled_shader2 = new TagData(); // TagData; Options: k_max_ps_code_size;
	}

	/// <summary> <para>Size: 4; Alignment: 4; Type: TagBlock</para> </summary>
	[TagBlockDefinition(4, 4, 4, Attributes.TagBlockType.TagBlock, 4, 32)]
	public class shader_postprocess_pixel_shader_constant_defaults
	{
		/// <summary> <para>Size: 4;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "defaults")]
		public int defaults;
	}

	/// <summary> <para>Size: 2; Alignment: 4; Type: TagBlock</para> </summary>
	[TagBlockDefinition(2, 2, 2, Attributes.TagBlockType.TagBlock, 4, 6)]
	public class pixel_shader_extern_map_block
	{
		/// <summary> <para>Size: 1;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "switch parameter")]
		public byte switch_parameter;
		/// <summary> <para>Size: 1;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "case scalar")]
		public byte case_scalar;
	}

	/// <summary> <para>Size: 1; Alignment: 4; Type: TagBlock</para> </summary>
	[TagBlockDefinition(1, 1, 1, Attributes.TagBlockType.TagBlock, 4, 100)]
	public class pixel_shader_index_block
	{
		/// <summary> <para>Size: 1;</para> </summary>
		[EditorMarkUp(Attributes.EditorMarkUpFlags.None, "pixel shader index")]
		public byte pixel_shader_index;
	}
}
