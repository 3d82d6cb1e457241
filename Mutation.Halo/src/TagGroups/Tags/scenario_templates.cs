/*
 * Describes how a scenario's placed content is laid out for the editor: trigger volumes, scenery,
 * sound scenery, vehicles and weapons, plus screen keyframes and a shader's GPU state. Each
 * content type has a palette block holding one typed tag reference, and instance data points back
 * at palettes and at object names by short index. Instance data nests other data either inline, as
 * struct fields created with their owner, or as tag_block lists of child entries. Flag enums
 * combine bits, while the other enums hold exactly one value.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;
using System.Linq;

namespace Mutation.Halo.TagGroups.Tags
{
	#region Triggers
	#region scenario_trigger_volume_block
	[TagBlockDefinition(68, 316, 68, 1, 4, 256)]
	public class scenario_trigger_volume_block
	{
		/// <summary>
		/// Forward and up are marked Advanced, while position and extents below are not, so they
		/// carry different editor markup although all four are vector-sized fields.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "forward")]
		public RealVector3d forward;

		[EditorMarkUp(EditorMarkUpFlags.Advanced, "up")]
		public RealVector3d up;

		[EditorMarkUp(EditorMarkUpFlags.None, "position")]
		public RealPoint3d position;
		[EditorMarkUp(EditorMarkUpFlags.None, "extents")]
		public RealPoint3d extents;

		/// <summary>
		/// Both string_id fields start at an explicit cast of 0; name is the field that carries
		/// BlockName for this block.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
		public string_id name = (string_id)0;

		/// <summary>
		/// Index into scenario_object_names_block. It starts at -1 rather than 0 so that a new
		/// volume is not tied to the first object name.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "object name")]
		[BlockIndex("scenario_object_names_block")]
		public short object_name = -1;

		/// <summary>
		/// This two-byte run uses PaddingType.Skip, while every other run in this block uses
		/// PaddingType.Padding.
		/// </summary>
		[Padding(PaddingType.Skip, 2)]
		public byte[] _padding0 = new byte[2];

		[EditorMarkUp(EditorMarkUpFlags.None, "node name")]
		public string_id node_name = (string_id)0;

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding1 = new byte[4];

		/// <summary>
		/// Read-only index that starts at -1, so a new volume does not point at any entry of
		/// scenario_kill_trigger_volumes_block.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "kill trigger volume")]
		[BlockIndex("scenario_kill_trigger_volumes_block")]
		public short kill_trigger_volume = -1;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding2 = new byte[2];
	}
	#endregion scenario_trigger_volume_block
	#endregion Triggers

	#region Scenery
	#region scenario_scenery_palette_block
	/// <summary>
	/// Palette entry made of one tag reference limited to the group named in TagReference, followed
	/// by 32 padding bytes. The sound scenery, vehicle and weapon palettes below repeat this shape
	/// exactly and differ only in that group tag.
	/// </summary>
	[TagBlockDefinition(40, 40, 48, 0, 4, 256)]
	public class scenario_scenery_palette_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
		[TagReference("scen")]
		public TagReference name = new TagReference();

		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding0 = new byte[32];
	}
	#endregion scenario_scenery_palette_block

	#region scenario_scenery_datum_struct_v4_block
	/// <summary>
	/// Holds per-instance scenery settings: two single-choice policies whose value 0 is labelled
	/// Tag Default, a set of allowed game types, and a read-only list of pathfinding references
	/// that starts empty.
	/// </summary>
	[TagBlockDefinition(16, 16, 20, 0, 4, 1)]
	public class scenario_scenery_datum_struct_v4_block
	{
		/// <summary>
		/// There are seven bits, one per game type, and they can be combined; for example, ctf
		/// together with king stores 1 | 8 = 9. A value of 0 matches no named member.
		/// </summary>
		[Flags]
		public enum b_valid_multiplayer_games : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "ctf")]
			ctf = 1 << 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "slayer")]
			slayer = 1 << 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "oddball")]
			oddball = 1 << 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "king")]
			king = 1 << 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "juggernaut")]
			juggernaut = 1 << 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "territories")]
			territories = 1 << 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "assault")]
			assault = 1 << 6,
		}
		/// <summary>
		/// Holds one of five values, 0 through 4, not a bit set. Any other short value has no
		/// label.
		/// </summary>
		public enum e_pathfinding_policy : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "Tag Default")]
			tag_default = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "Pathfinding DYNAMIC")]
			pathfinding_dynamic = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "Pathfinding CUT-OUT")]
			pathfinding_cut_out = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "Pathfinding STATIC")]
			pathfinding_static = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "Pathfinding NONE")]
			pathfinding_none = 4,
		}
		/// <summary>
		/// Stored as a short like the pathfinding policy, but only values 0 through 2 are named.
		/// </summary>
		public enum e_lightmapping_policy : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "Tag Default")]
			tag_default = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "Dynamic")]
			dynamic = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "Per-Vertex")]
			per_vertex = 2,
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "Pathfinding policy")]
		public e_pathfinding_policy pathfinding_policy;
		[EditorMarkUp(EditorMarkUpFlags.None, "Lightmapping policy")]
		public e_lightmapping_policy lightmapping_policy;

		[EditorMarkUp(EditorMarkUpFlags.None, "valid multiplayer games")]
		public b_valid_multiplayer_games valid_multiplayer_games;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "pathfinding references")]
		public tag_block<pathfinding_object_index_list_block> pathfinding_references = new tag_block<pathfinding_object_index_list_block>();

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
	}
	#endregion scenario_scenery_datum_struct_v4_block
	#endregion Scenery

	#region Sound Scenery
	#region scenario_sound_scenery_palette_block
	[TagBlockDefinition(40, 40, 48, 0, 4, 256)]
	public class scenario_sound_scenery_palette_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
		[TagReference("ssce")]
		public TagReference name = new TagReference();

		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding0 = new byte[32];
	}
	#endregion scenario_sound_scenery_palette_block

	#region scenario_sound_scenery_block
	/// <summary>
	/// Placed sound scenery. type indexes scenario_sound_scenery_palette_block and name indexes
	/// scenario_object_names_block. Both start at -1 so that a new entry selects neither palette
	/// entry 0 nor object name 0.
	/// </summary>
	[TagBlockDefinition(80, 80, 80, 2, 4, 256)]
	public class scenario_sound_scenery_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "type")]
		[BlockIndex("scenario_sound_scenery_palette_block")]
		public short type = -1;

		/// <summary>
		/// Unlike in the palette blocks, the field marked BlockName here is a short index rather
		/// than a tag reference.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
		[BlockIndex("scenario_object_names_block")]
		public short name = -1;

		[EditorMarkUp(EditorMarkUpFlags.None, "object data")]
		[TagStruct("sobj")]
		public scenario_object_datum_struct_block object_data = new scenario_object_datum_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "sound_scenery")]
		[TagStruct("#sc#")]
		public sound_scenery_datum_struct_block sound_scenery = new sound_scenery_datum_struct_block();
	}
	#endregion scenario_sound_scenery_block
	#endregion Sound Scenery

	#region Vehicles
	#region scenario_vehicle_palette_block
	[TagBlockDefinition(40, 40, 48, 0, 4, 256)]
	public class scenario_vehicle_palette_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
		[TagReference("vehi")]
		public TagReference name = new TagReference();

		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding0 = new byte[32];
	}
	#endregion scenario_vehicle_palette_block

	#region scenario_unit_struct_block
	/// <summary>
	/// Per-unit state: a vitality value and a flag word. It is referenced nowhere else in this
	/// code.
	/// </summary>
	[TagBlockDefinition(8, 8, 8, 0, 4, 1)]
	public class scenario_unit_struct_block
	{
		/// <summary>
		/// The flag word is backed by uint, so it has 32 bits, of which three are named; dead and
		/// closed together store 1 | 2 = 3.
		/// </summary>
		[Flags]
		public enum b_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "dead")]
			dead = 1 << 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "closed")]
			closed = 1 << 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "not enterable by player")]
			not_enterable_by_player = 1 << 2,
		}

		/// <summary>
		/// The [0,1] range is passed to the editor markup only as field information; nothing here
		/// clamps the float, so 1.5 is stored as given.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "body vitality", "[0,1]")]
		public float body_vitality;

		[EditorMarkUp(EditorMarkUpFlags.None, "flags")]
		public b_flags flags;
	}
	#endregion scenario_unit_struct_block
	#endregion Vehicles

	#region Weapons
	#region scenario_weapon_datum_struct_block
	[TagBlockDefinition(8, 8, 8, 0, 4, 1)]
	public class scenario_weapon_datum_struct_block
	{
		/// <summary>
		/// Bit 1 is named obsolete but still holds its place, which keeps does_accelerate at bit 2,
		/// value 4.
		/// </summary>
		[Flags]
		public enum b_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "initially at rest (doesn't fall)")]
			initially_at_rest__doesn_t_fall = 1 << 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "obsolete")]
			obsolete = 1 << 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "does accelerate (moves due to explosions)")]
			does_accelerate__moves_due_to_explosions = 1 << 2,
		}

		/// <summary>
		/// Both counts are signed shorts, ranging from -32768 to 32767, and nothing here ties
		/// rounds_loaded to rounds_left.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "rounds left")]
		public short rounds_left;
		[EditorMarkUp(EditorMarkUpFlags.None, "rounds loaded")]
		public short rounds_loaded;
		
		[EditorMarkUp(EditorMarkUpFlags.None, "flags")]
		public b_flags flags;
	}
	#endregion scenario_weapon_datum_struct_block

	#region scenario_weapon_palette_block
	[TagBlockDefinition(40, 40, 48, 0, 4, 256)]
	public class scenario_weapon_palette_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
		[TagReference("weap")]
		public TagReference name = new TagReference();

		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding0 = new byte[32];
	}
	#endregion scenario_weapon_palette_block
	#endregion Weapons

	#region Data Validation
	#region screen_animation_keyframe_reference_block
	[TagBlockDefinition(20, 20, 20, 0, 4, 64)]
	public class screen_animation_keyframe_reference_block
	{
		/// <summary>
		/// Unlike body vitality, alpha carries no range information, so any float value is kept.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "alpha")]
		public float alpha;
		[EditorMarkUp(EditorMarkUpFlags.None, "position")]
		public RealPoint3d position;
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];
	}
	#endregion screen_animation_keyframe_reference_block

	#region shader_gpu_state_struct_block
	/// <summary>
	/// Groups seven nested lists of GPU state, each created empty with the owning block, so a new
	/// shader state has zero entries in every list.
	/// </summary>
	[TagBlockDefinition(56, 56, 84, 0, 4, 1)]
	public class shader_gpu_state_struct_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "render states")]
		public tag_block<render_state_block> render_states = new tag_block<render_state_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "texture stage states")]
		public tag_block<texture_stage_state_block> texture_stage_states = new tag_block<texture_stage_state_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "render state parameters")]
		public tag_block<render_state_parameter_block> render_state_parameters = new tag_block<render_state_parameter_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "texture stage parameters")]
		public tag_block<texture_stage_state_parameter_block> texture_stage_parameters = new tag_block<texture_stage_state_parameter_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "textures")]
		public tag_block<texture_block> textures = new tag_block<texture_block>();

		/// <summary>
		/// Vn and Cn constants share the element type vertex_shader_constant_block and differ only
		/// in their field and label, so code that must tell them apart has to go by the field.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "Vn constants")]
		public tag_block<vertex_shader_constant_block> vn_constants = new tag_block<vertex_shader_constant_block>();
		
		[EditorMarkUp(EditorMarkUpFlags.None, "Cn constants")]
		public tag_block<vertex_shader_constant_block> cn_constants = new tag_block<vertex_shader_constant_block>();
	}
	#endregion shader_gpu_state_struct_block
	#endregion
}
