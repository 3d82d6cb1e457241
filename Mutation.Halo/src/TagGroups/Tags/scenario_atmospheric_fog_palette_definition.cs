/*
 * Declares the data layouts for several scenario tag blocks: an atmospheric fog palette and its
 * mixers, per-cluster data that indexes fog, weather and sound palettes, object palettes for
 * bipeds, controls, crates and creatures, creature placements, cutscene camera points and flags,
 * and decals. Each class is a set of public fields. Attributes on those fields supply editor
 * labels, tag-reference group codes, block-index targets and padding sizes, and the classes hold
 * no behavior. Blocks refer to each other either by a short index into a named block, as clusters
 * do into the fog palette and decals into the decal palette, or by string_id, as fog mixers do.
 * Nested tag_block fields and the embedded object_data struct let one block contain others.
 */
using System;

using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// One fog setup per entry. It holds an atmospheric set of fields, a second set suffixed 1,
	/// planar override values, patchy fog values, amount, threshold, brightness and gamma power
	/// values, camera immersion flags and a string_id name. Cluster fog properties select an entry
	/// of this block by index.
	/// </summary>
	[TagBlockDefinition(244, 368, 256, 0, 4, 127)]
	public class scenario_atmospheric_fog_palette
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "color", "", "", "")]
		public RealColorRgb color;
		/// <summary>
		/// Only the first set has a spread distance. The markup says 0 falls back to 1, but this
		/// class stores whatever value it is given.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "spread distance", "world units", "how far fog spreads into adjacent clusters - 0 defaults to 1", "")]
		public float spread_distance;
		/// <summary>
		/// The [0,1] unit string is editor text only. Nothing in this class clamps density, so
		/// out-of-range numbers are kept as set.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "maximum density", "[0,1]", "fog density is clamped to this value", "")]
		public float maximum_density;
		/// <summary>
		/// Start and opaque distances bound the fade. With start 10 and opaque 100, the markup
		/// describes no fog nearer than 10 units and maximum density from 100 onward.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "start distance", "world units", "before this distance there is no fog", "")]
		public float start_distance;
		[EditorMarkUp(EditorMarkUpFlags.None, "opaque distance", "world units", "the fog becomes opaque (maximum density) at this distance from the viewer", "")]
		public float opaque_distance;
		/// <summary>
		/// color1 through opaque_distance1 repeat the first set's editor labels without a spread
		/// distance. The numeric suffix keeps the field names unique, since C# does not allow two
		/// fields both named color.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "color", "", "", "")]
		public RealColorRgb color1;
		[EditorMarkUp(EditorMarkUpFlags.None, "maximum density", "[0,1]", "fog density is clamped to this value", "")]
		public float maximum_density1;
		[EditorMarkUp(EditorMarkUpFlags.None, "start distance", "world units", "before this distance there is no fog", "")]
		public float start_distance1;
		[EditorMarkUp(EditorMarkUpFlags.None, "opaque distance", "world units", "the fog becomes opaque (maximum density) at this distance from the viewer", "")]
		public float opaque_distance1;
		/// <summary>
		/// According to the planar explanation text, planar fog is interpolated towards these
		/// values.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "planar color", "", "", "")]
		public RealColorRgb planar_color;
		[EditorMarkUp(EditorMarkUpFlags.None, "planar max density", "[0,1]", "", "")]
		public float planar_max_density;
		[EditorMarkUp(EditorMarkUpFlags.None, "planar override amount", "[0,1]", "", "")]
		public float planar_override_amount;
		[EditorMarkUp(EditorMarkUpFlags.None, "planar min distance bias", "world units", "don't ask", "")]
		public float planar_min_distance_bias;
		[EditorMarkUp(EditorMarkUpFlags.None, "patchy color", "", "", "")]
		public RealColorRgb patchy_color;
		/// <summary>
		/// Density and distance are each stored as a bounds pair rather than a single value.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "patchy density", "[0,1]", "", "")]
		public RealFractionBounds patchy_density;
		[EditorMarkUp(EditorMarkUpFlags.None, "patchy distance", "world units", "", "")]
		public RealBounds patchy_distance;
		[EditorMarkUp(EditorMarkUpFlags.None, "amount", "[0,1]", "", "")]
		public float amount;
		[EditorMarkUp(EditorMarkUpFlags.None, "threshold", "[0,1]", "", "")]
		public float threshold;
		[EditorMarkUp(EditorMarkUpFlags.None, "brightness", "[0,1]", "", "")]
		public float brightness;
		[EditorMarkUp(EditorMarkUpFlags.None, "gamma power", "", "", "")]
		public float gamma_power;
		/// <summary>
		/// Short-backed flags, so members combine with bitwise or. For example,
		/// disable_atmospheric_fog | disable_planar_fog gives 1 | 4 = 5.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "camera immersion flags", "", "", "")]
		public b_camera_immersion_flags camera_immersion_flags;
		/// <summary>
		/// BlockName marks this string_id as the entry's display name. Fog mixers name their source
		/// with a value of the same string_id type.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
		public string_id name = (string_id)0;
		/// <summary>
		/// Explanation fields carry section headings and, for the planar override, help text. They
		/// are grouped after the data fields, and their two constructor arguments are the heading
		/// and the body text.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("ATMOSPHERIC FOG", "");
		/// <summary>
		/// Each padding array is created with the same byte count its Padding attribute states.
		/// Change both together so they stay equal.
		/// </summary>
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];
		public Explanation _explanationField1 = new Explanation("SECONDARY FOG", "");
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding1 = new byte[4];
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding2 = new byte[4];
		public Explanation _explanationField2 = new Explanation("PLANAR FOG OVERRIDE", "Planar fog, if present, is interpolated towards these values.");
		[Padding(PaddingType.Padding, 44)]
		public byte[] _padding3 = new byte[44];
		public Explanation _explanationField3 = new Explanation("PATCHY FOG", "");
		[Padding(PaddingType.Padding, 12)]
		public byte[] _padding4 = new byte[12];
		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding5 = new byte[32];
		/// <summary>
		/// The TagReference attribute restricts this reference to the given group code. The field
		/// starts as a new empty TagReference, not null.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "patchy fog", "", "", "")]
		[TagReference("fpch")]
		public TagReference patchy_fog = new TagReference();
		/// <summary>
		/// Each palette entry carries its own variable-length list of mixer elements, which starts
		/// empty rather than null.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "mixers", "", "", "")]
		public tag_block<scenario_atmospheric_fog_mixer_block> mixers = new tag_block<scenario_atmospheric_fog_mixer_block>();
		public Explanation _explanationField4 = new Explanation("BLOOM OVERRIDE", "");
		public Explanation _explanationField5 = new Explanation("CAMERA IMMERSION OVERRIDE", "");
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding6 = new byte[2];

		/// <summary>
		/// Members are single bits from 1 through 16, so each can be set independently of the
		/// others.
		/// </summary>
		[Flags]
		public enum b_camera_immersion_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "disable atmospheric fog", "", "", "")]
			disable_atmospheric_fog = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "disable secondary fog", "", "", "")]
			disable_secondary_fog = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "disable planar fog", "", "", "")]
			disable_planar_fog = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "invert planar fog priorities", "", "", "")]
			invert_planar_fog_priorities = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "disable water", "", "", "")]
			disable_water = 16
		}
	}

	/// <summary>
	/// Names a fog palette entry and an interpolator by string_id rather than by short index. The
	/// stored values therefore do not encode the palette's element order.
	/// </summary>
	[TagBlockDefinition(16, 264, 16, 0, 4, 2)]
	public class scenario_atmospheric_fog_mixer_block
	{
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];
		[EditorMarkUp(EditorMarkUpFlags.None, "atmospheric fog source", "from scenario atmospheric fog palette", "", "")]
		public string_id atmospheric_fog_source = (string_id)0;
		[EditorMarkUp(EditorMarkUpFlags.None, "interpolator", "from scenario interpolators", "", "")]
		public string_id interpolator = (string_id)0;
		/// <summary>
		/// Two separate 2-byte paddings of the Skip kind close the block, unlike the Padding kind
		/// used at its start.
		/// </summary>
		[Padding(PaddingType.Skip, 2)]
		public byte[] _padding1 = new byte[2];
		[Padding(PaddingType.Skip, 2)]
		public byte[] _padding2 = new byte[2];
	}

	/// <summary>
	/// Palette entries for bipeds: a group-restricted tag reference that serves as the entry name,
	/// then 32 reserved bytes. The control, crate and creature palettes below have the same shape
	/// and differ only in the group code.
	/// </summary>
	[TagBlockDefinition(40, 40, 48, 0, 4, 256)]
	public class scenario_biped_palette_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
		[TagReference("bipd")]
		public TagReference name = new TagReference();
		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding0 = new byte[32];
	}

	/// <summary>
	/// Per-cluster data for one bsp, identified by a checksum and a bsp reference, with every field
	/// ReadOnly in the editor. Four nested lists hold short palette indices, and one holds centroid
	/// points.
	/// </summary>
	[TagBlockDefinition(52, 52, 80, 0, 4, 16)]
	public class scenario_cluster_data_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bsp checksum", "", "", "")]
		public int bsp_checksum;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, "bsp", "", "", "")]
		[TagReference("sbsp")]
		public TagReference bsp = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "background sounds", "", "", "")]
		public tag_block<scenario_cluster_background_sounds_block> background_sounds = new tag_block<scenario_cluster_background_sounds_block>();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sound environments", "", "", "")]
		public tag_block<scenario_cluster_sound_environments_block> sound_environments = new tag_block<scenario_cluster_sound_environments_block>();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "cluster centroids", "", "", "")]
		public tag_block<scenario_cluster_points_block> cluster_centroids = new tag_block<scenario_cluster_points_block>();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "weather properties", "", "", "")]
		public tag_block<scenario_cluster_weather_properties_block> weather_properties = new tag_block<scenario_cluster_weather_properties_block>();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "atmospheric fog properties", "", "", "")]
		public tag_block<scenario_cluster_atmospheric_fog_properties_block> atmospheric_fog_properties = new tag_block<scenario_cluster_atmospheric_fog_properties_block>();
	}

	/// <summary>
	/// The type index starts at -1, below every valid element index, so a new element points at no
	/// palette entry. A short also caps usable indices at 32767.
	/// </summary>
	[TagBlockDefinition(4, 4, 4, 0, 4, 512)]
	public class scenario_cluster_background_sounds_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "type", "", "", "")]
		[BlockIndex("structure_bsp_background_sound_palette_block")]
		public short type = -1;
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
	}
	[TagBlockDefinition(4, 4, 4, 0, 4, 512)]
	public class scenario_cluster_sound_environments_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "type", "", "", "")]
		[BlockIndex("structure_bsp_sound_environment_palette_block")]
		public short type = -1;
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
	}
	/// <summary>
	/// One point per element, with no padding and no name field.
	/// </summary>
	[TagBlockDefinition(12, 12, 12, 0, 4, 512)]
	public class scenario_cluster_points_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "centroid", "", "", "")]
		public RealPoint3d centroid;
	}
	[TagBlockDefinition(4, 4, 4, 0, 4, 512)]
	public class scenario_cluster_weather_properties_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "type", "", "", "")]
		[BlockIndex("structure_bsp_weather_palette_block")]
		public short type = -1;
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
	}
	/// <summary>
	/// The BlockIndex string is the name of the fog palette class at the top of this file. It is
	/// plain text, so renaming that class does not change it.
	/// </summary>
	[TagBlockDefinition(4, 4, 4, 0, 4, 512)]
	public class scenario_cluster_atmospheric_fog_properties_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "type", "", "", "")]
		[BlockIndex("scenario_atmospheric_fog_palette")]
		public short type = -1;
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
	}

	/// <summary>
	/// b_flags here is backed by a uint, while the other flags enums in this file are backed by
	/// short.
	/// </summary>
	[TagBlockDefinition(8, 8, 8, 0, 4, 1)]
	public class scenario_control_struct_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		/// <summary>
		/// Shown to the editor as read-only.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "DON'T TOUCH THIS", "", "", "")]
		public short _don_t_touch_this;
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		[Flags]
		public enum b_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "usable from both sides", "", "", "")]
			usable_from_both_sides = 1
		}
	}

	/// <summary>
	/// Same shape as the biped palette, restricted to a different group code.
	/// </summary>
	[TagBlockDefinition(40, 40, 48, 0, 4, 256)]
	public class scenario_control_palette_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
		[TagReference("ctrl")]
		public TagReference name = new TagReference();
		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding0 = new byte[32];
	}

	/// <summary>
	/// Same shape as the biped palette, restricted to a different group code.
	/// </summary>
	[TagBlockDefinition(40, 40, 48, 0, 4, 256)]
	public class scenario_crate_palette_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
		[TagReference("bloc")]
		public TagReference name = new TagReference();
		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding0 = new byte[32];
	}

	/// <summary>
	/// type indexes the creature palette class in this file and name indexes an object names block,
	/// and both start at -1. object_data is embedded as a single struct marked with a group code,
	/// not as a list.
	/// </summary>
	[TagBlockDefinition(52, 52, 52, 0, 4, 128)]
	public class scenario_creature_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
		[BlockIndex("scenario_creature_palette_block")]
		public short type = -1;
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
		[BlockIndex("scenario_object_names_block")]
		public short name = -1;
		[EditorMarkUp(EditorMarkUpFlags.None, "object data", "", "", "")]
		[TagStruct("sobj")]
		public scenario_object_datum_struct_block object_data = new scenario_object_datum_struct_block();
	}

	[TagBlockDefinition(40, 40, 48, 0, 4, 256)]
	public class scenario_creature_palette_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
		[TagReference("crea")]
		public TagReference name = new TagReference();
		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding0 = new byte[32];
	}

	/// <summary>
	/// A named camera pose: a position and a three-angle orientation, plus flags and a type that
	/// are read together with them.
	/// </summary>
	[TagBlockDefinition(64, 64, 64, 0, 4, 512)]
	public class scenario_cutscene_camera_point_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
		public e_type type;
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
		public String32 name;
		[EditorMarkUp(EditorMarkUpFlags.None, "position", "", "", "")]
		public RealPoint3d position;
		[EditorMarkUp(EditorMarkUpFlags.None, "orientation", "", "", "")]
		public RealEulerAngle3d orientation;
		/// <summary>
		/// _unused is marked NonHEKField and the padding after it HEKTagOnly. Both span four bytes,
		/// the size of a float.
		/// </summary>
		[TagFieldFlags(TagFieldFlags.NonHEKField)]
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "unused", "", "", "")]
		public float _unused;
		[TagFieldFlags(TagFieldFlags.HEKTagOnly)]
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];
		[Padding(PaddingType.Useless, 4)]
		public byte[] _padding1 = new byte[4];
		[Padding(PaddingType.Useless, 36)]
		public byte[] _padding2 = new byte[36];

		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "edit as relative", "", "", "")]
			edit_as_relative = 1
		}
		/// <summary>
		/// The members have no explicit values, so normal is 0 and ignore_target_updates is 3.
		/// Inserting a member before the end renumbers every member after it.
		/// </summary>
		public enum e_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "normal", "", "", "")]
			normal,
			[EditorMarkUp(EditorMarkUpFlags.None, "ignore target orientation", "", "", "")]
			ignore_target_orientation,
			[EditorMarkUp(EditorMarkUpFlags.None, "dolly", "", "", "")]
			dolly,
			[EditorMarkUp(EditorMarkUpFlags.None, "ignore target updates", "", "", "")]
			ignore_target_updates
		}
	}

	/// <summary>
	/// Like a camera point, but with a two-angle facing and no flags or type.
	/// </summary>
	[TagBlockDefinition(56, 56, 56, 0, 4, 512)]
	public class scenario_cutscene_flag_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
		public String32 name;
		[EditorMarkUp(EditorMarkUpFlags.None, "position", "", "", "")]
		public RealPoint3d position;
		[EditorMarkUp(EditorMarkUpFlags.None, "facing", "", "", "")]
		public RealEulerAngle2d facing;
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];
		[Padding(PaddingType.Useless, 36)]
		public byte[] _padding1 = new byte[36];
	}

	/// <summary>
	/// Orientation is kept in two single bytes, unlike the float angle structs the cutscene blocks
	/// use. decal_type indexes the decal palette class defined just below.
	/// </summary>
	[TagBlockDefinition(16, 16, 16, 0, 4, 65536)]
	public class scenario_decals_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "yaw[-127,127]", "", "", "")]
		public byte yaw__127_127;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "pitch[-127,127]", "", "", "")]
		public byte pitch__127_127;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "position", "", "", "")]
		public RealPoint3d position;
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "decal type", "", "", "")]
		[BlockIndex("scenario_decal_palette_block")]
		public short decal_type = -1;
	}
	/// <summary>
	/// Unlike the other palettes here, this one holds only the reference, with no trailing padding.
	/// </summary>
	[TagBlockDefinition(8, 8, 16, 0, 4, 128)]
	public class scenario_decal_palette_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "reference", "", "", "")]
		[TagReference("deca")]
		public TagReference reference = new TagReference();
	}
}
