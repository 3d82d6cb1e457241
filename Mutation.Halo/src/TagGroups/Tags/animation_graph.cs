/*
 * Declares the layout of an animation graph tag as plain classes, one per block, whose public
 * fields carry editor attributes with display names, ReadOnly or BlockName flags and tooltips. The
 * root contents block holds modes, vehicle suspension and object overlays. Each mode nests weapon
 * classes, each class nests weapon types, and each type lists actions, overlays, death and damage,
 * transitions and two precache lists. Leaf entries point at animations through an embedded
 * animation_index_struct_block, while a separate run-time data block holds an inheritance list and
 * a weapon lookup list. Fields start at default values, a zero string_id, zero-filled padding or
 * newly constructed block and struct objects.
 */
using Mutation.Halo.TagGroups.Attributes;
#pragma warning disable CS1591
#pragma warning disable RCS1036
#pragma warning disable RCS1057

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// One orientation stored as four short components in x, y, z, w order, followed by a default
	/// translation point and a default scale. Every field here is flagged ReadOnly, so none of them
	/// is marked editable.
	/// </summary>
	[TagBlockDefinition(24, 24, 24, 0, 4, 1)]
	public class quantized_orientation_struct_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "rotation x", "", "", "")]
		public short rotation_x = default(short);
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "rotation y", "", "", "")]
		public short rotation_y = default(short);
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "rotation z", "", "", "")]
		public short rotation_z = default(short);
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "rotation w", "", "", "")]
		public short rotation_w = default(short);
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "default translation", "", "", "")]
		public FieldTypes.RealPoint3d default_translation = default(FieldTypes.RealPoint3d);
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "default scale", "", "", "")]
		public float default_scale = default(float);
	}
	/// <summary>
	/// Top of the graph contents, holding the mode tree and then the two special-case lists. Each
	/// Explanation field is declared just before the group it heads: the first before modes, the
	/// second before vehicle suspension and object overlays.
	/// </summary>
	[TagBlockDefinition(24, 24, 36, 0, 4, 1)]
	public class animation_graph_contents_struct_block
	{
		public FieldTypes.Explanation _explanationField0 = new FieldTypes.Explanation("MODE-n-STATE GRAPH", "");
		[EditorMarkUp(EditorMarkUpFlags.None, "modes", "", "", "AABBCC")]
		public FieldTypes.tag_block<animation_mode_block> modes = new FieldTypes.tag_block<animation_mode_block>();
		public FieldTypes.Explanation _explanationField1 = new FieldTypes.Explanation("SPECIAL CASE ANIMS", "");
		[EditorMarkUp(EditorMarkUpFlags.None, "vehicle suspension", "", "", "CCAABB")]
		public FieldTypes.tag_block<vehicle_suspension_block> vehicle_suspension = new FieldTypes.tag_block<vehicle_suspension_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "object overlays", "", "", "CCAABB")]
		public FieldTypes.tag_block<object_animation_block> object_overlays = new FieldTypes.tag_block<object_animation_block>();
	}
	/// <summary>
	/// One mode, named by its label string_id, owning its weapon classes and its own ik list.
	/// mode_ik uses the same animation_ik_block type as weapon_ik one level down, so a change to
	/// that type reaches both levels.
	/// </summary>
	[TagBlockDefinition(20, 144, 28, 0, 4, 512)]
	public class animation_mode_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "label", "", "", "")]
		public FieldTypes.string_id label = (FieldTypes.string_id)0;
		[EditorMarkUp(EditorMarkUpFlags.None, "weapon class", "", "", "AABBCC")]
		public FieldTypes.tag_block<weapon_class_block> weapon_class = new FieldTypes.tag_block<weapon_class_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "mode ik", "", "", "AABBCC")]
		public FieldTypes.tag_block<animation_ik_block> mode_ik = new FieldTypes.tag_block<animation_ik_block>();
	}
	/// <summary>
	/// Middle level of the mode tree: a labelled weapon class that owns weapon types and a
	/// weapon-level ik list.
	/// </summary>
	[TagBlockDefinition(20, 144, 28, 0, 4, 64)]
	public class weapon_class_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "label", "", "", "")]
		public FieldTypes.string_id label = (FieldTypes.string_id)0;
		[EditorMarkUp(EditorMarkUpFlags.None, "weapon type", "", "", "AABBCC")]
		public FieldTypes.tag_block<weapon_type_block> weapon_type = new FieldTypes.tag_block<weapon_type_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "weapon ik", "", "", "AABBCC")]
		public FieldTypes.tag_block<animation_ik_block> weapon_ik = new FieldTypes.tag_block<animation_ik_block>();
	}
	/// <summary>
	/// Deepest level of the mode tree, where animations are actually listed. Actions and overlays
	/// share animation_entry_block, death and damage nest three levels further, and transitions
	/// link source states to destinations. The high and low precache lists share one block type
	/// holding a single int per entry.
	/// </summary>
	[TagBlockDefinition(52, 176, 76, 0, 4, 64)]
	public class weapon_type_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "label", "", "", "")]
		public FieldTypes.string_id label = (FieldTypes.string_id)0;
		[EditorMarkUp(EditorMarkUpFlags.None, "actions", "", "", "AABBCC")]
		public FieldTypes.tag_block<animation_entry_block> actions = new FieldTypes.tag_block<animation_entry_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "overlays", "", "", "AABBCC")]
		public FieldTypes.tag_block<animation_entry_block> overlays = new FieldTypes.tag_block<animation_entry_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "death and damage", "", "", "AABBCC")]
		public FieldTypes.tag_block<damage_animation_block> death_and_damage = new FieldTypes.tag_block<damage_animation_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "transitions", "", "", "AABBCC")]
		public FieldTypes.tag_block<animation_transition_block> transitions = new FieldTypes.tag_block<animation_transition_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "high precache", "", "", "CCCCC")]
		public FieldTypes.tag_block<precache_list_block> high_precache = new FieldTypes.tag_block<precache_list_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "low precache", "", "", "CCCCC")]
		public FieldTypes.tag_block<precache_list_block> low_precache = new FieldTypes.tag_block<precache_list_block>();
	}
	/// <summary>
	/// A labelled pointer to one animation. The label is the BlockName field, and the animation
	/// index is an embedded ANII struct rather than a nested block.
	/// </summary>
	[TagBlockDefinition(8, 132, 8, 0, 4, 256)]
	public class animation_entry_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "label", "", "", "")]
		public FieldTypes.string_id label = (FieldTypes.string_id)0;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "animation", "", "", "")]
		[TagStruct("ANII")]
		public animation_index_struct_block animation = new animation_index_struct_block();
	}
	/// <summary>
	/// Damage entries go three levels deep: a labelled entry holds directions, each direction holds
	/// regions, and each region holds one animation index. Directions and regions have no label of
	/// their own.
	/// </summary>
	[TagBlockDefinition(12, 136, 16, 0, 4, 8)]
	public class damage_animation_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "label", "", "", "")]
		public FieldTypes.string_id label = (FieldTypes.string_id)0;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "directions", "", "", "AABBCC")]
		public FieldTypes.tag_block<damage_direction_block> directions = new FieldTypes.tag_block<damage_direction_block>();
	}
	[TagBlockDefinition(8, 8, 12, 0, 4, 4)]
	public class damage_direction_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "regions", "", "", "AABBCC")]
		public FieldTypes.tag_block<damage_region_block> regions = new FieldTypes.tag_block<damage_region_block>();
	}
	/// <summary>
	/// The region's only field is the embedded animation index.
	/// </summary>
	[TagBlockDefinition(4, 4, 4, 0, 4, 11)]
	public class damage_region_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "animation", "", "", "")]
		[TagStruct("ANII")]
		public animation_index_struct_block animation = new animation_index_struct_block();
	}
	/// <summary>
	/// One transition source: full_name names the source mode and state, and state_info locates
	/// that state by two byte sub-indices plus a state name. destinations lists the targets, each
	/// carrying its own animation index.
	/// </summary>
	[TagBlockDefinition(20, 268, 24, 0, 4, 256)]
	public class animation_transition_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "full name", "", "name of the mode & state of the source", "")]
		public FieldTypes.string_id full_name = (FieldTypes.string_id)0;
		[EditorMarkUp(EditorMarkUpFlags.None, "state info", "", "", "")]
		[TagStruct("ATSS")]
		public animation_transition_state_struct_block state_info = new animation_transition_state_struct_block();
		[EditorMarkUp(EditorMarkUpFlags.None, "destinations", "", "", "AABBCC")]
		public FieldTypes.tag_block<animation_transition_destination_block> destinations = new FieldTypes.tag_block<animation_transition_destination_block>();
	}
	/// <summary>
	/// index_a and index_b take 2 bytes and the trailing padding adds 2, so the small fields fill 4
	/// bytes beside the string_id. The destination struct below reaches the same 4 with three
	/// single-byte fields and 1 padding byte.
	/// </summary>
	[TagBlockDefinition(8, 132, 8, 0, 4, 1)]
	public class animation_transition_state_struct_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "index a", "", "first level sub-index into state", "")]
		public byte index_a = default(byte);
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "index b", "", "second level sub-index into state", "")]
		public byte index_b = default(byte);
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "state name", "", "name of the state", "")]
		public FieldTypes.string_id state_name = (FieldTypes.string_id)0;
		/// <summary>
		/// Keep this array's length equal to the count in its Padding attribute; both are 2 here.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
	}
	/// <summary>
	/// A transition target. full_name gives the target mode and state together, while mode repeats
	/// the mode alone. state_info adds a frame event link to the state location, and animation is
	/// the clip used for this transition.
	/// </summary>
	[TagBlockDefinition(20, 392, 20, 0, 4, 32)]
	public class animation_transition_destination_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "full name", "", "name of the mode & state this transitions to", "")]
		public FieldTypes.string_id full_name = (FieldTypes.string_id)0;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "mode", "", "name of the mode", "")]
		public FieldTypes.string_id mode = (FieldTypes.string_id)0;
		[EditorMarkUp(EditorMarkUpFlags.None, "state info", "", "", "")]
		[TagStruct("ATSS")]
		public animation_destination_state_struct_block state_info = new animation_destination_state_struct_block();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "animation", "", "", "")]
		[TagStruct("ANII")]
		public animation_index_struct_block animation = new animation_index_struct_block();
	}
	/// <summary>
	/// Like the transition state struct, but it adds a frame event link ahead of the two
	/// sub-indices, which leaves 1 padding byte instead of 2.
	/// </summary>
	[TagBlockDefinition(8, 132, 8, 0, 4, 1)]
	public class animation_destination_state_struct_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "frame event link", "", "which frame event to link to", "")]
		public e_frame_event_link frame_event_link = default(e_frame_event_link);
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "index a", "", "first level sub-index into state", "")]
		public byte index_a = default(byte);
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "index b", "", "second level sub-index into state", "")]
		public byte index_b = default(byte);
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "state name", "", "name of the state", "")]
		public FieldTypes.string_id state_name = (FieldTypes.string_id)0;
		/// <summary>
		/// A single padding byte, matching the count of 1 in its attribute.
		/// </summary>
		[Padding(PaddingType.Padding, 1)]
		public byte[] _padding0 = new byte[1];

		/// <summary>
		/// Backed by byte so it fits with the two index bytes. The value 0 means no keyframe and 1
		/// through 4 select types A to D, so a raw value above 4 has no named member.
		/// </summary>
		public enum e_frame_event_link : byte
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "NO KEYFRAME", "", "", "")]
			no_keyframe = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "KEYFRAME TYPE A", "", "", "")]
			keyframe_type_a = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "KEYFRAME TYPE B", "", "", "")]
			keyframe_type_b = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "KEYFRAME TYPE C", "", "", "")]
			keyframe_type_c = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "KEYFRAME TYPE D", "", "", "")]
			keyframe_type_d = 4,
		}
	}
	/// <summary>
	/// Each entry is one int cache block index. Both the high and the low precache lists in
	/// weapon_type_block use this type.
	/// </summary>
	[TagBlockDefinition(4, 4, 4, 0, 4, 1024)]
	public class precache_list_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "cache block index", "", "", "")]
		public int cache_block_index = default(int);
	}
	/// <summary>
	/// Three ground values appear twice: first for the normal state, then with the destroyed
	/// prefix. Label, animation and marker name follow. Per the explanation, the destroyed values
	/// and region_name are only needed for suspensions that have a destroyed state.
	/// </summary>
	[TagBlockDefinition(40, 412, 40, 0, 4, 32)]
	public class vehicle_suspension_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "mass point offset", "", "", "")]
		public float mass_point_offset = default(float);
		[EditorMarkUp(EditorMarkUpFlags.None, "full extension ground_depth", "", "", "")]
		public float full_extension_ground_depth = default(float);
		[EditorMarkUp(EditorMarkUpFlags.None, "full compression ground_depth", "", "", "")]
		public float full_compression_ground_depth = default(float);
		[EditorMarkUp(EditorMarkUpFlags.None, "destroyed mass point offset", "", "", "")]
		public float destroyed_mass_point_offset = default(float);
		[EditorMarkUp(EditorMarkUpFlags.None, "destroyed full extension ground_depth", "", "", "")]
		public float destroyed_full_extension_ground_depth = default(float);
		[EditorMarkUp(EditorMarkUpFlags.None, "destroyed full compression ground_depth", "", "", "")]
		public float destroyed_full_compression_ground_depth = default(float);
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "label", "", "", "")]
		public FieldTypes.string_id label = (FieldTypes.string_id)0;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "animation", "", "", "")]
		[TagStruct("ANII")]
		public animation_index_struct_block animation = new animation_index_struct_block();
		[EditorMarkUp(EditorMarkUpFlags.None, "marker name", "", "", "")]
		public FieldTypes.string_id marker_name = (FieldTypes.string_id)0;
		public FieldTypes.Explanation _explanationField0 = new FieldTypes.Explanation("Destroyed Suspension", "Only Necessary for suspensions with a destroyed state");
		[EditorMarkUp(EditorMarkUpFlags.None, "region name", "", "", "")]
		public FieldTypes.string_id region_name = (FieldTypes.string_id)0;
	}
	/// <summary>
	/// A labelled overlay animation paired with a string_id function. function_controls is a short
	/// enum with two named values, frame (0) and scale (1).
	/// </summary>
	[TagBlockDefinition(20, 268, 20, 0, 4, 32)]
	public class object_animation_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "function controls", "", "", "")]
		public e_function_controls function_controls = default(e_function_controls);
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "label", "", "", "")]
		public FieldTypes.string_id label = (FieldTypes.string_id)0;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "animation", "", "", "")]
		[TagStruct("ANII")]
		public animation_index_struct_block animation = new animation_index_struct_block();
		/// <summary>
		/// Two padding bytes after the animation index, and four more at the end; each array's
		/// length matches its attribute.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		[EditorMarkUp(EditorMarkUpFlags.None, "function", "", "", "")]
		public FieldTypes.string_id function = (FieldTypes.string_id)0;
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding1 = new byte[4];

		/// <summary>
		/// Backed by short, so it takes 2 bytes; only 0 and 1 have names.
		/// </summary>
		public enum e_function_controls : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "frame", "", "", "")]
			frame = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "scale", "", "", "")]
			scale = 1,
		}
	}
	/// <summary>
	/// Run-time section: an inheritance list and a weapon lookup list, both flagged ReadOnly,
	/// followed by two 32-byte padding arrays for 64 zero bytes in all.
	/// </summary>
	[TagBlockDefinition(80, 80, 88, 0, 4, 1)]
	public class model_animation_runtime_data_struct_block
	{
		public FieldTypes.Explanation _explanationField0 = new FieldTypes.Explanation("RUN-TIME DATA", "");
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "inheritence list", "", "", "BBAAAA")]
		public FieldTypes.tag_block<inherited_animation_block> inheritence_list = new FieldTypes.tag_block<inherited_animation_block>();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "weapon list", "", "", "BBAAAA")]
		public FieldTypes.tag_block<weapon_class_lookup_block> weapon_list = new FieldTypes.tag_block<weapon_class_lookup_block>();
		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding0 = new byte[32];
		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding1 = new byte[32];
	}
	/// <summary>
	/// One inherited graph, referenced through a TagReference limited to the jmad group and paired
	/// with a root z offset and an int of inheritance flags. node_map holds one short local node
	/// per entry, and node_map_flags holds one int of flags per entry.
	/// </summary>
	[TagBlockDefinition(32, 32, 48, 0, 4, 8)]
	public class inherited_animation_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "root z offset", "", "", "")]
		public float root_z_offset = default(float);
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "inheritance_flags", "", "", "")]
		public int inheritance_flags = default(int);
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "inherited graph", "", "", "")]
		[TagReference("jmad")]
		public FieldTypes.TagReference inherited_graph = new FieldTypes.TagReference();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node map", "", "", "")]
		public FieldTypes.tag_block<inherited_animation_node_map_block> node_map = new FieldTypes.tag_block<inherited_animation_node_map_block>();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node map flags", "", "", "")]
		public FieldTypes.tag_block<inherited_animation_node_map_flag_block> node_map_flags = new FieldTypes.tag_block<inherited_animation_node_map_flag_block>();
	}
	/// <summary>
	/// Each entry is a single short local node index.
	/// </summary>
	[TagBlockDefinition(2, 2, 2, 0, 4, 255)]
	public class inherited_animation_node_map_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "local node", "", "", "")]
		public short local_node = default(short);
	}
	/// <summary>
	/// Each entry is a single int of local node flags.
	/// </summary>
	[TagBlockDefinition(4, 4, 4, 0, 4, 255)]
	public class inherited_animation_node_map_flag_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "local node flags", "", "", "")]
		public int local_node_flags = default(int);
	}
	/// <summary>
	/// Pairs a weapon name with a weapon class name, both stored as string_ids. weapon_name is the
	/// block-name field.
	/// </summary>
	[TagBlockDefinition(8, 256, 8, 0, 4, 64)]
	public class weapon_class_lookup_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "weapon name", "", "", "")]
		public FieldTypes.string_id weapon_name = (FieldTypes.string_id)0;
		[EditorMarkUp(EditorMarkUpFlags.None, "weapon class", "", "", "")]
		public FieldTypes.string_id weapon_class = (FieldTypes.string_id)0;
	}
}
