/*
 * Describes the contrail tag as a plain data class: each public field holds one stored value, and
 * its EditorMarkUp attribute gives an editor label, units and a description. Nested enums list the
 * allowed values of the short and uint fields; those marked [Flags] give each option its own bit,
 * so options combine by OR. Per-point settings live in contrail_point_states_block, held as a list
 * in the point_states tag_block field. Bitmap and physics links are TagReference fields, each
 * limited to a group by a tag string. Byte-array padding fields and Explanation fields sit among
 * the data fields, and each array is sized to match its Padding attribute.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// The group tag string here is "cont", and the second string is empty; the class derives
	/// directly from TagInstance, whereas crate_block passes "obje" and derives from object_block.
	/// </summary>
	[TagGroupDefinition(240, 240, 260, 0, "cont", "", "contrail")]
	[TagBlockDefinition(240, 240, 260, 0, 4, 1)]
	public class contrail_block : TagInstance { 
		/// <summary>
		/// Each option is a distinct power of two, so a stored value is the sum of the chosen
		/// options. For example, first_point_unfaded with points_always_pinned_to_ground stores 1 +
		/// 32 = 33. Only the low eight of the short's sixteen bits have names.
		/// </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "first point unfaded", "", "", "")]
			first_point_unfaded = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "last point unfaded", "", "", "")]
			last_point_unfaded = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "points start pinned to media", "", "", "")]
			points_start_pinned_to_media = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "points start pinned to ground", "", "", "")]
			points_start_pinned_to_ground = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "points always pinned to media", "", "", "")]
			points_always_pinned_to_media = 16,
			[EditorMarkUp(EditorMarkUpFlags.None, "points always pinned to ground", "", "", "")]
			points_always_pinned_to_ground = 32,
			[EditorMarkUp(EditorMarkUpFlags.None, "edge effect fades slowly", "", "", "")]
			edge_effect_fades_slowly = 64,
			[EditorMarkUp(EditorMarkUpFlags.None, "dont't inherit object change color", "", "", "")]
			dont_t_inherit_object_change_color = 128,
		}
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		
		/// <summary>
		/// Ten bits are named, from 1 up to 512, so the set fits in a short. For example, setting
		/// both texture_scale_u and texture_scale_v stores 64 + 128 = 192.
		/// </summary>
		[Flags]
		public enum b_scale_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "point generation rate", "", "", "")]
			point_generation_rate = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "point velocity", "", "", "")]
			point_velocity = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "point velocity delta", "", "", "")]
			point_velocity_delta = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "point velocity cone angle", "", "", "")]
			point_velocity_cone_angle = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "inherited velocity fraction", "", "", "")]
			inherited_velocity_fraction = 16,
			[EditorMarkUp(EditorMarkUpFlags.None, "sequence animation rate", "", "", "")]
			sequence_animation_rate = 32,
			[EditorMarkUp(EditorMarkUpFlags.None, "texture scale u", "", "", "")]
			texture_scale_u = 64,
			[EditorMarkUp(EditorMarkUpFlags.None, "texture scale v", "", "", "")]
			texture_scale_v = 128,
			[EditorMarkUp(EditorMarkUpFlags.None, "texture animation u", "", "", "")]
			texture_animation_u = 256,
			[EditorMarkUp(EditorMarkUpFlags.None, "texture animation v", "", "", "")]
			texture_animation_v = 512,
		}
		[EditorMarkUp(EditorMarkUpFlags.None, "scale flags", "", "these flags determine which fields are scaled by the contrail density", "")]
		public b_scale_flags scale_flags;
		
		/// <summary>
		/// This is not a [Flags] enum, so the field holds exactly one of the sequential values 0 to
		/// 5. A zero-initialised field reads as vertical_orientation.
		/// </summary>
		public enum e_render_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "vertical orientation", "", "", "")]
			vertical_orientation = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "horizontal orientation", "", "", "")]
			horizontal_orientation = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "media mapped", "", "", "")]
			media_mapped = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "ground mapped", "", "", "")]
			ground_mapped = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "viewer facing", "", "", "")]
			viewer_facing = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "double-marker linked", "", "", "")]
			double_marker_linked = 5,
		}
		[EditorMarkUp(EditorMarkUpFlags.None, "point generation rate", "points per second", "this many points are generated per second", "")]
		public float point_generation_rate;
		[EditorMarkUp(EditorMarkUpFlags.None, "point velocity", "world units per second", "velocity added to each point's initial velocity", "")]
		public RealBounds point_velocity;
		[EditorMarkUp(EditorMarkUpFlags.None, "point velocity cone angle", "degrees", "initial velocity is inside the cone defined by the marker's forward vector and this angle", "")]
		public float point_velocity_cone_angle;
		[EditorMarkUp(EditorMarkUpFlags.None, "inherited velocity fraction", "", "fraction of parent object's velocity that is inherited by contrail points.", "")]
		public float inherited_velocity_fraction;
		[EditorMarkUp(EditorMarkUpFlags.None, "render type", "", "this specifies how the contrail is oriented in space", "")]
		public e_render_type render_type;
		[EditorMarkUp(EditorMarkUpFlags.None, "texture repeats u", "", "texture repeats per contrail segment", "")]
		public float texture_repeats_u;
		[EditorMarkUp(EditorMarkUpFlags.None, "texture repeats v", "", "texture repeats across contrail width", "")]
		public float texture_repeats_v;
		[EditorMarkUp(EditorMarkUpFlags.None, "texture animation u", "repeats per second", "the texture along the contrail is animated by this value", "")]
		public float texture_animation_u;
		[EditorMarkUp(EditorMarkUpFlags.None, "texture animation v", "repeats per second", "the texture across the contrail is animated by this value", "")]
		public float texture_animation_v;
		[EditorMarkUp(EditorMarkUpFlags.None, "animation rate", "frames per second", "", "")]
		public float animation_rate;
		/// <summary>
		/// Both this field and sequence_count are signed 16-bit values, so neither can hold more
		/// than 32767.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "first sequence index", "", "", "")]
		public short first_sequence_index;
		[EditorMarkUp(EditorMarkUpFlags.None, "sequence count", "", "", "")]
		public short sequence_count;
		
		/// <summary>
		/// Three bits are named. For example, sort_bias with nonlinear_tint stores 1 + 2 = 3.
		/// </summary>
		[Flags]
		public enum b_shader_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "sort bias", "", "", "")]
			sort_bias = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "nonlinear tint", "", "", "")]
			nonlinear_tint = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "don't overdraw fp weapon", "", "", "")]
			don_t_overdraw_fp_weapon = 4,
		}
		[EditorMarkUp(EditorMarkUpFlags.None, "shader flags", "", "", "")]
		public b_shader_flags shader_flags;
		
		/// <summary>
		/// The eleven values run from 0 to 10, and none is the last one, not zero. A field left at
		/// its default of 0 therefore means alpha_blend, not none.
		/// </summary>
		public enum e_framebuffer_blend_function : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "alpha blend", "", "", "")]
			alpha_blend = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "multiply", "", "", "")]
			multiply = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "double multiply", "", "", "")]
			double_multiply = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "add", "", "", "")]
			add = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "subtract", "", "", "")]
			subtract = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "component min", "", "", "")]
			component_min = 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "component max", "", "", "")]
			component_max = 6,
			[EditorMarkUp(EditorMarkUpFlags.None, "alpha-multiply add", "", "", "")]
			alpha_multiply_add = 7,
			[EditorMarkUp(EditorMarkUpFlags.None, "constant color blend", "", "", "")]
			constant_color_blend = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "inverse constant color blend", "", "", "")]
			inverse_constant_color_blend = 9,
			[EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
			none = 10,
		}
		[EditorMarkUp(EditorMarkUpFlags.None, "framebuffer blend function", "", "", "")]
		public e_framebuffer_blend_function framebuffer_blend_function;
		
		/// <summary>
		/// Here none is 0, so a default-initialised fade mode is none.
		/// </summary>
		public enum e_framebuffer_fade_mode : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
			none = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "fade when perpendicular", "", "", "")]
			fade_when_perpendicular = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "fade when parallel", "", "", "")]
			fade_when_parallel = 2,
		}
		[EditorMarkUp(EditorMarkUpFlags.None, "framebuffer fade mode", "", "", "")]
		public e_framebuffer_fade_mode framebuffer_fade_mode;
		
		/// <summary>
		/// Only one bit is named. The map_flags field and the flags1 field below both use this
		/// type.
		/// </summary>
		[Flags]
		public enum b_map_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "unfiltered", "", "", "")]
			unfiltered = 1,
		}
		[EditorMarkUp(EditorMarkUpFlags.None, "map flags", "", "", "")]
		public b_map_flags map_flags;
		
		/// <summary>
		/// A default value of 0 selects with_primary.
		/// </summary>
		public enum e_anchor : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "with primary", "", "", "")]
			with_primary = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "with screen space", "", "", "")]
			with_screen_space = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "zsprite", "", "", "")]
			zsprite = 2,
		}
		[EditorMarkUp(EditorMarkUpFlags.None, "anchor", "", "", "")]
		public e_anchor anchor;
		/// <summary>
		/// This field has the same editor label, "flags", as the first flags field. The 1 suffix
		/// only keeps the C# name distinct from flags, and the type is b_map_flags, not b_flags.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_map_flags flags1;
		
		/// <summary>
		/// Value 0 is one and value 1 is zero, so a default-initialised function field means one,
		/// not zero. The v and rotation animation functions below reuse this same twelve-value
		/// enum.
		/// </summary>
		public enum e_u_animation_function : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "one", "", "", "")]
			one = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "zero", "", "", "")]
			zero = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "cosine", "", "", "")]
			cosine = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "cosine (variable period)", "", "", "")]
			cosine__variable_period = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "diagonal wave", "", "", "")]
			diagonal_wave = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "diagonal wave (variable period)", "", "", "")]
			diagonal_wave__variable_period = 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "slide", "", "", "")]
			slide = 6,
			[EditorMarkUp(EditorMarkUpFlags.None, "slide (variable period)", "", "", "")]
			slide__variable_period = 7,
			[EditorMarkUp(EditorMarkUpFlags.None, "noise", "", "", "")]
			noise = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "jitter", "", "", "")]
			jitter = 9,
			[EditorMarkUp(EditorMarkUpFlags.None, "wander", "", "", "")]
			wander = 10,
			[EditorMarkUp(EditorMarkUpFlags.None, "spark", "", "", "")]
			spark = 11,
		}
		[EditorMarkUp(EditorMarkUpFlags.None, "u-animation function", "", "", "")]
		public e_u_animation_function u_animation_function;
		[EditorMarkUp(EditorMarkUpFlags.None, "u-animation period", "seconds", "0 defaults to 1", "")]
		public float u_animation_period;
		[EditorMarkUp(EditorMarkUpFlags.None, "u-animation phase", "", "", "")]
		public float u_animation_phase;
		[EditorMarkUp(EditorMarkUpFlags.None, "u-animation scale", "repeats", "0 defaults to 1", "")]
		public float u_animation_scale;
		/// <summary>
		/// This field shares the u-animation enum type, so the u, v and rotation functions all
		/// choose from the same set.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "v-animation function", "", "", "")]
		public e_u_animation_function v_animation_function;
		[EditorMarkUp(EditorMarkUpFlags.None, "v-animation period", "seconds", "0 defaults to 1", "")]
		public float v_animation_period;
		[EditorMarkUp(EditorMarkUpFlags.None, "v-animation phase", "", "", "")]
		public float v_animation_phase;
		[EditorMarkUp(EditorMarkUpFlags.None, "v-animation scale", "repeats", "0 defaults to 1", "")]
		public float v_animation_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "rotation-animation function", "", "", "")]
		public e_u_animation_function rotation_animation_function;
		[EditorMarkUp(EditorMarkUpFlags.None, "rotation-animation period", "seconds", "0 defaults to 1", "")]
		public float rotation_animation_period;
		[EditorMarkUp(EditorMarkUpFlags.None, "rotation-animation phase", "", "", "")]
		public float rotation_animation_phase;
		[EditorMarkUp(EditorMarkUpFlags.None, "rotation-animation scale", "degrees", "0 defaults to 360", "")]
		public float rotation_animation_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "rotation-animation center", "", "", "")]
		public RealPoint2d rotation_animation_center;
		[EditorMarkUp(EditorMarkUpFlags.None, "zsprite radius scale", "", "", "")]
		public float zsprite_radius_scale;

		/// <summary>
		/// Each Explanation holds a heading and a body string. Both bodies here are empty, while
		/// _explanationField2 below supplies body text.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("point creation", "");
		public Explanation _explanationField1 = new Explanation("rendering", "");
		/// <summary>
		/// The array length equals the Padding attribute's byte count, and every padding field in
		/// these classes keeps that match. If either number changes, change the other with it.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		/// <summary>
		/// The TagReference attribute limits this link to the "bitm" group. The field starts as a
		/// new TagReference, so it is not null on a freshly built object.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "bitmap", "", "", "")]
		[TagReference("bitm")]
		public TagReference bitmap = new TagReference();

		/// <summary>
		/// This block is marked Useless, while the next two are marked Padding. Across the three,
		/// 64 + 40 + 28 = 132 bytes are reserved.
		/// </summary>
		[Padding(PaddingType.Useless, 64)]
		public byte[] _padding1 = new byte[64];
		[Padding(PaddingType.Padding, 40)]
		public byte[] _padding2 = new byte[40];
		[Padding(PaddingType.Padding, 28)]
		public byte[] _padding3 = new byte[28];

		public Explanation _explanationField2 = new Explanation("Secondary Map", "Optional multitextured second map");
		/// <summary>
		/// This is a second "bitm" reference, separate from bitmap above. It is also initialised to
		/// an empty TagReference.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "bitmap", "", "", "")]
		[TagReference("bitm")]
		public TagReference bitmap1 = new TagReference();
		/// <summary>
		/// The five padding arrays from here on reserve 2 + 2 + 2 + 4 + 20 = 30 bytes before
		/// point_states.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding4 = new byte[2];
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding5 = new byte[2];
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding6 = new byte[2];
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding7 = new byte[4];
		[Padding(PaddingType.Padding, 20)]
		public byte[] _padding8 = new byte[20];
		/// <summary>
		/// The list starts empty rather than null, and each entry is one
		/// contrail_point_states_block.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "point states", "", "", "")]
		public tag_block<contrail_point_states_block> point_states = new tag_block<contrail_point_states_block>();


	}
	
	/// <summary>
	/// Holds one entry of the point_states list: its own timing bounds, width, colour range,
	/// density scale flags and physics link.
	/// </summary>
	[TagBlockDefinition(64, 64, 72, 0, 4, 16)]
	public class contrail_point_states_block { 
		[EditorMarkUp(EditorMarkUpFlags.None, "duration", "seconds", "the time a point spends in this state", "")]
		public RealBounds duration;
		[EditorMarkUp(EditorMarkUpFlags.None, "transition duration", "seconds", "the time a point takes to transition to the next state", "")]
		public RealBounds transition_duration;
		[EditorMarkUp(EditorMarkUpFlags.None, "width", "world units", "contrail width at this point", "")]
		public float width;
		[EditorMarkUp(EditorMarkUpFlags.None, "color lower bound", "", "contrail color at this point", "")]
		public RealColorArgb color_lower_bound;
		/// <summary>
		/// This field and color_lower_bound share the same description. Together they give a lower
		/// and an upper RealColorArgb for the state.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "color upper bound", "", "contrail color at this point", "")]
		public RealColorArgb color_upper_bound;
		/// <summary>
		/// This enum is a different type from contrail_block.b_scale_flags despite the shared name.
		/// It is backed by uint rather than short and names six bits, from 1 to 32. For example,
		/// duration with width stores 1 + 16 = 17.
		/// </summary>
		[Flags]
		public enum b_scale_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "duration", "", "", "")]
			duration = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "duration delta", "", "", "")]
			duration_delta = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "transition duration", "", "", "")]
			transition_duration = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "transition duration delta", "", "", "")]
			transition_duration_delta = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "width", "", "", "")]
			width = 16,
			[EditorMarkUp(EditorMarkUpFlags.None, "color", "", "", "")]
			color = 32,
		}
		[EditorMarkUp(EditorMarkUpFlags.None, "scale flags", "", "these flags determine which fields are scaled by the contrail density", "")]
		public b_scale_flags scale_flags;

		public Explanation _explanationField0 = new Explanation("state timing", "");
		public Explanation _explanationField1 = new Explanation("point variables", "");
		/// <summary>
		/// The TagReference attribute limits this link to the "pphy" group. It starts as an empty
		/// TagReference.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "physics", "", "", "")]
		[TagReference("pphy")]
		public TagReference physics = new TagReference();

		/// <summary>
		/// This padding is marked Useless and reserves 32 bytes, matching the array length.
		/// </summary>
		[Padding(PaddingType.Useless, 32)]
		public byte[] _padding0 = new byte[32];

	}
}
