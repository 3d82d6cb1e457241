/*
 * Declares the record layouts a level editor uses for placed lights, light fixtures, devices and
 * machines, for the palettes those placements point into, and for object names and colour
 * variants. Each class is one record: its attributes give the definition numbers, field labels,
 * units and read-only marks, and the field order sets the layout. Placement records link to other
 * records by a 16-bit index into a named block. They also embed shared sub-records, such as object
 * and device data, by a four-character struct tag. Each palette row holds one typed tag reference,
 * and a placement chooses a palette row by its index.
 */
using System;
using System.Linq;
using GameToolsDotNet.IO;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// The one field is a reference limited to the DECR tag group, flagged as the name shown for
	/// each row of this palette.
	/// </summary>
	[TagBlockDefinition(8, 8, 16, 0, 4, 32)]
	public class scenario_decorator_set_palette_entry_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "decorator set", "", "", "")]
		[TagReference("DECR")]
		public TagReference decorator_set = new TagReference();
	}

	/// <summary>
	/// The fields add up to 8 bytes, 4 for the uint flags and 2 for each Int16 index, which matches
	/// the 8 that opens the definition. Light and light fixture placements both embed this struct
	/// under the sdvt tag.
	/// </summary>
	[TagBlockDefinition(8, 8, 8, 0, 4, 1)]
	public class scenario_device_struct_block
	{
		/// <summary>
		/// Bits combine, so a device that starts open with its position reversed stores 0x1 | 0x8 =
		/// 0x9. The labels give 1.0 as the starting value for open and 0.0 for off.
		/// </summary>
		[Flags]
		public enum b_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "initially open (1.0)", "", "", "")]
			initially_open__1_0 = 0x1,
			[EditorMarkUp(EditorMarkUpFlags.None, "initially off (0.0)", "", "", "")]
			initially_off__0_0 = 0x2,
			[EditorMarkUp(EditorMarkUpFlags.None, "can change only once", "", "", "")]
			can_change_only_once = 0x4,
			[EditorMarkUp(EditorMarkUpFlags.None, "position reversed", "", "", "")]
			position_reversed = 0x8,
			[EditorMarkUp(EditorMarkUpFlags.None, "not usable from any side", "", "", "")]
			not_usable_from_any_side = 0x10,
		};

		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		/// <summary>
		/// Both group fields index rows of device_group_block and may name different rows. They
		/// start at -1 rather than 0, so a new device is not tied to the first group.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "power group", "", "", "")]
		[BlockIndex("device_group_block", null, null)]
		public Int16 power_group = -1;
		[EditorMarkUp(EditorMarkUpFlags.None, "position group", "", "", "")]
		[BlockIndex("device_group_block", null, null)]
		public Int16 position_group = -1;
	}

	/// <summary>
	/// Rows are addressed by position, so removing or reordering rows changes which eqip tag an
	/// existing index means. Each row is one eqip reference followed by 32 padding bytes.
	/// </summary>
	[TagBlockDefinition(40, 40, 48, 0, 4, 256)]
	public class scenario_equipment_palette_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
		[TagReference("eqip")]
		public TagReference name = new TagReference();
		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding0 = new byte[32];
	}

	/// <summary>
	/// A placed light is a palette index, a name index and three embedded structs, in the order
	/// declared: generic object data, device data, then light data.
	/// </summary>
	[TagBlockDefinition(108, 108, 108, 2, 4, 500)]
	public class scenario_light_block
	{
		/// <summary>
		/// Holds only display text, set here at construction, and comes ahead of the data fields.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("controls`", "some descriptive text will go here... eventually. Narrator: except, that was a lie");
		/// <summary>
		/// Indexes scenario_light_palette_block. Every real row index is 0 or more, so -1 marks a
		/// placement that has no palette row chosen yet.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
		[BlockIndex("scenario_light_palette_block", null, null)]
		public Int16 type = -1;
		/// <summary>
		/// Points into scenario_object_names_block instead of storing text, so all placements share
		/// one name list. It is flagged BlockName, so the chosen name labels the row.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
		[BlockIndex("scenario_object_names_block", null, null)]
		public Int16 name = -1;
		[EditorMarkUp(EditorMarkUpFlags.None, "object data", "", "", "")]
		[TagStruct("sobj")]
		public scenario_object_datum_struct_block object_data = new scenario_object_datum_struct_block();
		[EditorMarkUp(EditorMarkUpFlags.None, "device data", "", "", "")]
		[TagStruct("sdvt")]
		public scenario_device_struct_block device_data = new scenario_device_struct_block();
		[EditorMarkUp(EditorMarkUpFlags.None, "light data", "", "", "")]
		[TagStruct("slit")]
		public scenario_light_struct_block light_data = new scenario_light_struct_block();
	}

	/// <summary>
	/// The four enum fields are each Int16, so together they fill the first 8 bytes. Two floats, a
	/// point and five read-only floats follow.
	/// </summary>
	[TagBlockDefinition(48, 48, 48, 0, 4, 1)]
	public class scenario_light_struct_block
	{
		[Flags]
		public enum b_lightmap_flags : Int16
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused = 0x1,
		};

		/// <summary>
		/// Bits combine; for example, custom geometry together with cinematic only stores 0x1 | 0x4
		/// = 0x5.
		/// </summary>
		[Flags]
		public enum b_flags : Int16
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "custom geometry", "", "", "")]
			custom_geometry = 0x1,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused = 0x2,
			[EditorMarkUp(EditorMarkUpFlags.None, "cinematic_only", "", "", "")]
			cinematic_only = 0x4,
		};

		/// <summary>
		/// These are plain values, not bits, so exactly one applies. A value of 0 defers to the
		/// setting in the light tag itself.
		/// </summary>
		public enum e_lightmap_type : Int16
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "use light tag setting", "", "", "")]
			use_light_tag_setting = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "dynamic only", "", "", "")]
			dynamic_only = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "dynamic with lightmaps", "", "", "")]
			dynamic_with_lightmaps = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "lightmaps only", "", "", "")]
			lightmaps_only = 3,
		};

		/// <summary>
		/// The light shape is exactly one of these four values; it is not a bit set.
		/// </summary>
		public enum e_type : Int16
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "sphere", "", "", "")]
			sphere = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "orthogonal", "", "", "")]
			orthogonal = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "projective", "", "", "")]
			projective = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "pyramid", "", "", "")]
			pyramid = 3,
		};

		[EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
		public e_type type;
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "lightmap type", "", "", "")]
		public e_lightmap_type lightmap_type;
		[EditorMarkUp(EditorMarkUpFlags.None, "lightmap flags", "", "", "")]
		public b_lightmap_flags lightmap_flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "lightmap half life", "", "", "")]
		public float lightmap_half_life;
		[EditorMarkUp(EditorMarkUpFlags.None, "lightmap light scale", "", "", "")]
		public float lightmap_light_scale;
		/// <summary>
		/// The editor shows the target point and the geometry values below as read-only. The cutoff
		/// distance is measured from the far plane, as its unit label says.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "target point", "", "", "")]
		public RealPoint3d target_point;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "width", "world units*", "", "")]
		public float width;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "height scale", "world units*", "", "")]
		public float height_scale;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "field of view", "degrees*", "", "")]
		public float field_of_view;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "falloff distance", "world units*", "", "")]
		public float falloff_distance;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "cutoff distance", "world units (from far plane)*", "", "")]
		public float cutoff_distance;
		[Padding(PaddingType.Useless, 116)]
		public byte[] _padding0 = new byte[116];
		[Padding(PaddingType.Useless, 4)]
		public byte[] _padding1 = new byte[4];
		[Padding(PaddingType.Useless, 128)]
		public byte[] _padding2 = new byte[128];
	}

	/// <summary>
	/// Has the same shape as a light placement and shares the object and device structs. Its
	/// palette index and third struct point at the light fixture versions.
	/// </summary>
	[TagBlockDefinition(84, 84, 84, 2, 4, 500)]
	public class scenario_light_fixture_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
		[BlockIndex("scenario_light_fixture_palette_block", null, null)]
		public Int16 type = -1;
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
		[BlockIndex("scenario_object_names_block", null, null)]
		public Int16 name = -1;
		[EditorMarkUp(EditorMarkUpFlags.None, "object data", "", "", "")]
		[TagStruct("sobj")]
		public scenario_object_datum_struct_block object_data = new scenario_object_datum_struct_block();
		[EditorMarkUp(EditorMarkUpFlags.None, "device data", "", "", "")]
		[TagStruct("sdvt")]
		public scenario_device_struct_block device_data = new scenario_device_struct_block();
		[EditorMarkUp(EditorMarkUpFlags.None, "light_fixture data", "", "", "")]
		[TagStruct("slft")]
		public scenario_light_fixture_struct_block light_fixture_data = new scenario_light_fixture_struct_block();
	}

	/// <summary>
	/// Colour is a set of float channels. The three floats after it give intensity and two angles,
	/// in degrees.
	/// </summary>
	[TagBlockDefinition(24, 24, 24, 0, 4, 1)]
	public class scenario_light_fixture_struct_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "color", "", "", "")]
		public RealColorRgb color;
		[EditorMarkUp(EditorMarkUpFlags.None, "intensity", "", "", "")]
		public float intensity;
		[EditorMarkUp(EditorMarkUpFlags.None, "falloff angle", "degrees", "", "")]
		public float falloff_angle;
		[EditorMarkUp(EditorMarkUpFlags.None, "cutoff angle", "degrees", "", "")]
		public float cutoff_angle;
	}

	[TagBlockDefinition(40, 40, 48, 0, 4, 256)]
	public class scenario_light_fixture_palette_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
		[TagReference("lifi")]
		public TagReference name = new TagReference();
		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding0 = new byte[32];
	}

	/// <summary>
	/// Light placements pick a row here by its position. Each row is one ligh reference followed by
	/// 32 padding bytes.
	/// </summary>
	[TagBlockDefinition(40, 40, 48, 0, 4, 256)]
	public class scenario_light_palette_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
		[TagReference("ligh")]
		public TagReference name = new TagReference();
		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding0 = new byte[32];
	}

	/// <summary>
	/// Flags combine; for example, a one-sided machine that does not close automatically stores 0x2
	/// | 0x20 = 0x22.
	/// </summary>
	[TagBlockDefinition(12, 12, 16, 0, 4, 1)]
	public class scenario_machine_struct_v3_block
	{
		[Flags]
		public enum b_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "does not operate automatically", "", "", "")]
			does_not_operate_automatically = 0x1,
			[EditorMarkUp(EditorMarkUpFlags.None, "one-sided", "", "", "")]
			one_sided = 0x2,
			[EditorMarkUp(EditorMarkUpFlags.None, "never appears locked", "", "", "")]
			never_appears_locked = 0x4,
			[EditorMarkUp(EditorMarkUpFlags.None, "opened by melee attack", "", "", "")]
			opened_by_melee_attack = 0x8,
			[EditorMarkUp(EditorMarkUpFlags.None, "one-sided for player", "", "", "")]
			one_sided_for_player = 0x10,
			[EditorMarkUp(EditorMarkUpFlags.None, "does not close automatically", "", "", "")]
			does_not_close_automatically = 0x20,
		};

		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		/// <summary>
		/// Created together with the record, so the field is not null after construction. The
		/// editor shows it read-only.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "pathfinding references", "", "", "")]
		public tag_block<pathfinding_object_index_list_block> pathfinding_references = new tag_block<pathfinding_object_index_list_block>();
	}

	[TagBlockDefinition(40, 40, 48, 0, 4, 256)]
	public class scenario_machine_palette_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
		[TagReference("mach")]
		public TagReference name = new TagReference();
		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding0 = new byte[32];
	}

	/// <summary>
	/// This shared placement data is embedded under sobj by both light and light fixture
	/// placements. It holds position, rotation, scale, BSP choice, object id and editor folder.
	/// </summary>
	[TagBlockDefinition(48, 48, 48, 1, 4, 1)]
	public class scenario_object_datum_struct_block
	{
		/// <summary>
		/// The bits 0x2, 0x4 and 0x8 share the label "unused" but need distinct member names,
		/// because C# rejects duplicate enum member names. The three lock flags tie the type,
		/// transform and name to an environment object.
		/// </summary>
		[Flags]
		public enum b_placement_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "not automatically", "", "", "")]
			not_automatically = 0x1,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused = 0x2,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused1 = 0x4,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused2 = 0x8,
			[EditorMarkUp(EditorMarkUpFlags.None, "lock type to env. object", "", "", "")]
			lock_type_to_env__object = 0x10,
			[EditorMarkUp(EditorMarkUpFlags.None, "lock transform to env. object", "", "", "")]
			lock_transform_to_env__object = 0x20,
			[EditorMarkUp(EditorMarkUpFlags.None, "never placed", "", "", "")]
			never_placed = 0x40,
			[EditorMarkUp(EditorMarkUpFlags.None, "lock name to env. object", "", "", "")]
			lock_name_to_env__object = 0x80,
			[EditorMarkUp(EditorMarkUpFlags.None, "create at rest", "", "", "")]
			create_at_rest = 0x100,
		};

		[Flags]
		public enum b_transform_flags : Int16
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "mirrored", "", "", "")]
			mirrored = 0x1,
		};

		/// <summary>
		/// The @ prefix lets the C# keyword default serve as a member name. The byte base type
		/// keeps the field to one byte.
		/// </summary>
		public enum e_bsp_policy : byte
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "default", "", "", "")]
			@default = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "always placed", "", "", "")]
			always_placed = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "manual bsp placement", "", "", "")]
			manual_bsp_placement = 2,
		};

		[EditorMarkUp(EditorMarkUpFlags.None, "placement flags", "", "", "")]
		public b_placement_flags placement_flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "position", "", "", "")]
		public RealPoint3d position;
		[EditorMarkUp(EditorMarkUpFlags.None, "rotation", "", "", "")]
		public RealEulerAngle3d rotation;
		[EditorMarkUp(EditorMarkUpFlags.None, "scale", "", "", "")]
		public float scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "transform flags", "", "", "")]
		public b_transform_flags transform_flags;
		/// <summary>
		/// Each bit stands for one row of scenario_structure_bsp_reference_block, so this Int16
		/// covers at most 16 rows. For example, setting bits 0 and 2 gives the value 5, which
		/// selects the first and third rows.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "manual bsp flags", "", "", "")]
		[BlockFlags("scenario_structure_bsp_reference_block")]
		public Int16 manual_bsp_flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "bsp policy", "", "", "")]
		public e_bsp_policy bsp_policy;
		[EditorMarkUp(EditorMarkUpFlags.None, "object id", "", "", "")]
		[TagStruct("obj#")]
		public scenario_object_id_struct_block object_id = new scenario_object_id_struct_block();
		[Padding(PaddingType.Padding, 1)]
		public byte[] _padding0 = new byte[1];
		/// <summary>
		/// Indexes g_scenario_editor_folder_block; -1 leaves the object outside any folder row.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "editor folder", "", "", "")]
		[BlockIndex("g_scenario_editor_folder_block", null, null)]
		public Int16 editor_folder = -1;
	}

	/// <summary>
	/// Each row is a String32 name plus two index fields. Placements refer to a row by its
	/// position, so rows must keep their order for those indices to stay valid.
	/// </summary>
	[TagBlockDefinition(36, 36, 36, 0, 4, 640)]
	public class scenario_object_names_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
		public String32 name;
		[BlockIndex("", "Mutation.Halo.TagGroups.Attributes.BlockIndexAttribute::GetBlockNotImplemented", "Mutation.Halo.TagGroups.Attributes.BlockIndexAttribute::IsValidSourceBlockNotImplemented")]
		public Int16 _noNameField0 = -1;
		[BlockIndex("", "Mutation.Halo.TagGroups.Attributes.BlockIndexAttribute::GetBlockNotImplemented", "Mutation.Halo.TagGroups.Attributes.BlockIndexAttribute::IsValidSourceBlockNotImplemented")]
		public Int16 _noNameField1 = -1;
	}

	/// <summary>
	/// Holds a colour variant for a placed object: four colours, a mask of which ones apply, and a
	/// variant name.
	/// </summary>
	[TagBlockDefinition(24, 148, 24, 0, 4, 1)]
	public class scenario_object_permutation_struct_block
	{
		/// <summary>
		/// There is one bit per colour, in the same order as the four colour fields below. With all
		/// four bits set the value is 0xF; with only primary and tertiary set it is 0x5.
		/// </summary>
		[Flags]
		public enum b_active_change_colors : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "primary", "", "", "")]
			primary = 0x1,
			[EditorMarkUp(EditorMarkUpFlags.None, "secondary", "", "", "")]
			secondary = 0x2,
			[EditorMarkUp(EditorMarkUpFlags.None, "tertiary", "", "", "")]
			tertiary = 0x4,
			[EditorMarkUp(EditorMarkUpFlags.None, "quaternary", "", "", "")]
			quaternary = 0x8,
		};

		[EditorMarkUp(EditorMarkUpFlags.None, "active change colors", "", "", "")]
		public b_active_change_colors active_change_colors;
		[EditorMarkUp(EditorMarkUpFlags.None, "primary color", "", "", "")]
		public ColorRgb primary_color;
		[EditorMarkUp(EditorMarkUpFlags.None, "secondary color", "", "", "")]
		public ColorRgb secondary_color;
		[EditorMarkUp(EditorMarkUpFlags.None, "tertiary color", "", "", "")]
		public ColorRgb tertiary_color;
		[EditorMarkUp(EditorMarkUpFlags.None, "quaternary color", "", "", "")]
		public ColorRgb quaternary_color;
		[EditorMarkUp(EditorMarkUpFlags.None, "variant name", "", "", "")]
		public string_id variant_name = (string_id)0;
		[Padding(PaddingType.Useless, 16)]
		public byte[] _padding0 = new byte[16];
	}
}
