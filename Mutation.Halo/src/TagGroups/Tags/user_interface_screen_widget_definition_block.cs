/*
 * Describes the stored fields of a screen widget definition tag as a plain class derived from
 * TagInstance, with no methods of its own, so all of its state is public fields on one instance.
 * Nested enums give names to the raw uint and short values kept in the flags, screen ID, button
 * key type and shape group fields. EditorMarkUp attributes attach a display label to each field
 * and enum member. Explanation fields sit between the data fields, each holding a heading and body
 * text for the fields that follow. Reference, block and padding fields are created in their
 * initializers, so a new instance starts with objects rather than null in them, and the last three
 * members carry an EngineVersion attribute that no earlier member has.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Tags;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Both class attributes open with the same four arguments, 104, 236, 140 and 0.
    /// TagGroupDefinition then adds the group tag string, an empty string and the long group name,
    /// and TagBlockDefinition adds 4 and 1. Nothing in this class reads these arguments, so they
    /// only matter to code that inspects the attributes on the type.
    /// </summary>
    [TagGroupDefinition(104, 236, 140, 0, "wgit", "", "user_interface_screen_widget_definition")]
    [TagBlockDefinition(104, 236, 140, 0, 4, 1)]
    public class user_interface_screen_widget_definition_block : TagInstance
    {
        /// <summary>
        /// Bit flags over a uint, so any mix of the six named bits can be stored in one word. A
        /// value of 0 means no flag is set, and that is also what the flags field holds until it is
        /// assigned. Example: a half-screen dialog with no header text stores 8 | 4 = 12. Bits 6
        /// through 31 have no name here, but a uint can hold them, so a value such as 64 is
        /// representable and simply matches no named flag.
        /// </summary>
        [Flags]
        public enum b_flags : uint
        {
            /// <summary>
            /// The three size-related bits, _1_4_screen_dialog, _1_2_screen_dialog and
            /// large_dialog, are separate powers of two at bits 0, 3 and 4, not one multi-valued
            /// field, so the type itself does not stop more than one of them from being set.
            /// Testing one takes a mask, for example (flags &amp; b_flags._1_2_screen_dialog) != 0.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "1/4 screen dialog", "", "", "")] _1_4_screen_dialog = 1u, // 1 << 0
            /// <summary>
            /// Existing members must keep their numbers, because a stored flags word is read bit by
            /// bit against these constants. Moving no_header_text from 4 to 8, for example, would
            /// make old data that has 4 set read as a half-screen dialog instead. A new flag can
            /// take the next free bit, 64, without disturbing any stored value.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "multiple panes are for list flavor items", "", "", "")] multiple_panes_are_for_list_flavor_items = 2u, // 1 << 1
            [EditorMarkUp(EditorMarkUpFlags.None, "no header text", "", "", "")] no_header_text = 4u, // 1 << 2
            /// <summary>
            /// The leading underscore is needed because a C# identifier cannot begin with a digit.
            /// The same applies to _1_4_screen_dialog above and to the shape group members further
            /// down.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "1/2 screen dialog", "", "", "")] _1_2_screen_dialog = 8u, // 1 << 3
            [EditorMarkUp(EditorMarkUpFlags.None, "large dialog", "", "", "")] large_dialog = 16u, // 1 << 4
            /// <summary>
            /// This is the highest named bit. The mask of all named flags is 1 + 2 + 4 + 8 + 16 +
            /// 32 = 63, so (uint)flags &amp; ~63u is nonzero exactly when an unnamed bit is set.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "disable overlay effect", "", "", "")] disable_overlay_effect = 32u, // 1 << 5
        }


        /// <summary>
        /// Stored as a short, with named values 0 through 22 and no gaps. The Button Key
        /// explanation further down says the label is only a guide and that the string used comes
        /// from the Nth position in a string list. That makes the number, not the label or the
        /// member name, what takes effect, so reordering or renumbering members would point
        /// existing data at different strings.
        /// </summary>
        public enum e_button_key_type : short
        {
            /// <summary>
            /// none is 0, the default for any enum, so a button_key_type field that is never
            /// assigned reads as none.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "NONE", "", "", "")] none = 0,
            /// <summary>
            /// Members 1 to 3 each name a full A and B layout as one value. They are plain numbers,
            /// not bit combinations, because this enum has no Flags attribute.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "A=SELECT B=BACK", "", "", "")] a_select_b_back = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "A=SELECT B=CANCEL", "", "", "")] a_select_b_cancel = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "A=ENTER B=CANCEL", "", "", "")] a_enter_b_cancel = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "Y=XBOX LIVE PLAYERS", "", "", "")] y_xbox_live_players = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "X=FRIENDS OPTIONS", "", "", "")] x_friends_options = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "X=CLAN OPTIONS", "", "", "")] x_clan_options = 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "X=RECENT PLAYERS OPTIONS", "", "", "")] x_recent_players_options = 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "X=OPTIONS", "", "", "")] x_options = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "A=SELECT", "", "", "")] a_select = 9,
            /// <summary>
            /// From here on, some members combine several button labels into one value, but each
            /// combination is its own number rather than a sum. For example,
            /// x_settings_a_select_b_back is 10, which bears no arithmetic relation to x_options at
            /// 8 or a_select at 9.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "X=SETTINGS A=SELECT B=BACK", "", "", "")] x_settings_a_select_b_back = 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "X=DELETE A=SELECT B=DONE", "", "", "")] x_delete_a_select_b_done = 11,
            [EditorMarkUp(EditorMarkUpFlags.None, "A=ACCEPT", "", "", "")] a_accept = 12,
            [EditorMarkUp(EditorMarkUpFlags.None, "B=CANCEL", "", "", "")] b_cancel = 13,
            /// <summary>
            /// The Y-prefixed layouts at 14 to 20 are separate numbers rather than values derived
            /// from their base members. For example, a_select_b_back is 1 while its Y-prefixed form
            /// here is 14, so mapping between the two needs an explicit table, not an offset.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "Y=XBOX_LIVE_PLAYERS A=SELECT B=BACK", "", "", "")] y_xbox_live_players_a_select_b_back = 14,
            [EditorMarkUp(EditorMarkUpFlags.None, "Y=XBOX_LIVE_PLAYERS A=SELECT B=CANCEL", "", "", "")] y_xbox_live_players_a_select_b_cancel = 15,
            [EditorMarkUp(EditorMarkUpFlags.None, "Y=XBOX_LIVE_PLAYERS A=ENTER B=CANCEL", "", "", "")] y_xbox_live_players_a_enter_b_cancel = 16,
            [EditorMarkUp(EditorMarkUpFlags.None, "Y=XBOX_LIVE_PLAYERS A=SELECT", "", "", "")] y_xbox_live_players_a_select = 17,
            [EditorMarkUp(EditorMarkUpFlags.None, "Y=XBOX_LIVE_PLAYERS A=SELECT B=DONE", "", "", "")] y_xbox_live_players_a_select_b_done = 18,
            [EditorMarkUp(EditorMarkUpFlags.None, "Y=XBOX_LIVE_PLAYERS A=ACCEPT", "", "", "")] y_xbox_live_players_a_accept = 19,
            [EditorMarkUp(EditorMarkUpFlags.None, "Y=XBOX_LIVE_PLAYERS B=CANCEL", "", "", "")] y_xbox_live_players_b_cancel = 20,
            [EditorMarkUp(EditorMarkUpFlags.None, "X=DELETE A=SELECT B=BACK", "", "", "")] x_delete_a_select_b_back = 21,
            /// <summary>
            /// a_ok at 22 is the highest named value. A short holds up to 32767, so values of 23
            /// and above can be stored but have no name, and Enum.ToString prints them as plain
            /// numbers.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "A=OK", "", "", "")] a_ok = 22,
        }


        /// <summary>
        /// Stored as a short with 256 named values, 0 through 255, with no gaps, so each member's
        /// number equals its position in the list. For example, main_menu is the seventh member and
        /// stores 6. Inserting a member anywhere but the end would shift every later number and
        /// change which screen existing data names. A new instance's screen_id is 0, which is the
        /// member test.
        /// </summary>
        public enum e_screen_id : short
        {
            /// <summary>
            /// The five test members share the same label text, including its trailing space, and
            /// differ only in their fourth EditorMarkUp argument, 1 through 5. Only the member
            /// names, test through test4, and their numbers tell them apart in code.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "Test ", "", "1", "")] test = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "Test ", "", "2", "")] test1 = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "Test ", "", "3", "")] test2 = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "Test ", "", "4", "")] test3 = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "Test ", "", "5", "")] test4 = 4,
            /// <summary>
            /// This is the first value that is not a test member. Values 0 to 4 stay taken by the
            /// five test entries, so the remaining screens are numbered from 5.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "Game Shell Background", "", "", "")] game_shell_background = 5,
            /// <summary>
            /// The eight per-mode edit menus take 61 to 68 in a fixed mode order: slayer, KOTH,
            /// race, oddball, juggernaut, headhunter, CTF, assault. The same order is repeated by
            /// the per-setting runs from 69 to 139 and by the quick option screens from 169 to 176.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "Main Menu", "", "", "")] main_menu = 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "Error Dialog OK Cancel", "", "", "")] error_dialog_ok_cancel = 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "Error Dialog OK", "", "", "")] error_dialog_ok = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "Press Start Intro", "", "", "")] press_start_intro = 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "Player Profile Select", "", "", "")] player_profile_select = 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "SP Level Select", "", "", "")] sp_level_select = 11,
            [EditorMarkUp(EditorMarkUpFlags.None, "SP Difficulty Select", "", "", "")] sp_difficulty_select = 12,
            [EditorMarkUp(EditorMarkUpFlags.None, "Network Squad Browser", "", "", "")] network_squad_browser = 13,
            /// <summary>
            /// From 69 to 139 the members come in contiguous runs, one per mode. The slayer editors
            /// run 69 to 79, KOTH 80 to 85, race 86 to 94, oddball 95 to 102, juggernaut 103 to
            /// 113, headhunter 114 to 121, CTF 122 to 130 and assault 131 to 139. For these modes,
            /// membership in a run can be checked with two comparisons on the number.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "MP Pregame Lobby", "", "", "")] mp_pregame_lobby = 14,
            [EditorMarkUp(EditorMarkUpFlags.None, "Custom Game Menu", "", "", "")] custom_game_menu = 15,
            [EditorMarkUp(EditorMarkUpFlags.None, "Postgame Stats", "", "", "")] postgame_stats = 16,
            [EditorMarkUp(EditorMarkUpFlags.None, "MP Map Select", "", "", "")] mp_map_select = 17,
            [EditorMarkUp(EditorMarkUpFlags.None, "SP Pause Game", "", "", "")] sp_pause_game = 18,
            [EditorMarkUp(EditorMarkUpFlags.None, "Settings", "", "", "")] settings = 19,
            [EditorMarkUp(EditorMarkUpFlags.None, "Gamertag Select", "", "", "")] gamertag_select = 20,
            [EditorMarkUp(EditorMarkUpFlags.None, "Gamertag Passcode Entry", "", "", "")] gamertag_passcode_entry = 21,
            [EditorMarkUp(EditorMarkUpFlags.None, "Multiplayer Protocol", "", "", "")] multiplayer_protocol = 22,
            [EditorMarkUp(EditorMarkUpFlags.None, "Squad Settings", "", "", "")] squad_settings = 23,
            [EditorMarkUp(EditorMarkUpFlags.None, "Squad Game Settings", "", "", "")] squad_game_settings = 24,
            [EditorMarkUp(EditorMarkUpFlags.None, "Squad Privacy Settings", "", "", "")] squad_privacy_settings = 25,
            [EditorMarkUp(EditorMarkUpFlags.None, "Y Menu-Gameshell", "", "", "")] y_menu_gameshell = 26,
            [EditorMarkUp(EditorMarkUpFlags.None, "Y Menu-Gameshell Collapsed", "", "", "")] y_menu_gameshell_collapsed = 27,
            [EditorMarkUp(EditorMarkUpFlags.None, "Y Menu-InGame", "", "", "")] y_menu_ingame = 28,
            [EditorMarkUp(EditorMarkUpFlags.None, "Y Menu-InGame Collapsed", "", "", "")] y_menu_ingame_collapsed = 29,
            [EditorMarkUp(EditorMarkUpFlags.None, "4way join screen", "", "", "")] _4way_join_screen = 30,
            [EditorMarkUp(EditorMarkUpFlags.None, "Y Menu-Player Selected Options", "", "", "")] y_menu_player_selected_options = 31,
            [EditorMarkUp(EditorMarkUpFlags.None, "Player Selected Options", "", "", "")] player_selected_options = 32,
            [EditorMarkUp(EditorMarkUpFlags.None, "Confirmation Dialog", "", "", "")] confirmation_dialog = 33,
            [EditorMarkUp(EditorMarkUpFlags.None, "Live Feedback Menu Dialog", "", "", "")] live_feedback_menu_dialog = 34,
            [EditorMarkUp(EditorMarkUpFlags.None, "Live Message Type Dialog", "", "", "")] live_message_type_dialog = 35,
            [EditorMarkUp(EditorMarkUpFlags.None, "Voice Msg Dialog", "", "", "")] voice_msg_dialog = 36,
            [EditorMarkUp(EditorMarkUpFlags.None, "Stereo Faceplate", "", "", "")] stereo_faceplate = 37,
            [EditorMarkUp(EditorMarkUpFlags.None, "Player Profile Edit Menu", "", "", "")] player_profile_edit_menu = 38,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Controller Settings", "", "", "")] pp_controller_settings = 39,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Button Settings", "", "", "")] pp_button_settings = 40,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Thumbstick Settings", "", "", "")] pp_thumbstick_settings = 41,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Look Sensitivity Settings", "", "", "")] pp_look_sensitivity_settings = 42,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Invert Look Settings", "", "", "")] pp_invert_look_settings = 43,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Autolevel Settings", "", "", "")] pp_autolevel_settings = 44,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Handicap Settings", "", "", "")] pp_handicap_settings = 45,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP High Score Rec Settings", "", "", "")] pp_high_score_rec_settings = 46,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Multiplayer Settings Menu", "", "", "")] pp_multiplayer_settings_menu = 47,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Profile Delete Confirmation Dlg", "", "", "")] pp_profile_delete_confirmation_dlg = 48,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Choose Foreground Emblem", "", "", "")] pp_choose_foreground_emblem = 49,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Choose Primary Color", "", "", "")] pp_choose_primary_color = 50,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Choose Secondary Color", "", "", "")] pp_choose_secondary_color = 51,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Choose Model", "", "", "")] pp_choose_model = 52,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Voice Settings Menu", "", "", "")] pp_voice_settings_menu = 53,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Choose Voice Mask", "", "", "")] pp_choose_voice_mask = 54,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Voice thru TV", "", "", "")] pp_voice_thru_tv = 55,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Edit Rotation List", "", "", "")] pp_edit_rotation_list = 56,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP XBL Status Menu", "", "", "")] pp_xbl_status_menu = 57,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Appear Offline", "", "", "")] pp_appear_offline = 58,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Auto-Offline", "", "", "")] pp_auto_offline = 59,
            [EditorMarkUp(EditorMarkUpFlags.None, "Game Engine Category Listing", "", "", "")] game_engine_category_listing = 60,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Slayer Menu", "", "", "")] edit_slayer_menu = 61,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit KOTH Menu", "", "", "")] edit_koth_menu = 62,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Race Menu", "", "", "")] edit_race_menu = 63,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Oddball Menu", "", "", "")] edit_oddball_menu = 64,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Juggernaut Menu", "", "", "")] edit_juggernaut_menu = 65,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Headhunter Menu", "", "", "")] edit_headhunter_menu = 66,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit CTF Menu", "", "", "")] edit_ctf_menu = 67,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Assault Menu", "", "", "")] edit_assault_menu = 68,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Slayer Score to Win", "", "", "")] edit_slayer_score_to_win = 69,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Slayer Time Limit", "", "", "")] edit_slayer_time_limit = 70,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Slayer Teams", "", "", "")] edit_slayer_teams = 71,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Slayer Score 4 Killing", "", "", "")] edit_slayer_score_4_killing = 72,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Slayer Kill in Order", "", "", "")] edit_slayer_kill_in_order = 73,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Slayer Death Pt Loss", "", "", "")] edit_slayer_death_pt_loss = 74,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Slayer Suicide Pt Loss", "", "", "")] edit_slayer_suicide_pt_loss = 75,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Slayer Dmg After Kill", "", "", "")] edit_slayer_dmg_after_kill = 76,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Slayer Dmg After Death", "", "", "")] edit_slayer_dmg_after_death = 77,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Slayer Speed After Kill", "", "", "")] edit_slayer_speed_after_kill = 78,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Slayer Speed After Death", "", "", "")] edit_slayer_speed_after_death = 79,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit KOTH Score to Win", "", "", "")] edit_koth_score_to_win = 80,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit KOTH Time Limit", "", "", "")] edit_koth_time_limit = 81,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit KOTH Teams", "", "", "")] edit_koth_teams = 82,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit KOTH Moving Hills", "", "", "")] edit_koth_moving_hills = 83,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit KOTH Uncontesed Control", "", "", "")] edit_koth_uncontesed_control = 84,
            /// <summary>
            /// The player, item and indicator editors take 140 to 147, 148 to 158 and 159 to 163.
            /// The three option screens that group them come afterwards, at 164 to 166, not before
            /// their runs.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit KOTH Xtra Dmg", "", "", "")] edit_koth_xtra_dmg = 85,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Race Laps to Win", "", "", "")] edit_race_laps_to_win = 86,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Race Time Limit", "", "", "")] edit_race_time_limit = 87,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Race Teams", "", "", "")] edit_race_teams = 88,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Race Team Scoring", "", "", "")] edit_race_team_scoring = 89,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Race Type", "", "", "")] edit_race_type = 90,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Race Flag Order", "", "", "")] edit_race_flag_order = 91,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Race Game End Condition", "", "", "")] edit_race_game_end_condition = 92,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Race Dmg with Laps", "", "", "")] edit_race_dmg_with_laps = 93,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Race Speed with Laps", "", "", "")] edit_race_speed_with_laps = 94,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Oddball Time to Win", "", "", "")] edit_oddball_time_to_win = 95,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Oddball Time Limit", "", "", "")] edit_oddball_time_limit = 96,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Oddball Teams", "", "", "")] edit_oddball_teams = 97,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Oddball Ball Spawn Count", "", "", "")] edit_oddball_ball_spawn_count = 98,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Oddball Ball Waypoints", "", "", "")] edit_oddball_ball_waypoints = 99,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Oddball Damage with Ball", "", "", "")] edit_oddball_damage_with_ball = 100,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Oddball Speed with Ball", "", "", "")] edit_oddball_speed_with_ball = 101,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Oddball Invisibility with Ball", "", "", "")] edit_oddball_invisibility_with_ball = 102,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Jug Score to Win", "", "", "")] edit_jug_score_to_win = 103,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Jug Time Limit", "", "", "")] edit_jug_time_limit = 104,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Jug Pts for Killing Jugger", "", "", "")] edit_jug_pts_for_killing_jugger = 105,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Jug Count", "", "", "")] edit_jug_count = 106,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Jug Species", "", "", "")] edit_jug_species = 107,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Jug Starting Equip", "", "", "")] edit_jug_starting_equip = 108,
            /// <summary>
            /// edit_player_options, edit_item_options and edit_indicator_options at 164 to 166 sit
            /// after all of their individual editors. A range check on any of the three runs above
            /// therefore excludes these group screens.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Jug Damage", "", "", "")] edit_jug_damage = 109,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Jug Health", "", "", "")] edit_jug_health = 110,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Jug Speed", "", "", "")] edit_jug_speed = 111,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Jug Regeneration", "", "", "")] edit_jug_regeneration = 112,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Jug Waypoints", "", "", "")] edit_jug_waypoints = 113,
            /// <summary>
            /// The quick option screens take 169 to 176 in the same mode order as the edit menus at
            /// 61 to 68. For those eight modes, the quick options value is the edit menu value plus
            /// 108, for example edit_slayer_menu at 61 and slayer_quick_options at 169, or
            /// edit_assault_menu at 68 and assault_quick_options at 176.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit HH Score to Win", "", "", "")] edit_hh_score_to_win = 114,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit HH Time Limit", "", "", "")] edit_hh_time_limit = 115,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit HH Teams", "", "", "")] edit_hh_teams = 116,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit HH Death Pt Loss", "", "", "")] edit_hh_death_pt_loss = 117,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit HH Suicide Pt Loss", "", "", "")] edit_hh_suicide_pt_loss = 118,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit HH Speed with Token", "", "", "")] edit_hh_speed_with_token = 119,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit HH Dropped Token Lifetime", "", "", "")] edit_hh_dropped_token_lifetime = 120,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit HH Score Multiplier", "", "", "")] edit_hh_score_multiplier = 121,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit CTF Score to Win", "", "", "")] edit_ctf_score_to_win = 122,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit CTF Time Limit", "", "", "")] edit_ctf_time_limit = 123,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit CTF Tie Resolution", "", "", "")] edit_ctf_tie_resolution = 124,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit CTF Single Flag", "", "", "")] edit_ctf_single_flag = 125,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit CTF Role Swapping", "", "", "")] edit_ctf_role_swapping = 126,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit CTF Flag at Home to Score", "", "", "")] edit_ctf_flag_at_home_to_score = 127,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit CTF Flag Must Reset", "", "", "")] edit_ctf_flag_must_reset = 128,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit CTF Dmg with Flag", "", "", "")] edit_ctf_dmg_with_flag = 129,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit CTF Speed with Flag", "", "", "")] edit_ctf_speed_with_flag = 130,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Assault Score to Win", "", "", "")] edit_assault_score_to_win = 131,
            /// <summary>
            /// The terries menu at 187, its editors at 188 to 190 and its quick options at 191
            /// stand apart from the other modes. Here the menu and its quick options are only four
            /// apart, so the plus 108 relation between the other eight modes does not hold for this
            /// one.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Assault Time Limit", "", "", "")] edit_assault_time_limit = 132,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Assault Tie Resolution", "", "", "")] edit_assault_tie_resolution = 133,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Assault Single Flag", "", "", "")] edit_assault_single_flag = 134,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Assault Role Swapping", "", "", "")] edit_assault_role_swapping = 135,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Assault Enemy Flag at Home to Score", "", "", "")] edit_assault_enemy_flag_at_home_to_score = 136,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Assault Flag Must Reset", "", "", "")] edit_assault_flag_must_reset = 137,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Assault Dmg with Flag", "", "", "")] edit_assault_dmg_with_flag = 138,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Assault Speed with Flag", "", "", "")] edit_assault_speed_with_flag = 139,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Player Number of Lives", "", "", "")] edit_player_number_of_lives = 140,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Player Max Health", "", "", "")] edit_player_max_health = 141,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Player Shields", "", "", "")] edit_player_shields = 142,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Player Respawn Time", "", "", "")] edit_player_respawn_time = 143,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Player Count", "", "", "")] edit_player_count = 144,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Player Invisibility", "", "", "")] edit_player_invisibility = 145,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Player Suicide Penalty", "", "", "")] edit_player_suicide_penalty = 146,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Player Friendly Fire", "", "", "")] edit_player_friendly_fire = 147,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Item Respawn Grenades", "", "", "")] edit_item_respawn_grenades = 148,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Item Powerups", "", "", "")] edit_item_powerups = 149,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Item Weapon Set", "", "", "")] edit_item_weapon_set = 150,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Item Starting Equipment", "", "", "")] edit_item_starting_equipment = 151,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Item Warthogs", "", "", "")] edit_item_warthogs = 152,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Item Ghosts", "", "", "")] edit_item_ghosts = 153,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Item Scorpions", "", "", "")] edit_item_scorpions = 154,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Item Banshees", "", "", "")] edit_item_banshees = 155,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Item Mongeese", "", "", "")] edit_item_mongeese = 156,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Item Shadows", "", "", "")] edit_item_shadows = 157,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Item Wraiths", "", "", "")] edit_item_wraiths = 158,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Indicator Objectives", "", "", "")] edit_indicator_objectives = 159,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Indicator Players on Motion Sensor", "", "", "")] edit_indicator_players_on_motion_sensor = 160,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Indicator Invisible Players on Motion Sensor", "", "", "")] edit_indicator_invisible_players_on_motion_sensor = 161,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Indicator Friends", "", "", "")] edit_indicator_friends = 162,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Indicator Enemies", "", "", "")] edit_indicator_enemies = 163,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Player Options", "", "", "")] edit_player_options = 164,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Item Options", "", "", "")] edit_item_options = 165,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Indicator Options", "", "", "")] edit_indicator_options = 166,
            [EditorMarkUp(EditorMarkUpFlags.None, "Virtual Keyboard", "", "", "")] virtual_keyboard = 167,
            /// <summary>
            /// custom_game_menu1 at 168 has the same label, Custom Game Menu, as custom_game_menu
            /// at 15. An editor that shows labels alone cannot tell the two apart, so only the
            /// member name and the number distinguish them.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "Custom Game Menu", "", "", "")] custom_game_menu1 = 168,
            [EditorMarkUp(EditorMarkUpFlags.None, "Slayer Quick Options", "", "", "")] slayer_quick_options = 169,
            [EditorMarkUp(EditorMarkUpFlags.None, "KOTH Quick Options", "", "", "")] koth_quick_options = 170,
            [EditorMarkUp(EditorMarkUpFlags.None, "Race Quick Options", "", "", "")] race_quick_options = 171,
            [EditorMarkUp(EditorMarkUpFlags.None, "Oddball Quick Options", "", "", "")] oddball_quick_options = 172,
            [EditorMarkUp(EditorMarkUpFlags.None, "Jugger Quick Options", "", "", "")] jugger_quick_options = 173,
            [EditorMarkUp(EditorMarkUpFlags.None, "HH Quick Options", "", "", "")] hh_quick_options = 174,
            [EditorMarkUp(EditorMarkUpFlags.None, "CTF Quick Options", "", "", "")] ctf_quick_options = 175,
            [EditorMarkUp(EditorMarkUpFlags.None, "Assault Quick Options", "", "", "")] assault_quick_options = 176,
            [EditorMarkUp(EditorMarkUpFlags.None, "Pick New Squad Leader", "", "", "")] pick_new_squad_leader = 177,
            [EditorMarkUp(EditorMarkUpFlags.None, "Variant Editing Options Menu", "", "", "")] variant_editing_options_menu = 178,
            [EditorMarkUp(EditorMarkUpFlags.None, "Playlist List-Settings", "", "", "")] playlist_list_settings = 179,
            [EditorMarkUp(EditorMarkUpFlags.None, "Playlist Contents", "", "", "")] playlist_contents = 180,
            [EditorMarkUp(EditorMarkUpFlags.None, "Playlist Selected Options", "", "", "")] playlist_selected_options = 181,
            [EditorMarkUp(EditorMarkUpFlags.None, "Xbox Live Task Progress", "", "", "")] xbox_live_task_progress = 182,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Vibration Settings", "", "", "")] pp_vibration_settings = 183,
            [EditorMarkUp(EditorMarkUpFlags.None, "Boot Player Dialog", "", "", "")] boot_player_dialog = 184,
            [EditorMarkUp(EditorMarkUpFlags.None, "Postgame Stats-Lobby", "", "", "")] postgame_stats_lobby = 185,
            [EditorMarkUp(EditorMarkUpFlags.None, "XBox Live Main Menu", "", "", "")] xbox_live_main_menu = 186,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Terries Menu", "", "", "")] edit_terries_menu = 187,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Terries Score to Win", "", "", "")] edit_terries_score_to_win = 188,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Terries Time Limit", "", "", "")] edit_terries_time_limit = 189,
            [EditorMarkUp(EditorMarkUpFlags.None, "Edit Terries Teams", "", "", "")] edit_terries_teams = 190,
            [EditorMarkUp(EditorMarkUpFlags.None, "Terries Quick Options", "", "", "")] terries_quick_options = 191,
            [EditorMarkUp(EditorMarkUpFlags.None, "XBox Live Notification Beeper", "", "", "")] xbox_live_notification_beeper = 192,
            [EditorMarkUp(EditorMarkUpFlags.None, "Player Profile Select-Fancy", "", "", "")] player_profile_select_fancy = 193,
            [EditorMarkUp(EditorMarkUpFlags.None, "Saved Game File Actions Dialog", "", "", "")] saved_game_file_actions_dialog = 194,
            [EditorMarkUp(EditorMarkUpFlags.None, "MP Start Menu", "", "", "")] mp_start_menu = 195,
            [EditorMarkUp(EditorMarkUpFlags.None, "MP Start Player Settings", "", "", "")] mp_start_player_settings = 196,
            [EditorMarkUp(EditorMarkUpFlags.None, "MP Start Handicap Settings", "", "", "")] mp_start_handicap_settings = 197,
            [EditorMarkUp(EditorMarkUpFlags.None, "MP Start Change Teams", "", "", "")] mp_start_change_teams = 198,
            [EditorMarkUp(EditorMarkUpFlags.None, "MP Start Admin Settings", "", "", "")] mp_start_admin_settings = 199,
            [EditorMarkUp(EditorMarkUpFlags.None, "MP Start Controller Settings", "", "", "")] mp_start_controller_settings = 200,
            [EditorMarkUp(EditorMarkUpFlags.None, "MP Start Voice Settings", "", "", "")] mp_start_voice_settings = 201,
            [EditorMarkUp(EditorMarkUpFlags.None, "MP Start Online Status", "", "", "")] mp_start_online_status = 202,
            [EditorMarkUp(EditorMarkUpFlags.None, "MPAlpha Legal Warning", "", "", "")] mpalpha_legal_warning = 203,
            [EditorMarkUp(EditorMarkUpFlags.None, "Squad Join Progress Dialog", "", "", "")] squad_join_progress_dialog = 204,
            [EditorMarkUp(EditorMarkUpFlags.None, "MP Alpha Postgame Legal Warning", "", "", "")] mp_alpha_postgame_legal_warning = 205,
            [EditorMarkUp(EditorMarkUpFlags.None, "MP Map Select-Lobby", "", "", "")] mp_map_select_lobby = 206,
            [EditorMarkUp(EditorMarkUpFlags.None, "MP Variant Type-Lobby", "", "", "")] mp_variant_type_lobby = 207,
            [EditorMarkUp(EditorMarkUpFlags.None, "MP Variant List-Lobby", "", "", "")] mp_variant_list_lobby = 208,
            [EditorMarkUp(EditorMarkUpFlags.None, "Loading Progress", "", "", "")] loading_progress = 209,
            [EditorMarkUp(EditorMarkUpFlags.None, "Matchmaking Progress", "", "", "")] matchmaking_progress = 210,
            [EditorMarkUp(EditorMarkUpFlags.None, "Live Message Display", "", "", "")] live_message_display = 211,
            [EditorMarkUp(EditorMarkUpFlags.None, "Fade-in From Black", "", "", "")] fade_in_from_black = 212,
            [EditorMarkUp(EditorMarkUpFlags.None, "Live Player Profile", "", "", "")] live_player_profile = 213,
            [EditorMarkUp(EditorMarkUpFlags.None, "Live Clan Profile", "", "", "")] live_clan_profile = 214,
            [EditorMarkUp(EditorMarkUpFlags.None, "Live Message Send", "", "", "")] live_message_send = 215,
            [EditorMarkUp(EditorMarkUpFlags.None, "Friends Options Dialog", "", "", "")] friends_options_dialog = 216,
            [EditorMarkUp(EditorMarkUpFlags.None, "Clan Options Dialog", "", "", "")] clan_options_dialog = 217,
            [EditorMarkUp(EditorMarkUpFlags.None, "Campaign Options Dialog", "", "", "")] campaign_options_dialog = 218,
            [EditorMarkUp(EditorMarkUpFlags.None, "Optimatch Hoppers Fullscreen", "", "", "")] optimatch_hoppers_fullscreen = 219,
            [EditorMarkUp(EditorMarkUpFlags.None, "Playlist List-dialog", "", "", "")] playlist_list_dialog = 220,
            [EditorMarkUp(EditorMarkUpFlags.None, "Variant Editing Format", "", "", "")] variant_editing_format = 221,
            [EditorMarkUp(EditorMarkUpFlags.None, "Variant Quick Options Format", "", "", "")] variant_quick_options_format = 222,
            [EditorMarkUp(EditorMarkUpFlags.None, "Variant Param Setting Format", "", "", "")] variant_param_setting_format = 223,
            [EditorMarkUp(EditorMarkUpFlags.None, "Vehicle Options", "", "", "")] vehicle_options = 224,
            [EditorMarkUp(EditorMarkUpFlags.None, "Match Options", "", "", "")] match_options = 225,
            [EditorMarkUp(EditorMarkUpFlags.None, "Player Options", "", "", "")] player_options = 226,
            [EditorMarkUp(EditorMarkUpFlags.None, "Team Options", "", "", "")] team_options = 227,
            [EditorMarkUp(EditorMarkUpFlags.None, "Game Options", "", "", "")] game_options = 228,
            [EditorMarkUp(EditorMarkUpFlags.None, "Equipment Options", "", "", "")] equipment_options = 229,
            [EditorMarkUp(EditorMarkUpFlags.None, "Multiple Choice Dialog", "", "", "")] multiple_choice_dialog = 230,
            [EditorMarkUp(EditorMarkUpFlags.None, "Network Transition Progress", "", "", "")] network_transition_progress = 231,
            [EditorMarkUp(EditorMarkUpFlags.None, "Xbox Live Stats", "", "", "")] xbox_live_stats = 232,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Choose Background Emblem", "", "", "")] pp_choose_background_emblem = 233,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Buttons Qtr", "", "", "")] pp_buttons_qtr = 234,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Stix Qtr", "", "", "")] pp_stix_qtr = 235,
            [EditorMarkUp(EditorMarkUpFlags.None, "Clan Member Privs", "", "", "")] clan_member_privs = 236,
            [EditorMarkUp(EditorMarkUpFlags.None, "Optimatch Hoppers Lobby", "", "", "")] optimatch_hoppers_lobby = 237,
            [EditorMarkUp(EditorMarkUpFlags.None, "Saved game file dialog", "", "", "")] saved_game_file_dialog = 238,
            [EditorMarkUp(EditorMarkUpFlags.None, "XYZZY", "", "", "")] xyzzy = 239,
            [EditorMarkUp(EditorMarkUpFlags.None, "Error OK Cancel Large", "", "", "")] error_ok_cancel_large = 240,
            [EditorMarkUp(EditorMarkUpFlags.None, "YZZYX", "", "", "")] yzzyx = 241,
            [EditorMarkUp(EditorMarkUpFlags.None, "Subtitle Display", "", "", "")] subtitle_display = 242,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Keyboard Settings", "", "", "")] pp_keyboard_settings = 243,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Keyboard Settings Qtr", "", "", "")] pp_keyboard_settings_qtr = 244,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Invert Dual Wield", "", "", "")] pp_invert_dual_wield = 245,
            [EditorMarkUp(EditorMarkUpFlags.None, "System Settings", "", "", "")] system_settings = 246,
            [EditorMarkUp(EditorMarkUpFlags.None, "Bungie News", "", "", "")] bungie_news = 247,
            [EditorMarkUp(EditorMarkUpFlags.None, "Filter Select", "", "", "")] filter_select = 248,
            [EditorMarkUp(EditorMarkUpFlags.None, "Live Game Browser", "", "", "")] live_game_browser = 249,
            [EditorMarkUp(EditorMarkUpFlags.None, "Game Details", "", "", "")] game_details = 250,
            [EditorMarkUp(EditorMarkUpFlags.None, "MP Custom Map Select", "", "", "")] mp_custom_map_select = 251,
            [EditorMarkUp(EditorMarkUpFlags.None, "MP All Maps Select", "", "", "")] mp_all_maps_select = 252,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Advanced Keyboard Settings", "", "", "")] pp_advanced_keyboard_settings = 253,
            [EditorMarkUp(EditorMarkUpFlags.None, "PP Advanced Keyboard Settings Qtr", "", "", "")] pp_advanced_keyboard_settings_qtr = 254,
            /// <summary>
            /// network_adapter_settings at 255 is the last named value. Because the field is a
            /// short, 256 and above can still be stored but match no member.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "Network Adapter Settings", "", "", "")] network_adapter_settings = 255,
        }


        /// <summary>
        /// Values are shifted by one from their labels: 0 is none, and the label NN is stored as NN
        /// + 1. So _00 is 1, _05 is 6 and _31 is 32. To get the label's number from a stored value,
        /// first check for 0, which has no number, then subtract one.
        /// </summary>
        public enum e_shape_group : short
        {
            /// <summary>
            /// none is 0, the enum default, so a shape_group field that is never assigned means no
            /// shape group.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "NONE", "", "", "")] none = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "00", "", "", "")] _00 = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "01", "", "", "")] _01 = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "02", "", "", "")] _02 = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "03", "", "", "")] _03 = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "04", "", "", "")] _04 = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "05", "", "", "")] _05 = 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "06", "", "", "")] _06 = 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "07", "", "", "")] _07 = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "08", "", "", "")] _08 = 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "09", "", "", "")] _09 = 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "10", "", "", "")] _10 = 11,
            [EditorMarkUp(EditorMarkUpFlags.None, "11", "", "", "")] _11 = 12,
            [EditorMarkUp(EditorMarkUpFlags.None, "12", "", "", "")] _12 = 13,
            [EditorMarkUp(EditorMarkUpFlags.None, "13", "", "", "")] _13 = 14,
            [EditorMarkUp(EditorMarkUpFlags.None, "14", "", "", "")] _14 = 15,
            [EditorMarkUp(EditorMarkUpFlags.None, "15", "", "", "")] _15 = 16,
            [EditorMarkUp(EditorMarkUpFlags.None, "16", "", "", "")] _16 = 17,
            [EditorMarkUp(EditorMarkUpFlags.None, "17", "", "", "")] _17 = 18,
            [EditorMarkUp(EditorMarkUpFlags.None, "18", "", "", "")] _18 = 19,
            [EditorMarkUp(EditorMarkUpFlags.None, "19", "", "", "")] _19 = 20,
            [EditorMarkUp(EditorMarkUpFlags.None, "20", "", "", "")] _20 = 21,
            [EditorMarkUp(EditorMarkUpFlags.None, "21", "", "", "")] _21 = 22,
            [EditorMarkUp(EditorMarkUpFlags.None, "22", "", "", "")] _22 = 23,
            [EditorMarkUp(EditorMarkUpFlags.None, "23", "", "", "")] _23 = 24,
            [EditorMarkUp(EditorMarkUpFlags.None, "24", "", "", "")] _24 = 25,
            [EditorMarkUp(EditorMarkUpFlags.None, "25", "", "", "")] _25 = 26,
            [EditorMarkUp(EditorMarkUpFlags.None, "26", "", "", "")] _26 = 27,
            [EditorMarkUp(EditorMarkUpFlags.None, "27", "", "", "")] _27 = 28,
            [EditorMarkUp(EditorMarkUpFlags.None, "28", "", "", "")] _28 = 29,
            [EditorMarkUp(EditorMarkUpFlags.None, "29", "", "", "")] _29 = 30,
            [EditorMarkUp(EditorMarkUpFlags.None, "30", "", "", "")] _30 = 31,
            /// <summary>
            /// _31 at 32 is the highest named value. A short can hold more, but 33 and above have
            /// no label here.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "31", "", "", "")] _31 = 32,
        }


        /// <summary>
        /// Each Explanation field holds only the heading and body strings passed to its
        /// constructor. Because it is an instance field initializer, every new instance builds its
        /// own Explanation. The pane rule in this text, one kind of content per pane, rests on the
        /// data being authored that way; nothing in this class enforces it.
        /// </summary>
        public Explanation _explanationField0 = new Explanation(
            "Notes on screen widgets:",
            "- the widget coordinate system is a left-handed system (+x to the right, +y up, +z into the screen)\n"
            + "  with the origin centered in the display (regardless of display size)\n"
            + "- for widget component placement, all coordinates you define in the tag specifiy the object's\n"
            + "  placement prior to the application of any animation\n"
            + "- all coordinates you define are local to that object\n"
            + "- all text specific to objects in the screen comes from the screen's string list tag\n"
            + "  all of the string indices you may need to specify will refer to the screen's string list tag\n"
            + "- a pane may contain either buttons OR a list OR a table-view, but never a combination of those\n"
            + "  (widget won't function correctly if you try that)\n"
            + "- all text is centered unless you specify otherwise"
        );


        /// <summary>
        /// Introduces the flags field just below, whose bit values are fixed by b_flags above.
        /// </summary>
        public Explanation _explanationField1 = new Explanation(
            "Flags",
            "Set misc. screen behavior here"
        );


        /// <summary>
        /// Starts at 0, with no bits set, until it is assigned. The EditorMarkUp label "flags" is
        /// what an editor shows for the field.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")] public b_flags flags;


        /// <summary>
        /// Two separate two-byte Useless padding arrays follow the four-byte flags word, rather
        /// than a single four-byte array. The count given to each Padding attribute equals its
        /// array's length, 2 and 2.
        /// </summary>
        [Padding(PaddingType.Useless, 2)] public byte[] _padding0 = new byte[2];


        /// <summary>
        /// This is the second of the pair, so together the two cover four bytes. Both use
        /// PaddingType.Useless, unlike the two bytes after shape_group, which use
        /// PaddingType.Padding.
        /// </summary>
        [Padding(PaddingType.Useless, 2)] public byte[] _padding1 = new byte[2];


        /// <summary>
        /// The Nth-position rule stated here is what makes the numbers of e_button_key_type
        /// significant: a stored 9 selects by position no matter what label member 9 carries. The
        /// heading sits above screen_id, although the rule concerns button_key_type, which comes
        /// after it.
        /// </summary>
        public Explanation _explanationField2 = new Explanation(
            "Button Key",
            "The labels here are just a guide; the actual string used comes from the Nth position\nof this button key entry as found in the ui globals button key string list tag"
        );


        /// <summary>
        /// Starts at 0, which is the member test. Because e_screen_id is numbered by position with
        /// no gaps, any value from 0 to 255 read from data maps directly to the member with that
        /// number.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "screen ID", "", "", "")] public e_screen_id screen_id;


        /// <summary>
        /// Starts at 0, which is none. Under the Nth-position rule above, its number, not its
        /// label, picks the string that is shown.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "button key type", "", "", "")] public e_button_key_type button_key_type;


        /// <summary>
        /// Describes the fallback that text_color supplies for any element that sets no text color
        /// of its own.
        /// </summary>
        public Explanation _explanationField3 = new Explanation(
            "Default Text Color",
            "Any ui elements that don't explicitly set a text color will use this color"
        );


        /// <summary>
        /// This is an ARGB value, so it carries alpha, unlike the RGB source_color and
        /// destination_color further down.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "text color", "", "", "")] public RealColorArgb text_color;


        /// <summary>
        /// Heads the string list reference. The first explanation adds that the string indices used
        /// elsewhere on the screen refer to this list.
        /// </summary>
        public Explanation _explanationField4 = new Explanation(
            "Screen Text",
            "All text specific to this screen");

        /// <summary>
        /// The TagReference attribute limits this reference to the group tag given as its string.
        /// The namespace prefixes keep the attribute and the field type apart, because both the
        /// Attributes and FieldTypes namespaces are imported and would each be searched for
        /// TagReference. The field is created in its initializer, so it starts as an object rather
        /// than null.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "string list tag", "", "", "")]
        [Attributes.TagReference("unic")]
        public FieldTypes.TagReference string_list_tag = new FieldTypes.TagReference();


        /// <summary>
        /// By this text, one pane entry makes a normal screen and two or more make a tab view.
        /// Since no other field records the view kind, the number of entries in panes is what
        /// decides it.
        /// </summary>
        public Explanation _explanationField5 = new Explanation(
            "Panes",
            "Define the screen's panes here (normal screens have 1 pane, tab-view screens have 2+ panes)"
        );


        /// <summary>
        /// Created in its initializer, so a new instance has a block object to add panes to instead
        /// of null. Each element is a window_pane_reference_block.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "panes", "", "", "")] public tag_block<window_pane_reference_block> panes = new tag_block<window_pane_reference_block>();




        /// <summary>
        /// The group named here is looked up in another tag, so this field stores only the group's
        /// number, encoded as described at e_shape_group.
        /// </summary>
        public Explanation _explanationField6 = new Explanation(
            "Shape Group",
            "If the screen is to have a shape group, specify it here (references group in user interface globals tag)"
        );


        /// <summary>
        /// Starts at 0, which is none. Any other value is one more than the group's label number,
        /// so choosing group 07 stores 8, which is e_shape_group._07.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "shape group", "", "", "")] public e_shape_group shape_group;


        /// <summary>
        /// Uses PaddingType.Padding rather than Useless. These two bytes follow the two-byte
        /// shape_group, so shape_group and its padding take four bytes together, and the count of 2
        /// matches the array length.
        /// </summary>
        [Padding(PaddingType.Padding, 2)] public byte[] _padding2 = new byte[2];


        /// <summary>
        /// Heads the color, scale and header string fields that run down to the local strings
        /// block.
        /// </summary>
        public Explanation _explanationField7 = new Explanation(
            "More Screen Parameters",
            "These are down here because they got added on later. Have a nice day."
        );


        /// <summary>
        /// Both this color and destination_color are RealColorRgb and carry no alpha, unlike the
        /// ARGB text_color. Nothing in this class relates the two colors to each other.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "source color", "", "", "")] public RealColorRgb source_color;


        [EditorMarkUp(EditorMarkUpFlags.None, "destination color", "", "", "")] public RealColorRgb destination_color;


        /// <summary>
        /// The x and y parts of the scale are separate floats. As float fields with no initializer,
        /// all four scale fields start at 0f, so an instance built in code rather than read from
        /// data has zero scale until they are set.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "accumulate zoom scale x", "", "", "")] public float accumulate_zoom_scale_x;


        [EditorMarkUp(EditorMarkUpFlags.None, "accumulate zoom scale y", "", "", "")] public float accumulate_zoom_scale_y;


        /// <summary>
        /// Has the same x and y layout as the zoom pair above, and likewise stays 0f until
        /// assigned.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "refraction scale x", "", "", "")] public float refraction_scale_x;


        [EditorMarkUp(EditorMarkUpFlags.None, "refraction scale y", "", "", "")] public float refraction_scale_y;


        /// <summary>
        /// Starts at the integer literal 0, which the compiler converts to string_id here. No other
        /// field in this class refers to it.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "header string id", "", "", "")] public string_id header_string_id = 0;


        /// <summary>
        /// States that string IDs listed in local_strings are visible only to this screen.
        /// </summary>
        public Explanation _explanationField8 = new Explanation(
            "Local strings",
            "String IDs here allow defining new string ids that are visible only to this screen."
        );


        /// <summary>
        /// Created in its initializer, so a new instance holds a block rather than null. Each
        /// element is a local_string_id_list_section_reference_block.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "local strings", "", "", "")] public tag_block<local_string_id_list_section_reference_block> local_strings = new tag_block<local_string_id_list_section_reference_block>();




        /// <summary>
        /// States that bitmaps listed in local_bitmaps are available to code for this screen.
        /// </summary>
        public Explanation _explanationField9 = new Explanation(
            "Local bitmaps",
            "Bitmaps here allow adding a bitmap that's accessible in code for use in this screen."
        );


        /// <summary>
        /// Created in its initializer like the other blocks, so it is never null on a new instance.
        /// Each element is a local_bitmap_reference_block.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "local bitmaps", "", "", "")] public tag_block<local_bitmap_reference_block> local_bitmaps = new tag_block<local_bitmap_reference_block>();




        public Explanation _explanationField10 = new Explanation(
            "LEVEL LOAD PROGRESS FIELDS",
            "These are used only for level load progress bitmaps"
        );

        /// <summary>
        /// From here to the end, each member carries EngineVersion(EngineVersion.Halo2Vista), which
        /// no earlier member has. A field added to this group needs the same attribute to be marked
        /// the same way.
        /// </summary>
        [EngineVersion(EngineVersion.Halo2Vista)]
        public Explanation _explanationField11 = new Explanation(
            "Mouse cursors",
            "The mouse cursor definition for this screen.");

        /// <summary>
        /// Like string_list_tag, this reference is limited to the group tag given in its
        /// TagReference attribute and is created in its initializer, so it is an object rather than
        /// null. It carries the same engine version mark as the explanation above it.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "mouse cursor definition", "", "", "")]
        [Attributes.TagReference("mcsr")]
        [EngineVersion(EngineVersion.Halo2Vista)]
        public FieldTypes.TagReference mouse_cursor_definition = new FieldTypes.TagReference();


        /// <summary>
        /// Forty bytes of Useless padding, matching the count in its Padding attribute. It carries
        /// the same engine version mark as the mouse cursor reference, so it belongs to that marked
        /// group at the end of the class.
        /// </summary>
        [Padding(PaddingType.Useless, 40)]
        [EngineVersion(EngineVersion.Halo2Vista)]
        public byte[] _padding3 = new byte[40];
    }
}
