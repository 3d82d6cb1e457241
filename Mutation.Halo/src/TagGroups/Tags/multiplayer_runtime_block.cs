/*
 * Declares the field layout of a multiplayer runtime tag block and of two small child blocks that
 * it lists. The fields are plain public members with attributes for the tag system, and the
 * classes hold data only, with no methods. The main class has grenade counts, then a run of inner
 * radius, outer radius and weight floats for each spawn category. After those come references to
 * items, shaders and other tags, then child lists for weapons, vehicles, sounds and per-mode
 * events, then a long tail of padding and Explanation entries. Every reference, list, struct and
 * byte array is created in its field initializer, so a new instance has no null members.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// The six numeric arguments describe this block to the tag system. The two child classes at
	/// the bottom share one set of values with each other, but not with this class.
	/// </summary>
	[TagBlockDefinition(1384, 1384, 1640, 1, 4, 1)]
	public class multiplayer_runtime_block
	{
		/// <summary>
		/// The two grenade counts are the only int fields in the block; every later scalar is a
		/// float.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "default frag grenade count")]
		public int default_frag_grenade_count;

		[EditorMarkUp(EditorMarkUpFlags.None, "default plasma grenade count")]
		public int default_plasma_grenade_count;

		/// <summary>
		/// The upper and lower heights stand alone. From enemy onward, each category repeats a
		/// fixed triplet of inner radius, outer radius and weight, in that order.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "dynamic zone upper height")]
		public float dynamic_zone_upper_height;

		[EditorMarkUp(EditorMarkUpFlags.None, "dynamic zone lower height")]
		public float dynamic_zone_lower_height;

		/// <summary>
		/// Twelve categories follow this triplet pattern, ending with controlled territory. The
		/// Explanation headings further down name the same twelve groups in the same order, after
		/// one heading for dynamic spawn zones.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "enemy inner radius")]
		public float enemy_inner_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "enemy outer radius")]
		public float enemy_outer_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "enemy weight")]
		public float enemy_weight;

		[EditorMarkUp(EditorMarkUpFlags.None, "friend inner radius")]
		public float friend_inner_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "friend outer radius")]
		public float friend_outer_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "friend weight")]
		public float friend_weight;

		/// <summary>
		/// The naming is not uniform: these fields say enemy vehicle, the next triplet says
		/// friendly vehicle, and the earlier non-vehicle triplet says friend. Match these exact
		/// names when searching for or mapping fields.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "enemy vehicle inner radius")]
		public float enemy_vehicle_inner_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "enemy vehicle outer radius")]
		public float enemy_vehicle_outer_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "enemy vehicle weight")]
		public float enemy_vehicle_weight;

		[EditorMarkUp(EditorMarkUpFlags.None, "friendly vehicle inner radius")]
		public float friendly_vehicle_inner_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "friendly vehicle outer radius")]
		public float friendly_vehicle_outer_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "friendly vehicle weight")]
		public float friendly_vehicle_weight;

		[EditorMarkUp(EditorMarkUpFlags.None, "empty vehicle inner radius")]
		public float empty_vehicle_inner_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "empty vehicle outer radius")]
		public float empty_vehicle_outer_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "empty vehicle weight")]
		public float empty_vehicle_weight;

		/// <summary>
		/// Oddball and hill each have an inclusion triplet and a separate exclusion triplet, so a
		/// change to one does not carry over to the other.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "oddball inclusion inner radius")]
		public float oddball_inclusion_inner_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "oddball inclusion outer radius")]
		public float oddball_inclusion_outer_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "oddball inclusion weight")]
		public float oddball_inclusion_weight;

		[EditorMarkUp(EditorMarkUpFlags.None, "oddball exclusion inner radius")]
		public float oddball_exclusion_inner_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "oddball exclusion outer radius")]
		public float oddball_exclusion_outer_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "oddball exclusion weight")]
		public float oddball_exclusion_weight;

		[EditorMarkUp(EditorMarkUpFlags.None, "hill inclusion inner radius")]
		public float hill_inclusion_inner_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "hill inclusion outer radius")]
		public float hill_inclusion_outer_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "hill inclusion weight")]
		public float hill_inclusion_weight;

		[EditorMarkUp(EditorMarkUpFlags.None, "hill exclusion inner radius")]
		public float hill_exclusion_inner_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "hill exclusion outer radius")]
		public float hill_exclusion_outer_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "hill exclusion weight")]
		public float hill_exclusion_weight;

		[EditorMarkUp(EditorMarkUpFlags.None, "last race flag inner radius")]
		public float last_race_flag_inner_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "last race flag outer radius")]
		public float last_race_flag_outer_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "last race flag weight")]
		public float last_race_flag_weight;

		[EditorMarkUp(EditorMarkUpFlags.None, "dead ally inner radius")]
		public float dead_ally_inner_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "dead ally outer radius")]
		public float dead_ally_outer_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "dead ally weight")]
		public float dead_ally_weight;

		[EditorMarkUp(EditorMarkUpFlags.None, "controlled territory inner radius")]
		public float controlled_territory_inner_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "controlled territory outer radius")]
		public float controlled_territory_outer_radius;

		[EditorMarkUp(EditorMarkUpFlags.None, "controlled territory weight")]
		public float controlled_territory_weight;

		/// <summary>
		/// From here to da bomb, each reference has a group string in its TagReference attribute
		/// next to its editor label. Flag, ball, head, juggernaut powerup and da bomb all use
		/// "item".
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "flag")]
		[TagReference("item")]
		public TagReference flag = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "ball")]
		[TagReference("item")]
		public TagReference ball = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "unit")]
		[TagReference("unit")]
		public TagReference unit = new TagReference();

		/// <summary>
		/// Both shader references here use the same group string as the two scoreboard emblem
		/// shaders near the end of the class.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "flag shader")]
		[TagReference("shad")]
		public TagReference flag_shader = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "hill shader")]
		[TagReference("shad")]
		public TagReference hill_shader = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "head")]
		[TagReference("item")]
		public TagReference head = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "juggernaut powerup")]
		[TagReference("item")]
		public TagReference juggernaut_powerup = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "da bomb")]
		[TagReference("item")]
		public TagReference da_bomb = new TagReference();

		/// <summary>
		/// Five unlabeled references follow, each with the same "****" group string and no
		/// EditorMarkUp, so the editor gets no label for them. They still take field positions
		/// between da bomb and weapons.
		/// </summary>
		[TagReference("****")]
		public TagReference _noNameField0 = new TagReference();

		[TagReference("****")]
		public TagReference _noNameField1 = new TagReference();

		[TagReference("****")]
		public TagReference _noNameField2 = new TagReference();

		[TagReference("****")]
		public TagReference _noNameField3 = new TagReference();

		[TagReference("****")]
		public TagReference _noNameField4 = new TagReference();

		/// <summary>
		/// Weapons and vehicles are lists of the small block classes defined at the bottom of this
		/// document, and each entry holds a single reference.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "weapons")]
		public tag_block<weapons_block> weapons = new tag_block<weapons_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "vehicles")]
		public tag_block<vehicles_block> vehicles = new tag_block<vehicles_block>();

		/// <summary>
		/// Unlike the lists around it, arr is a single embedded struct instance marked with
		/// TagStruct rather than a tag_block.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "arr")]
		[TagStruct("gapu")]
		public grenade_and_powerup_struct_block arr = new grenade_and_powerup_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "in game text")]
		[TagReference("unic")]
		public TagReference in_game_text = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "sounds")]
		public tag_block<sounds_block> sounds = new tag_block<sounds_block>();

		/// <summary>
		/// The event lists run per game mode. Unlabeled g_null_block lists sit after oddball events
		/// and after king events, and four more sit after invasion events, so the labeled lists are
		/// not contiguous.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "general events")]
		public tag_block<game_engine_general_event_block> general_events = new tag_block<game_engine_general_event_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "flavor events")]
		public tag_block<game_engine_flavor_event_block> flavor_events = new tag_block<game_engine_flavor_event_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "slayer events")]
		public tag_block<game_engine_slayer_event_block> slayer_events = new tag_block<game_engine_slayer_event_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "ctf events")]
		public tag_block<game_engine_ctf_event_block> ctf_events = new tag_block<game_engine_ctf_event_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "oddball events")]
		public tag_block<game_engine_oddball_event_block> oddball_events = new tag_block<game_engine_oddball_event_block>();

		public tag_block<g_null_block> _noNameField5 = new tag_block<g_null_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "king events")]
		public tag_block<game_engine_king_event_block> king_events = new tag_block<game_engine_king_event_block>();

		public tag_block<g_null_block> _noNameField6 = new tag_block<g_null_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "juggernaut events")]
		public tag_block<game_engine_juggernaut_event_block> juggernaut_events = new tag_block<game_engine_juggernaut_event_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "territories events")]
		public tag_block<game_engine_territories_event_block> territories_events = new tag_block<game_engine_territories_event_block>();

		/// <summary>
		/// The label says invasion while the element type is game_engine_assault_event_block; both
		/// names refer to this one field.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "invasion events")]
		public tag_block<game_engine_assault_event_block> invasion_events = new tag_block<game_engine_assault_event_block>();

		public tag_block<g_null_block> _noNameField7 = new tag_block<g_null_block>();
		public tag_block<g_null_block> _noNameField8 = new tag_block<g_null_block>();
		public tag_block<g_null_block> _noNameField9 = new tag_block<g_null_block>();
		public tag_block<g_null_block> _noNameField10 = new tag_block<g_null_block>();

		/// <summary>
		/// Two default item collection references close the reference section before the padding
		/// run starts.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "default item collection 1")]
		[TagReference("itmc")]
		public TagReference default_item_collection_1 = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "default item collection 2")]
		[TagReference("itmc")]
		public TagReference default_item_collection_2 = new TagReference();

		/// <summary>
		/// Each padding entry pairs a Padding attribute with an array of the same byte count, here
		/// 40. Keep the two equal when editing, because the attribute states the size and the
		/// initializer allocates the array separately.
		/// </summary>
		[Padding(PaddingType.Padding, 40)]
		public byte[] _padding0 = new byte[40];
		/// <summary>
		/// Each Explanation is built from a heading string and a body string and has no label
		/// attribute. The headings follow the order of the float groups declared above.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("dynamic spawn zones", "todo");

		[Padding(PaddingType.Padding, 40)]
		public byte[] _padding1 = new byte[40];
		public Explanation _explanationField1 = new Explanation("enemy", "todo");

		/// <summary>
		/// From here on, each group heading is preceded by 16 bytes of padding, after the two
		/// 40-byte entries before dynamic spawn zones and enemy.
		/// </summary>
		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding2 = new byte[16];
		public Explanation _explanationField2 = new Explanation("friend", "todo");

		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding3 = new byte[16];
		public Explanation _explanationField3 = new Explanation("enemy vehicle", "todo");

		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding4 = new byte[16];
		public Explanation _explanationField4 = new Explanation("friendly vehicle", "todo");

		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding5 = new byte[16];
		public Explanation _explanationField5 = new Explanation("empty vehicle", "todo");

		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding6 = new byte[16];
		public Explanation _explanationField6 = new Explanation("oddball inclusion", "todo");

		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding7 = new byte[16];
		public Explanation _explanationField7 = new Explanation("oddball exclusion", "todo");

		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding8 = new byte[16];
		public Explanation _explanationField8 = new Explanation("hill inclusion", "todo");

		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding9 = new byte[16];
		public Explanation _explanationField9 = new Explanation("hill exclusion", "todo");

		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding10 = new byte[16];
		public Explanation _explanationField10 = new Explanation("last race flag", "todo");

		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding11 = new byte[16];
		public Explanation _explanationField11 = new Explanation("dead ally", "todo");

		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding12 = new byte[16];
		public Explanation _explanationField12 = new Explanation("controlled territory", "todo");

		/// <summary>
		/// Three padding entries in a row close the explanation run: 16, then 560, then 48 bytes,
		/// for 624 bytes in total before multiplayer constants.
		/// </summary>
		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding13 = new byte[16];

		[Padding(PaddingType.Padding, 560)]
		public byte[] _padding14 = new byte[560];

		[Padding(PaddingType.Padding, 48)]
		public byte[] _padding15 = new byte[48];

		/// <summary>
		/// Multiplayer constants and state responses are the last two lists; every field after them
		/// is a reference.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "multiplayer constants")]
		public tag_block<multiplayer_constants_block> multiplayer_constants = new tag_block<multiplayer_constants_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "state responses")]
		public tag_block<game_engine_status_response_block> state_responses = new tag_block<game_engine_status_response_block>();

		/// <summary>
		/// The scoreboard references come in an emblem pair and a dead emblem pair, each a shader
		/// plus a bitmap. Both pairs use the same two group strings.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "scoreboard hud definition")]
		[TagReference("nhdt")]
		public TagReference scoreboard_hud_definition = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "scoreboard emblem shader")]
		[TagReference("shad")]
		public TagReference scoreboard_emblem_shader = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "scoreboard emblem bitmap")]
		[TagReference("bitm")]
		public TagReference scoreboard_emblem_bitmap = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "scoreboard dead emblem shader")]
		[TagReference("shad")]
		public TagReference scoreboard_dead_emblem_shader = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "scoreboard dead emblem bitmap")]
		[TagReference("bitm")]
		public TagReference scoreboard_dead_emblem_bitmap = new TagReference();
	}

	/// <summary>
	/// Holds one weapon reference. Its EditorMarkUp uses BlockName instead of None, unlike every
	/// field in the main class.
	/// </summary>
	[TagBlockDefinition(8, 8, 16, 0, 4, 20)]
	public class weapons_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "weapon")]
		[TagReference("item")]
		public TagReference weapon = new TagReference();
	}
	/// <summary>
	/// Has the same shape and definition arguments as weapons_block. It differs only in the field
	/// name, the label and the group string of its single reference.
	/// </summary>
	[TagBlockDefinition(8, 8, 16, 0, 4, 20)]
	public class vehicles_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "vehicle")]
		[TagReference("vehi")]
		public TagReference vehicle = new TagReference();
	}
}
