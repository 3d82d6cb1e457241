/*
 * Declares the in-memory form of a light tag as one class whose public fields, taken in order,
 * hold a light's shape, color, gel, falloff, lens flare, radiosity, effect, distance-fade and
 * animation settings, followed by a shader reference. Attributes on the class and on each field
 * carry the group code 'ligh', editor labels, units, help text and padding byte counts. Nested
 * enums define the values allowed in the flag and choice fields. Every padding array, tag
 * reference, explanation and child block is created in its field initializer, so a fresh instance
 * has none of them null, while numeric and enum fields start at zero.
 */
using System;

using Mutation.Halo;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using FieldTypes = Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// Both class attributes open with the same four numbers, and the group attribute adds the
	/// four-character code 'ligh'. If either attribute's numbers change, the other should be
	/// changed to match.
	/// </summary>
	[TagGroupDefinition(0x000000e4, 0x000000e4, 0x00000110, 0x00000000, "ligh", "", "light")]
	[TagBlockDefinition(0x000000e4, 0x000000e4, 0x00000110, 0x00000000, 0x4, 0x1)]
	public class light_block
		: TagInstance
	{
		/// <summary>
		/// Each member is a single bit, from bit 0 up to bit 22, and values combine with OR. For
		/// example, no_illumination | no_shadow is 1 + 8 = 9. Bits 23 to 31 have no named member,
		/// and a value of zero means no flag is set.
		/// </summary>
		[Flags]
		public enum b_flags
			: uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "no illumination", "", "don't cast any per-pixel dynamic light", "")]
			no_illumination = 1 << 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "no specular", "", "don't cast any specular highlights", "")]
			no_specular = 1 << 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "force cast environment shadows through portals", "", "", "")]
			force_cast_environment_shadows_through_portals = 1 << 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "no shadow", "", "don't cast any stencil shadows", "")]
			no_shadow = 1 << 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "force frustum visibility on small light", "", "nobody here but us chickens...", "")]
			force_frustum_visibility_on_small_light = 1 << 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "only render in first person", "", "", "")]
			only_render_in_first_person = 1 << 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "only render in third person", "", "", "")]
			only_render_in_third_person = 1 << 6,
			[EditorMarkUp(EditorMarkUpFlags.None, "don't fade when invisible?", "", "don't fade out this light when under active-camouflage", "")]
			don_t_fade_when_invisible = 1 << 7,
			[EditorMarkUp(EditorMarkUpFlags.None, "multiplayer override", "", "don't turn off in multiplayer", "")]
			multiplayer_override = 1 << 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "animated gel", "", "", "")]
			animated_gel = 1 << 9,
			[EditorMarkUp(EditorMarkUpFlags.None, "only in dynamic envmap?", "", "only draw this light in dynamic reflection maps", "")]
			only_in_dynamic_envmap = 1 << 10,
			[EditorMarkUp(EditorMarkUpFlags.None, "ignore parent object", "", "don't illuminate or shadow the single object we are attached to", "")]
			ignore_parent_object = 1 << 11,
			[EditorMarkUp(EditorMarkUpFlags.None, "don't shadow parent", "", "don't shadow the object we are attached to", "")]
			don_t_shadow_parent = 1 << 12,
			[EditorMarkUp(EditorMarkUpFlags.None, "ignore all parents", "", "don't illuminate or shadow all the way up to our parent object", "")]
			ignore_all_parents = 1 << 13,
			[EditorMarkUp(EditorMarkUpFlags.None, "march milestone hack", "", "don't click this unless you know what you're doing", "")]
			march_milestone_hack = 1 << 14,
			[EditorMarkUp(EditorMarkUpFlags.None, "force light inside world", "", "every update will push light back inside the world", "")]
			force_light_inside_world = 1 << 15,
			[EditorMarkUp(EditorMarkUpFlags.None, "environment doesnt cast stencil shadows", "", "environment in this light will not cast stencil shadows", "")]
			environment_doesnt_cast_stencil_shadows = 1 << 16,
			[EditorMarkUp(EditorMarkUpFlags.None, "objects don't cast stencil shadows", "", "objects in this light will not cast stencil shadows", "")]
			objects_don_t_cast_stencil_shadows = 1 << 17,
			[EditorMarkUp(EditorMarkUpFlags.None, "first person from camera", "", "", "")]
			first_person_from_camera = 1 << 18,
			[EditorMarkUp(EditorMarkUpFlags.None, "texture camera gel", "", "", "")]
			texture_camera_gel = 1 << 19,
			[EditorMarkUp(EditorMarkUpFlags.None, "light framerate killer", "", "", "")]
			light_framerate_killer = 1 << 20,
			[EditorMarkUp(EditorMarkUpFlags.None, "allowed in split screen", "", "", "")]
			allowed_in_split_screen = 1 << 21,
			[EditorMarkUp(EditorMarkUpFlags.None, "only on parent bipeds", "", "", "")]
			only_on_parent_bipeds = 1 << 22,
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;

		/// <summary>
		/// The count in the Padding attribute and the length of the array are both 16. The same
		/// pairing holds for every padding field in the class, so a size change has to be made in
		/// both places.
		/// </summary>
		[Padding(PaddingType.Useless, 16)]
		public byte[] _padding0 = new byte[16];
		/// <summary>
		/// Explanation fields carry no EditorMarkUp. Each one holds a heading and a note that sit
		/// among the data fields and label the group that follows.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("SHAPE", "overall shape of the light");

		/// <summary>
		/// The enum is backed by a short, so the type field takes two bytes. Its values run 0 to 3
		/// in declaration order, and a zero-initialized field means sphere.
		/// </summary>
		public enum e_type
			: short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "sphere", "", "", "")]
			sphere = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "orthogonal", "", "", "")]
			orthogonal = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "projective", "", "", "")]
			projective = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "pyramid", "", "", "")]
			pyramid = 3,
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
		public e_type type;

		/// <summary>
		/// These two bytes follow the two-byte type field, making four bytes together.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding1 = new byte[2];

		[EditorMarkUp(EditorMarkUpFlags.None, "size modifer", "", "how the light's size changes with external scale", "")]
		public RealBounds size_modifer;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding2 = new byte[2];

		[EditorMarkUp(EditorMarkUpFlags.None, "shadow quality bias", "", "larger positive numbers improve quality, larger negative numbers improve speed", "")]
		public float shadow_quality_bias;

		/// <summary>
		/// Numeric order does not follow tap count. Value 0 is three taps, 2 is one tap, and 1 is
		/// labelled unused, so a zero-initialized field selects three taps.
		/// </summary>
		public enum e_shadow_tap_bias
			: short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "3 tap", "", "", "")]
			_3_tap = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "UNUSED", "", "", "")]
			unused = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "1 tap", "", "", "")]
			_1_tap = 2,
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "shadow tap bias", "", "the less taps you use, the faster the light (but edges can look worse)", "")]
		public e_shadow_tap_bias shadow_tap_bias;

		[Padding(PaddingType.Useless, 24)]
		public byte[] _padding3 = new byte[24];
		public Explanation _explanationField1 = new Explanation("SPHERE LIGHT", "default shape parameters for spherical lights");

		/// <summary>
		/// Radius and specular radius are plain floats with no range check here, and a new instance
		/// starts with both at zero.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "radius", "world units", "the radius at which illumination falls off to zero", "")]
		public float radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "specular radius", "world units", "the radius at which specular highlights fall off to zero (if zero, same as maximum radius)", "")]
		public float specular_radius;

		[Padding(PaddingType.Useless, 32)]
		public byte[] _padding4 = new byte[32];
		public Explanation _explanationField2 = new Explanation("FRUSTUM LIGHT", "default shape parameters for frustum lights (orthogonal, projective or pyramid types)");

		/// <summary>
		/// These five floats describe frustum lights. The type field decides whether they or the
		/// sphere radii apply.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "near width", "world units", "width of the frustum light at its near plane", "")]
		public float near_width;

		[EditorMarkUp(EditorMarkUpFlags.None, "height stretch", "", "how much the gel is stretched vertically (0.0 or 1.0 = aspect ratio same as gel)", "")]
		public float height_stretch;

		[EditorMarkUp(EditorMarkUpFlags.None, "field of view", "degrees", "horizontal angle that the frustum light covers (0.0 = no spread, a parallel beam)", "")]
		public float field_of_view;

		[EditorMarkUp(EditorMarkUpFlags.None, "falloff distance", "", "distance from near plane to where the light falloff starts", "")]
		public float falloff_distance;

		[EditorMarkUp(EditorMarkUpFlags.None, "cutoff distance", "", "distance from near plane to where illumination falls off to zero", "")]
		public float cutoff_distance;

		[Padding(PaddingType.Useless, 4)]
		public byte[] _padding5 = new byte[4];
		public Explanation _explanationField3 = new Explanation("COLOR", "");

		/// <summary>
		/// This is a separate two-bit flag set. Value 1 means HSV blending only, 2 means the long
		/// way round the hue wheel, and 3 sets both.
		/// </summary>
		[Flags]
		public enum b_interpolation_flags
			: uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "blend in hsv", "", "blends colors in hsv rather than rgb space", "")]
			blend_in_hsv = 1 << 0,
			/// <summary>
			/// The identifier is the label "...more colors" with each dot and space written as an
			/// underscore, since neither is allowed in a C# name.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "...more colors", "", "blends colors through more hues (goes the long way around the color wheel)", "")]
			___more_colors = 1 << 1,
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "interpolation flags", "", "", "")]
		public b_interpolation_flags interpolation_flags;

		[Padding(PaddingType.Useless, 4)]
		public byte[] _padding6 = new byte[4];

		[EditorMarkUp(EditorMarkUpFlags.None, "bloom bounds", "[0..2]", "", "")]
		public RealBounds bloom_bounds;

		/// <summary>
		/// The four RGB fields form lower and upper pairs, one pair for specular and one for
		/// diffuse.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "specular lower bound", "", "", "")]
		public RealColorRgb specular_lower_bound;

		[EditorMarkUp(EditorMarkUpFlags.None, "specular upper bound", "", "", "")]
		public RealColorRgb specular_upper_bound;

		[EditorMarkUp(EditorMarkUpFlags.None, "diffuse lower bound", "", "", "")]
		public RealColorRgb diffuse_lower_bound;

		[EditorMarkUp(EditorMarkUpFlags.None, "diffuse upper bound", "", "", "")]
		public RealColorRgb diffuse_upper_bound;

		[EditorMarkUp(EditorMarkUpFlags.None, "brightness bounds", "[0..2]", "", "")]
		public RealBounds brightness_bounds;

		[Padding(PaddingType.Useless, 4)]
		public byte[] _padding7 = new byte[4];
		public Explanation _explanationField4 = new Explanation("GEL", "the gel map tints the light's illumination per-pixel");

		/// <summary>
		/// The attribute carries the four-character group code 'bitm', in the same form as 'ligh'
		/// on the class.
		/// </summary>
		[TagReference("bitm")]
		[EditorMarkUp(EditorMarkUpFlags.None, "gel map", "", "must be a cubemap for spherical light and a 2d texture for frustum light", "")]
		public TagReference gel_map = new TagReference();

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding8 = new byte[2];

		public enum e_specular_mask
			: short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "default", "", "", "")]
			@default = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "none (no mask)", "", "", "")]
			none__no_mask = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "gel alpha", "", "", "")]
			gel_alpha = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "gel color", "", "", "")]
			gel_color = 3,
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "specular mask", "", "", "")]
		public e_specular_mask specular_mask;

		/// <summary>
		/// Three padding arrays sit back to back here, 12 + 4 + 80 = 96 bytes, between
		/// specular_mask and falloff_function.
		/// </summary>
		[Padding(PaddingType.Useless, 12)]
		public byte[] _padding9 = new byte[12];

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding10 = new byte[4];

		[Padding(PaddingType.Useless, 80)]
		public byte[] _padding11 = new byte[80];

		/// <summary>
		/// This enum is distinct from e_falloff_function1 further down. The falloff_function field
		/// uses this four-value one, while the effect section uses the eight-value one.
		/// </summary>
		public enum e_falloff_function
			: short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "default", "", "", "")]
			@default = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "narrow", "", "", "")]
			narrow = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "broad", "", "", "")]
			broad = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "very broad", "", "", "")]
			very_broad = 3,
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "falloff function", "", "", "")]
		public e_falloff_function falloff_function;

		public enum e_diffuse_contrast
			: short
		{
			/// <summary>
			/// The identifier is the label "default (linear)" with the space and parentheses
			/// written as underscores. Value 0 is linear here.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "default (linear)", "", "", "")]
			default__linear = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "high", "", "", "")]
			high = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "low", "", "", "")]
			low = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "very low", "", "", "")]
			very_low = 3,
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "diffuse contrast", "", "", "")]
		public e_diffuse_contrast diffuse_contrast;
		[Padding(PaddingType.Useless, 12)]
		public byte[] _padding12 = new byte[12];

		public enum e_specular_contrast
			: short
		{
			/// <summary>
			/// In this enum "linear" labels value 1, whereas in e_diffuse_contrast it is value 0.
			/// The two enums are therefore not interchangeable despite their similar member names.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "default (one)", "", "", "")]
			default__one = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "high (linear)", "", "", "")]
			high__linear = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "low", "", "", "")]
			low = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "very low", "", "", "")]
			very_low = 3,
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "specular contrast", "", "", "")]
		public e_specular_contrast specular_contrast;

		[Padding(PaddingType.Useless, 12)]
		public byte[] _padding13 = new byte[12];

		/// <summary>
		/// There are three geometry choices, and a zero-initialized field means default.
		/// </summary>
		public enum e_falloff_geometry
			: short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "default", "", "", "")]
			@default = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "directional", "", "", "")]
			directional = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "spherical", "", "", "")]
			spherical = 2,
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "falloff geometry", "", "", "")]
		public e_falloff_geometry falloff_geometry;

		[Padding(PaddingType.Useless, 12)]
		public byte[] _padding14 = new byte[12];

		/// <summary>
		/// The markup limits this radius to lights that have only a lens flare, and it is measured
		/// in world units.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "bounding radius", "world units", "used to generate a bounding radius for lensflare-only lights", "")]
		public float bounding_radius;
		[Padding(PaddingType.Useless, 16)]
		public byte[] _padding15 = new byte[16];
		public Explanation _explanationField5 = new Explanation("FALLOFF", "");
		[Padding(PaddingType.Useless, 8)]
		public byte[] _padding16 = new byte[8];
		public Explanation _explanationField6 = new Explanation("LENS FLARE", "optional lens flare and light volume associated with this light");

		/// <summary>
		/// The lens flare and light volume references carry the group codes 'lens' and 'MGS2'. Each
		/// starts as a new, separate TagReference.
		/// </summary>
		[TagReference("lens")]
		[EditorMarkUp(EditorMarkUpFlags.None, "lens flare", "", "", "")]
		public TagReference lens_flare = new TagReference();

		[TagReference("MGS2")]
		[EditorMarkUp(EditorMarkUpFlags.None, "light volume", "", "", "")]
		public TagReference light_volume = new TagReference();

		[Padding(PaddingType.Useless, 8)]
		public byte[] _padding17 = new byte[8];
		public Explanation _explanationField7 = new Explanation("RADIOSITY", "how the light affects the lightmaps (ignored for dynamic lights)");

		/// <summary>
		/// The settings range from dynamic-only at 0 to lightmaps-only at 2. The RADIOSITY note
		/// above says these fields are ignored for dynamic lights.
		/// </summary>
		public enum e_default_lightmap_setting
			: short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "dynamic only", "", "", "")]
			dynamic_only = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "dynamic with lightmaps", "", "", "")]
			dynamic_with_lightmaps = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "lightmaps only", "", "", "")]
			lightmaps_only = 2,
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "default lightmap setting", "", "", "")]
		public e_default_lightmap_setting default_lightmap_setting;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding18 = new byte[2];

		/// <summary>
		/// Half life and light scale are unbounded floats that default to zero on a new instance.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "lightmap half life", "", "", "")]
		public float lightmap_half_life;

		[EditorMarkUp(EditorMarkUpFlags.None, "lightmap light scale", "", "", "")]
		public float lightmap_light_scale;

		[Padding(PaddingType.Useless, 20)]
		public byte[] _padding19 = new byte[20];
		public Explanation _explanationField8 = new Explanation("EFFECT PARAMETERS", "if the light is created by an effect, it will animate itself as follows");

		/// <summary>
		/// Duration is in seconds and applies when an effect creates the light. It pairs with
		/// falloff_function1 below, which scales the light down over that time.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "duration", "seconds", "the light will last this long when created by an effect", "")]
		public float duration;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding20 = new byte[2];

		/// <summary>
		/// The "1" suffix is needed because e_falloff_function is already declared in this class.
		/// This enum has eight members, 0 to 7, and 0 means linear.
		/// </summary>
		public enum e_falloff_function1
			: short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "linear", "", "", "")]
			linear = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "late", "", "", "")]
			late = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "very late", "", "", "")]
			very_late = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "early", "", "", "")]
			early = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "very early", "", "", "")]
			very_early = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "cosine", "", "", "")]
			cosine = 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "zero", "", "", "")]
			zero = 6,
			[EditorMarkUp(EditorMarkUpFlags.None, "one", "", "", "")]
			one = 7,
		}

		/// <summary>
		/// This field's editor label, "falloff function", is the same as falloff_function's, and
		/// only the field names tell the two apart.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "falloff function", "", "the scale of the light will diminish over time according to this function", "")]
		public e_falloff_function1 falloff_function1;

		[Padding(PaddingType.Useless, 8)]
		public byte[] _padding21 = new byte[8];
		public Explanation _explanationField9 = new Explanation("DISTANCE FADING PARAMETERS", "To fade the light's illumination and shadow casting abilities");

		/// <summary>
		/// Three fields share this one enum. Value 0 fades very far away, and each higher value
		/// fades closer, up to 4.
		/// </summary>
		public enum e_illumination_fade
			: short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "fade very far", "", "", "")]
			fade_very_far = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "fade far", "", "", "")]
			fade_far = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "fade medium", "", "", "")]
			fade_medium = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "fade close", "", "", "")]
			fade_close = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "fade very close", "", "", "")]
			fade_very_close = 4,
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "illumination fade", "", "", "")]
		public e_illumination_fade illumination_fade;

		[EditorMarkUp(EditorMarkUpFlags.None, "shadow fade", "", "", "")]
		public e_illumination_fade shadow_fade;

		[EditorMarkUp(EditorMarkUpFlags.None, "specular fade", "", "", "")]
		public e_illumination_fade specular_fade;

		/// <summary>
		/// The three two-byte fade fields plus these two bytes come to eight bytes.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding22 = new byte[2];

		[Padding(PaddingType.Useless, 8)]
		public byte[] _padding23 = new byte[8];
		public Explanation _explanationField10 = new Explanation("ANIMATION PARAMETERS", "");

		/// <summary>
		/// This enum is named b_flags1 because b_flags already exists in the class. It defines only
		/// bit 0, so the flags1 field holds 0 or 1 in named values.
		/// </summary>
		[Flags]
		public enum b_flags1
			: uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "synchronized", "", "", "")]
			synchronized = 1 << 0,
		}

		/// <summary>
		/// This field shares the editor label "flags" with the first flags field but holds the
		/// b_flags1 set.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags1 flags1;

		/// <summary>
		/// Each animation list has its own element type, and the three lists are independent of one
		/// another.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "brightness animation", "", "", "")]
		public tag_block<light_brightness_animation_block> brightness_animation = new tag_block<light_brightness_animation_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "color animation", "", "", "")]
		public tag_block<light_color_animation_block> color_animation = new tag_block<light_color_animation_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "gel animation", "", "", "")]
		public tag_block<light_gel_animation_block> gel_animation = new tag_block<light_gel_animation_block>();

		/// <summary>
		/// 72 bytes of padding separate the animation lists from the shader section.
		/// </summary>
		[Padding(PaddingType.Useless, 72)]
		public byte[] _padding24 = new byte[72];
		public Explanation _explanationField11 = new Explanation("SHADER", "");

		/// <summary>
		/// The shader reference carries the group code 'shad' and is the last field in the class.
		/// </summary>
		[TagReference("shad")]
		[EditorMarkUp(EditorMarkUpFlags.None, "shader", "", "", "")]
		public TagReference shader = new TagReference();
	}
}
