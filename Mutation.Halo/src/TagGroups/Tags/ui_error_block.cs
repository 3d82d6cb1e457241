/*
 * Describes one UI error entry as a record. Each instance pairs an e_error code with a b_flags bit
 * set, an e_default_button choice, one padding byte and four string_id fields named title,
 * message, ok and cancel. The three nested enums hold the allowed named values. Every field and
 * enum member carries an EditorMarkUp attribute whose string argument gives a label. The class has
 * no methods and does no checking, so reading, writing and validating these values is left to code
 * that uses the type. The enums' underlying types set the width of each stored value.
 */
using System;
using System.Linq;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using static Mutation.Halo.TagGroups.TagGroup;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Each public field holds one stored value. The widths come from the declared types: error
    /// takes 4 bytes (Int32), flags 2 (Int16), default_button 1 (byte) and _padding0 1. That is 8
    /// bytes before title, so if the fields are taken in declaration order, the four string_id
    /// fields start at an offset divisible by 4. Inserting, removing or reordering fields changes
    /// that order. Any value an enum's underlying type can hold can be assigned, named or not.
    /// </summary>
    [TagBlockDefinition(24, 520, 24, 0, 4, 100)]
    public class ui_error_block
    {
        /// <summary>
        /// error is not initialized, so a new instance holds 0, which is error_unknown. Because the
        /// field is a plain enum, any Int32 can be stored through a cast, including codes with no
        /// member. For example, (e_error)300 is accepted, and its ToString gives "300" because no
        /// member has that value.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None,"error",null,null,null)]
        public e_error error;
        /// <summary>
        /// flags starts at 0, meaning no bits set. Only bit 0 (use_large_dialog) has a name, so a
        /// raw value such as 2 or 3 carries bits the enum does not name, and nothing here rejects
        /// them.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", null, null, null)]
        public b_flags flags;
        /// <summary>
        /// Based on byte, with members numbered implicitly: no_default = 0, default_ok = 1,
        /// default_cancel = 2. Stored values 3 through 255 fit the byte but match no member.
        /// </summary>
        public enum e_default_button : byte
        {
            /// <summary>
            /// no_default is 0, the default of an enum field, so a newly built ui_error_block
            /// selects it without any assignment.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None,"no default",null,null,null)]
            no_default,
            /// <summary>
            /// default_ok is 1 and default_cancel is 2 only because of their position. Inserting a
            /// member above either shifts its number and changes how already stored bytes are read.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None,"default ok",null,null,null)]
            default_ok,
            [EditorMarkUp(EditorMarkUpFlags.None,"default cancel",null,null,null)]
            default_cancel,
        };
        /// <summary>
        /// default_button follows the 2-byte flags field and takes 1 byte. That leaves the 1-byte
        /// gap that _padding0 fills to reach the 8-byte total.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "default button", null, null, null)]
        public e_default_button default_button;
        /// <summary>
        /// The Padding attribute's count and the array length are both 1. Each instance allocates
        /// its own one-element array, which starts at zero. If the two stay equal, the fields
        /// before title keep summing to 4 + 2 + 1 + 1 = 8 bytes.
        /// </summary>
        [Padding(PaddingType.Padding, 1)]
        public byte[] _padding0 = new byte[1];
        /// <summary>
        /// title through cancel are each initialized by casting the int 0 to string_id, so
        /// string_id must allow an explicit conversion from int. What that value refers to is
        /// decided by the string_id type, not here. The four fields are independent: assigning one
        /// leaves the others at their initial value.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "title", null, null, null)]
        public string_id title = (string_id)0;
        /// <summary>
        /// Nothing in the class ties message to error, so a block with any error code can carry any
        /// message reference. Keeping them consistent is up to whoever fills the block.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "message", null, null, null)]
        public string_id message = (string_id)0;
        /// <summary>
        /// The names ok and cancel match default_ok and default_cancel in e_default_button, but the
        /// class does not link these fields to that choice. Any combination can be stored.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "ok", null, null, null)]
        public string_id ok = (string_id)0;
        /// <summary>
        /// cancel is the last field. A field added after it comes after all four string_id values
        /// in declaration order.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "cancel", null, null, null)]
        public string_id cancel = (string_id)0;
        /// <summary>
        /// Based on Int32, with 254 members numbered implicitly and without gaps from 0
        /// (error_unknown) to 253 (xxx), since none sets an explicit value. A member's number is
        /// its position. Inserting, deleting or reordering a member renumbers every member after it
        /// and changes the meaning of codes already stored. Appending at the end leaves existing
        /// numbers unchanged. Members are not grouped strictly by name prefix, so range tests over
        /// numbers do not match name families.
        /// </summary>
        public enum e_error : Int32
        {
            /// <summary>
            /// error_unknown is 0, which is also the value of an unassigned error field. A block
            /// whose error was never set therefore reads as error_unknown.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None,"error_unknown",null,null,null)]
            error_unknown,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_generic",null,null,null)]
            error_generic,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_generic_networking",null,null,null)]
            error_generic_networking,
            /// <summary>
            /// Counting from error_unknown at 0: error_system_link_generic_join_failure is 3,
            /// error_system_link_no_network_connection 4, error_system_link_connection_lost 5, and
            /// error_network_game_oos 6. A related member, error_system_link_direct_ip, sits far
            /// later at 219.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None,"error_system_link_generic_join_failure",null,null,null)]
            error_system_link_generic_join_failure,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_system_link_no_network_connection",null,null,null)]
            error_system_link_no_network_connection,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_system_link_connection_lost",null,null,null)]
            error_system_link_connection_lost,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_network_game_oos",null,null,null)]
            error_network_game_oos,
            /// <summary>
            /// error_xbox_live_sign_out_confirmation is 7. error_confirm_xbox_live_sign_out further
            /// down is a separate member with value 120, so code that matches one does not match
            /// the other.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None,"error_xbox_live_sign_out_confirmation",null,null,null)]
            error_xbox_live_sign_out_confirmation,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_confirm_revert_to_last_save",null,null,null)]
            error_confirm_revert_to_last_save,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_confirm_quit_without_save",null,null,null)]
            error_confirm_quit_without_save,
            /// <summary>
            /// error_confirm_delete_player_profile is 10 and error_confirm_delete_variant_file 11.
            /// The later error_confirm_delete_profile (112), error_confirm_delete_playlist (113)
            /// and error_confirm_delete_saved_film (114) are distinct members with their own
            /// numbers.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None,"error_confirm_delete_player_profile",null,null,null)]
            error_confirm_delete_player_profile,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_confirm_delete_variant_file",null,null,null)]
            error_confirm_delete_variant_file,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_player_profile_creation_failed",null,null,null)]
            error_player_profile_creation_failed,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_variant_profile_creation_failed",null,null,null)]
            error_variant_profile_creation_failed,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_playlist_creation_failed",null,null,null)]
            error_playlist_creation_failed,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_core_file_load_failed",null,null,null)]
            error_core_file_load_failed,
            /// <summary>
            /// The three members whose names contain mu_removed are 16, 17 and 18, in the order
            /// player profile, variant, playlist.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None,"error_mu_removed_during_player_profile_save",null,null,null)]
            error_mu_removed_during_player_profile_save,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_mu_removed_during_variant_save",null,null,null)]
            error_mu_removed_during_variant_save,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_mu_removed_during_playlist_save",null,null,null)]
            error_mu_removed_during_playlist_save,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_message_saving_to_mu",null,null,null)]
            error_message_saving_to_mu,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_message_saving_file",null,null,null)]
            error_message_saving_file,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_message_creating_player_profile",null,null,null)]
            error_message_creating_player_profile,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_message_creating_variant_profile",null,null,null)]
            error_message_creating_variant_profile,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_message_saving_checkpoint",null,null,null)]
            error_message_saving_checkpoint,
            /// <summary>
            /// error_failed_to_load_player_profile is 24, variant 25, playlist 26 and save_game 27.
            /// error_failed_to_load_map is a separate member at 205.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None,"error_failed_to_load_player_profile",null,null,null)]
            error_failed_to_load_player_profile,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_failed_to_load_variant",null,null,null)]
            error_failed_to_load_variant,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_failed_to_load_playlist",null,null,null)]
            error_failed_to_load_playlist,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_failed_to_load_save_game",null,null,null)]
            error_failed_to_load_save_game,
            /// <summary>
            /// error_controller1_removed through error_controller4_removed are 28 to 31 in order,
            /// so the value is the digit in the name plus 27. For example, controller 1 gives 28
            /// and controller 4 gives 31. The single error_controller_removed member is 202.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None,"error_controller1_removed",null,null,null)]
            error_controller1_removed,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_controller2_removed",null,null,null)]
            error_controller2_removed,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_controller3_removed",null,null,null)]
            error_controller3_removed,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_controller4_removed",null,null,null)]
            error_controller4_removed,
            /// <summary>
            /// error_need_more_free_blocks_to_save is 32,
            /// error_maximum_saved_game_files_already_exist 33, and error_dirty_disk 34.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None,"error_need_more_free_blocks_to_save",null,null,null)]
            error_need_more_free_blocks_to_save,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_maximum_saved_game_files_already_exist",null,null,null)]
            error_maximum_saved_game_files_already_exist,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_dirty_disk",null,null,null)]
            error_dirty_disk,
            /// <summary>
            /// Members starting with error_xblive_ are spread through the enum, not kept together.
            /// error_xblive_cannot_access_service is 35 while error_xblive_failed_to_sign_in is
            /// 135, so no single numeric range covers them all.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None,"error_xblive_cannot_access_service",null,null,null)]
            error_xblive_cannot_access_service,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_xblive_title_update_required",null,null,null)]
            error_xblive_title_update_required,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_xblive_servers_too_busy",null,null,null)]
            error_xblive_servers_too_busy,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_xblive_duplicate_logon",null,null,null)]
            error_xblive_duplicate_logon,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_xblive_account_management_required",null,null,null)]
            error_xblive_account_management_required,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_warning_xblive_recommended_messages_available",null,null,null)]
            error_warning_xblive_recommended_messages_available,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_xblive_invalid_match_session",null,null,null)]
            error_xblive_invalid_match_session,
            /// <summary>
            /// error_warning_xblive_poor_network_performance is 42. The member
            /// error_warning_xblive_poor_network_perofrmance, whose last word is spelled
            /// differently, is a separate value at 232. Enum.Parse on each exact name returns its
            /// own number, so the two are not interchangeable.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None,"error_warning_xblive_poor_network_performance",null,null,null)]
            error_warning_xblive_poor_network_performance,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_not_enough_open_slots_to_join_match_session",null,null,null)]
            error_not_enough_open_slots_to_join_match_session,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_xblive_corrupt_download_content",null,null,null)]
            error_xblive_corrupt_download_content,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_confirm_xblive_corrupt_saved_game_file_removal",null,null,null)]
            error_confirm_xblive_corrupt_saved_game_file_removal,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_xblive_invalid_user_account",null,null,null)]
            error_xblive_invalid_user_account,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_confirm_boot_clan_member",null,null,null)]
            error_confirm_boot_clan_member,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_confirm_controller_sign_out",null,null,null)]
            error_confirm_controller_sign_out,
            /// <summary>
            /// The members starting with error_beta_ here are 49, 50 and 51.
            /// error_beta_achievements_disabled is separate at 195.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None,"error_beta_xblive_service_qos_report",null,null,null)]
            error_beta_xblive_service_qos_report,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_beta_feature_disabled",null,null,null)]
            error_beta_feature_disabled,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_beta_network_connection_required",null,null,null)]
            error_beta_network_connection_required,
            /// <summary>
            /// error_confirm_friend_removal is 52. error_confirm_confirm_friend_removal, further
            /// down, is a different member at 116.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None,"error_confirm_friend_removal",null,null,null)]
            error_confirm_friend_removal,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_confirm_boot_to_dash",null,null,null)]
            error_confirm_boot_to_dash,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_confirm_launch_xdemos",null,null,null)]
            error_confirm_launch_xdemos,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_confirm_exit_game_session",null,null,null)]
            error_confirm_exit_game_session,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_xblive_connection_to_xbox_live_lost",null,null,null)]
            error_xblive_connection_to_xbox_live_lost,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_xblive_message_send_failure",null,null,null)]
            error_xblive_message_send_failure,
            /// <summary>
            /// error_network_link_lost is 58, error_network_link_required 59, and
            /// error_xblive_invalid_passcode 60.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None,"error_network_link_lost",null,null,null)]
            error_network_link_lost,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_network_link_required",null,null,null)]
            error_network_link_required,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_xblive_invalid_passcode",null,null,null)]
            error_xblive_invalid_passcode,
            /// <summary>
            /// The nine error_join_ members form an unbroken run from 61 (error_join_aborted) to 69
            /// (error_join_failed_friend_in_matchmade_game). Only within this run does a numeric
            /// range test match the whole name family.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None,"error_join_aborted",null,null,null)]
            error_join_aborted,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_join_session_not_found",null,null,null)]
            error_join_session_not_found,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_join_qos_failure",null,null,null)]
            error_join_qos_failure,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_join_data_decode_failure",null,null,null)]
            error_join_data_decode_failure,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_join_game_full",null,null,null)]
            error_join_game_full,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_join_game_closed",null,null,null)]
            error_join_game_closed,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_join_version_mismatch",null,null,null)]
            error_join_version_mismatch,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_join_failed_unknown_reason",null,null,null)]
            error_join_failed_unknown_reason,
            [EditorMarkUp(EditorMarkUpFlags.None,"error_join_failed_friend_in_matchmade_game",null,null,null)]
            error_join_failed_friend_in_matchmade_game,
            /// <summary>
            /// Three runs of four follow, each in the order player profile, variant, playlist,
            /// saved film: name_must_be_unique is 70–73, no_free_slots 74–77, and need_more_space
            /// 78–81. The position inside a run is the same in each. For example, the variant
            /// members are 71, 75 and 79, four apart.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "error_player_profile_name_must_be_unique", null, null, null)]
            error_player_profile_name_must_be_unique,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_variant_name_must_be_unique", null, null, null)]
            error_variant_name_must_be_unique,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_playlist_name_must_be_unique", null, null, null)]
            error_playlist_name_must_be_unique,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_saved_film_name_must_be_unique", null, null, null)]
            error_saved_film_name_must_be_unique,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_no_free_slots_player_profile", null, null, null)]
            error_no_free_slots_player_profile,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_no_free_slots_variant", null, null, null)]
            error_no_free_slots_variant,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_no_free_slots_playlist", null, null, null)]
            error_no_free_slots_playlist,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_no_free_slots_saved_film", null, null, null)]
            error_no_free_slots_saved_film,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_need_more_space_for_player_profile", null, null, null)]
            error_need_more_space_for_player_profile,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_need_more_space_for_variant", null, null, null)]
            error_need_more_space_for_variant,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_need_more_space_for_playlist", null, null, null)]
            error_need_more_space_for_playlist,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_need_more_space_for_saved_film", null, null, null)]
            error_need_more_space_for_saved_film,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_cannot_set_privileges_on_member_whose_data_not_known", null, null, null)]
            error_cannot_set_privileges_on_member_whose_data_not_known,
            /// <summary>
            /// The cant_delete_default members are 83 to 86 in the same four-item order, and
            /// error_cant_delete_profile_in_use is 87. The alphanumeric-name members that follow
            /// are 88 to 91, again player profile, variant, playlist, saved film.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "error_cant_delete_default_profile", null, null, null)]
            error_cant_delete_default_profile,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_cant_delete_default_variant", null, null, null)]
            error_cant_delete_default_variant,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_cant_delete_default_playlist", null, null, null)]
            error_cant_delete_default_playlist,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_cant_delete_default_saved_film", null, null, null)]
            error_cant_delete_default_saved_film,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_cant_delete_profile_in_use", null, null, null)]
            error_cant_delete_profile_in_use,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_player_profile_name_must_have_alphanumeric_characters", null, null, null)]
            error_player_profile_name_must_have_alphanumeric_characters,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_variant_name_must_have_alphanumeric_characters", null, null, null)]
            error_variant_name_must_have_alphanumeric_characters,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_playlist_name_must_have_alphanumeric_characters", null, null, null)]
            error_playlist_name_must_have_alphanumeric_characters,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_saved_film_name_must_have_alphanumeric_characters", null, null, null)]
            error_saved_film_name_must_have_alphanumeric_characters,
            /// <summary>
            /// The 19 members starting with error_teams_ run from 92 (error_teams_not_a_member) to
            /// 110 (error_teams_cannot_set_privileges_on_member_whose_data_not_known).
            /// error_live_unknown comes next at 111.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "error_teams_not_a_member", null, null, null)]
            error_teams_not_a_member,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_teams_insufficient_privileges", null, null, null)]
            error_teams_insufficient_privileges,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_teams_server_busy", null, null, null)]
            error_teams_server_busy,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_teams_team_full", null, null, null)]
            error_teams_team_full,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_teams_member_pending", null, null, null)]
            error_teams_member_pending,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_teams_too_many_requests", null, null, null)]
            error_teams_too_many_requests,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_teams_user_already_exists", null, null, null)]
            error_teams_user_already_exists,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_teams_user_not_found", null, null, null)]
            error_teams_user_not_found,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_teams_user_teams_full", null, null, null)]
            error_teams_user_teams_full,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_teams_no_task", null, null, null)]
            error_teams_no_task,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_teams_too_many_teams", null, null, null)]
            error_teams_too_many_teams,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_teams_team_already_exists", null, null, null)]
            error_teams_team_already_exists,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_teams_team_not_found", null, null, null)]
            error_teams_team_not_found,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_teams_name_contains_bad_words", null, null, null)]
            error_teams_name_contains_bad_words,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_teams_description_contains_bad_words", null, null, null)]
            error_teams_description_contains_bad_words,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_teams_motto_contains_bad_words", null, null, null)]
            error_teams_motto_contains_bad_words,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_teams_url_contains_bad_words", null, null, null)]
            error_teams_url_contains_bad_words,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_teams_no_admin", null, null, null)]
            error_teams_no_admin,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_teams_cannot_set_privileges_on_member_whose_data_not_known", null, null, null)]
            error_teams_cannot_set_privileges_on_member_whose_data_not_known,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_live_unknown", null, null, null)]
            error_live_unknown,
            /// <summary>
            /// From here, many labels put a space after "error" while the identifier uses an
            /// underscore. For example, the label "error confirm_delete_profile" belongs to member
            /// error_confirm_delete_profile (112). A lookup by label and a lookup by identifier
            /// need different text: Enum.Parse accepts the identifier, not the label.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm_delete_profile", null, null, null)]
            error_confirm_delete_profile,
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm_delete_playlist", null, null, null)]
            error_confirm_delete_playlist,
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm_delete_saved_film", null, null, null)]
            error_confirm_delete_saved_film,
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm_live_sign_out", null, null, null)]
            error_confirm_live_sign_out,
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm_confirm_friend_removal", null, null, null)]
            error_confirm_confirm_friend_removal,
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm_promotion_to_superuser", null, null, null)]
            error_confirm_promotion_to_superuser,
            [EditorMarkUp(EditorMarkUpFlags.None, "error warn_no_more_clan_superusers", null, null, null)]
            error_warn_no_more_clan_superusers,
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm_corrupt_profile", null, null, null)]
            error_confirm_corrupt_profile,
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm_xbox_live_sign_out", null, null, null)]
            error_confirm_xbox_live_sign_out,
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm_corrupt_game_variant", null, null, null)]
            error_confirm_corrupt_game_variant,
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm_leave_clan", null, null, null)]
            error_confirm_leave_clan,
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm_corrupt_playlist", null, null, null)]
            error_confirm_corrupt_playlist,
            /// <summary>
            /// error_cant_join_gameinvite_without_signon is 124. The three crossgame invite members
            /// follow at 125, 126 and 127.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "error_cant_join_gameinvite_without_signon", null, null, null)]
            error_cant_join_gameinvite_without_signon,
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm_proceed_to_crossgame_invite", null, null, null)]
            error_confirm_proceed_to_crossgame_invite,
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm_decline_crossgame_invite", null, null, null)]
            error_confirm_decline_crossgame_invite,
            [EditorMarkUp(EditorMarkUpFlags.None, "error warn_insert_cd_for_crossgame_invite", null, null, null)]
            error_warn_insert_cd_for_crossgame_invite,
            /// <summary>
            /// Labels here are written entirely with spaces. "error need more space for saved game"
            /// labels error_need_more_space_for_saved_game, which is 128.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "error need more space for saved game", null, null, null)]
            error_need_more_space_for_saved_game,
            [EditorMarkUp(EditorMarkUpFlags.None, "error saved game cannot be loaded", null, null, null)]
            error_saved_game_cannot_be_loaded,
            /// <summary>
            /// error_confirm_controller_signout_with_guests is 130. The party warnings closed,
            /// required and full are 131, 132 and 133, and error_warning_player_in_mm_game is 134.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm controller signout with guests", null, null, null)]
            error_confirm_controller_signout_with_guests,
            [EditorMarkUp(EditorMarkUpFlags.None, "error warning party closed", null, null, null)]
            error_warning_party_closed,
            [EditorMarkUp(EditorMarkUpFlags.None, "error warning party required", null, null, null)]
            error_warning_party_required,
            [EditorMarkUp(EditorMarkUpFlags.None, "error warning party full", null, null, null)]
            error_warning_party_full,
            [EditorMarkUp(EditorMarkUpFlags.None, "error warning player in mm game", null, null, null)]
            error_warning_player_in_mm_game,
            [EditorMarkUp(EditorMarkUpFlags.None, "error xblive failed to sign in", null, null, null)]
            error_xblive_failed_to_sign_in,
            [EditorMarkUp(EditorMarkUpFlags.None, "error cant sign out master with guests", null, null, null)]
            error_cant_sign_out_master_with_guests,
            [EditorMarkUp(EditorMarkUpFlags.None, "error obsolete dot command", null, null, null)]
            error_obsolete_dot_command,
            [EditorMarkUp(EditorMarkUpFlags.None, "error not unlocked", null, null, null)]
            error_not_unlocked,
            /// <summary>
            /// confirm_leave_lobby (139) has no error_ prefix although it sits among error_
            /// members. A test on that prefix would skip it while still counting it in the numeric
            /// sequence.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "confirm leave lobby", null, null, null)]
            confirm_leave_lobby,
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm party leader leave matchmaking", null, null, null)]
            error_confirm_party_leader_leave_matchmaking,
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm single box leave matchmaking", null, null, null)]
            error_confirm_single_box_leave_matchmaking,
            [EditorMarkUp(EditorMarkUpFlags.None, "error invalid clan name", null, null, null)]
            error_invalid_clan_name,
            [EditorMarkUp(EditorMarkUpFlags.None, "error player list full", null, null, null)]
            error_player_list_full,
            [EditorMarkUp(EditorMarkUpFlags.None, "error blocked by player", null, null, null)]
            error_blocked_by_player,
            [EditorMarkUp(EditorMarkUpFlags.None, "error friend pending", null, null, null)]
            error_friend_pending,
            [EditorMarkUp(EditorMarkUpFlags.None, "error too many requests", null, null, null)]
            error_too_many_requests,
            [EditorMarkUp(EditorMarkUpFlags.None, "error player already in list", null, null, null)]
            error_player_already_in_list,
            [EditorMarkUp(EditorMarkUpFlags.None, "error gamertag not found", null, null, null)]
            error_gamertag_not_found,
            [EditorMarkUp(EditorMarkUpFlags.None, "error cannot message self", null, null, null)]
            error_cannot_message_self,
            /// <summary>
            /// error_warning_last_overlord_cant_leave_clan is 150, followed by
            /// error_confirm_boot_player at 151.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "error warning last overlord cant leave clan", null, null, null)]
            error_warning_last_overlord_cant_leave_clan,
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm boot player", null, null, null)]
            error_confirm_boot_player,
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm party member leave pcr", null, null, null)]
            error_confirm_party_member_leave_pcr,
            [EditorMarkUp(EditorMarkUpFlags.None, "error cannot sign in during countdown", null, null, null)]
            error_cannot_sign_in_during_countdown,
            [EditorMarkUp(EditorMarkUpFlags.None, "error xbl invalid user", null, null, null)]
            error_xbl_invalid_user,
            [EditorMarkUp(EditorMarkUpFlags.None, "error xbl user not authorized", null, null, null)]
            error_xbl_user_not_authorized,
            /// <summary>
            /// obsolete is 156 and obsolete2 157. Both keep their positions in the numbering.
            /// Removing them would shift every later member down by two, so error_xbl_banned_xbox
            /// would move from 158 to 156 and stored codes would be misread.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "OBSOLETE", null, null, null)]
            obsolete,
            [EditorMarkUp(EditorMarkUpFlags.None, "OBSOLETE2", null, null, null)]
            obsolete2,
            [EditorMarkUp(EditorMarkUpFlags.None, "error xbl banned xbox", null, null, null)]
            error_xbl_banned_xbox,
            [EditorMarkUp(EditorMarkUpFlags.None, "error xbl banned user", null, null, null)]
            error_xbl_banned_user,
            [EditorMarkUp(EditorMarkUpFlags.None, "error xbl banned title", null, null, null)]
            error_xbl_banned_title,
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm exit game session leader", null, null, null)]
            error_confirm_exit_game_session_leader,
            [EditorMarkUp(EditorMarkUpFlags.None, "error message objectionable content", null, null, null)]
            error_message_objectionable_content,
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm enter downloader", null, null, null)]
            error_confirm_enter_downloader,
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm block user", null, null, null)]
            error_confirm_block_user,
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm negative feedback", null, null, null)]
            error_confirm_negative_feedback,
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm change clan member level", null, null, null)]
            error_confirm_change_clan_member_level,
            [EditorMarkUp(EditorMarkUpFlags.None, "error blank gamertag", null, null, null)]
            error_blank_gamertag,
            /// <summary>
            /// The label contains "&amp;", which an identifier cannot. The member is
            /// confirm_save___quit_game (168), where the label's space, ampersand and space each
            /// became an underscore.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "confirm save & quit game", null, null, null)]
            confirm_save___quit_game,
            [EditorMarkUp(EditorMarkUpFlags.None, "error cant join during matchmaking", null, null, null)]
            error_cant_join_during_matchmaking,
            [EditorMarkUp(EditorMarkUpFlags.None, "error confirm restart level", null, null, null)]
            error_confirm_restart_level,
            /// <summary>
            /// matchmaking_failure_generic (171) and matchmaking_failure_missing_content (172) are
            /// separate from error_matchmaking_failed_generic (211) and
            /// error_matchmaking_failed_missing_content (212). Each pair needs to be handled by its
            /// own value.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "matchmaking failure generic", null, null, null)]
            matchmaking_failure_generic,
            [EditorMarkUp(EditorMarkUpFlags.None, "matchmaking failure missing content", null, null, null)]
            matchmaking_failure_missing_content,
            [EditorMarkUp(EditorMarkUpFlags.None, "matchmaking failure aborted", null, null, null)]
            matchmaking_failure_aborted,
            [EditorMarkUp(EditorMarkUpFlags.None, "matchmaking failure membership changed", null, null, null)]
            matchmaking_failure_membership_changed,
            /// <summary>
            /// confirm_end_game_session is 175. The exit game session confirmations occupy two
            /// runs, 176–181 and 186–190, with members 182 to 185 between them.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "confirm end game session", null, null, null)]
            confirm_end_game_session,
            [EditorMarkUp(EditorMarkUpFlags.None, "confirm exit game session only player", null, null, null)]
            confirm_exit_game_session_only_player,
            [EditorMarkUp(EditorMarkUpFlags.None, "confirm exit game session xbox live ranked leader", null, null, null)]
            confirm_exit_game_session_xbox_live_ranked_leader,
            [EditorMarkUp(EditorMarkUpFlags.None, "confirm exit game session xbox live ranked", null, null, null)]
            confirm_exit_game_session_xbox_live_ranked,
            [EditorMarkUp(EditorMarkUpFlags.None, "confirm exit game session xbox live leader", null, null, null)]
            confirm_exit_game_session_xbox_live_leader,
            [EditorMarkUp(EditorMarkUpFlags.None, "confirm exit game session xbox live only player", null, null, null)]
            confirm_exit_game_session_xbox_live_only_player,
            [EditorMarkUp(EditorMarkUpFlags.None, "confirm exit game session xbox live", null, null, null)]
            confirm_exit_game_session_xbox_live,
            /// <summary>
            /// The identifiers come from labels with punctuation replaced. "recipient's list full"
            /// became recipient_s_list_full (182), and "confirm quit campaign (no save)" became
            /// confirm_quit_campaign__no_save (183), with the space and opening parenthesis turned
            /// into two underscores and the closing one dropped.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "recipient's list full", null, null, null)]
            recipient_s_list_full,
            [EditorMarkUp(EditorMarkUpFlags.None, "confirm quit campaign (no save)", null, null, null)]
            confirm_quit_campaign__no_save,
            [EditorMarkUp(EditorMarkUpFlags.None, "xblive connection to xbox live lost save and quit", null, null, null)]
            xblive_connection_to_xbox_live_lost_save_and_quit,
            /// <summary>
            /// booted_from_session is 185. confirm_booted_from_session is a different member at
            /// 197.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "booted from session", null, null, null)]
            booted_from_session,
            [EditorMarkUp(EditorMarkUpFlags.None, "confirm_exit_game_session_xbox_live_guest", null, null, null)]
            confirm_exit_game_session_xbox_live_guest,
            [EditorMarkUp(EditorMarkUpFlags.None, "confirm_exit_game_session_xbox_live_ranked_only_player", null, null, null)]
            confirm_exit_game_session_xbox_live_ranked_only_player,
            [EditorMarkUp(EditorMarkUpFlags.None, "confirm_exit_game_session_xbox_live_unranked_only_player", null, null, null)]
            confirm_exit_game_session_xbox_live_unranked_only_player,
            [EditorMarkUp(EditorMarkUpFlags.None, "confirm_exit_game_session_xbox_live_unranked_leader", null, null, null)]
            confirm_exit_game_session_xbox_live_unranked_leader,
            [EditorMarkUp(EditorMarkUpFlags.None, "confirm_exit_game_session_xbox_live_unranked", null, null, null)]
            confirm_exit_game_session_xbox_live_unranked,
            [EditorMarkUp(EditorMarkUpFlags.None, "cant join friend while in matchmade game", null, null, null)]
            cant_join_friend_while_in_matchmade_game,
            [EditorMarkUp(EditorMarkUpFlags.None, "map load failure", null, null, null)]
            map_load_failure,
            /// <summary>
            /// error_achievements_interrupted is 193, confirm_lose_progress 194, and
            /// error_beta_achievements_disabled 195.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "error_achievements_interrupted", null, null, null)]
            error_achievements_interrupted,
            [EditorMarkUp(EditorMarkUpFlags.None, "confirm_lose_progress", null, null, null)]
            confirm_lose_progress,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_beta_achievements_disabled", null, null, null)]
            error_beta_achievements_disabled,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_cannot_connect_versions_wrong", null, null, null)]
            error_cannot_connect_versions_wrong,
            [EditorMarkUp(EditorMarkUpFlags.None, "confirm_booted_from_session", null, null, null)]
            confirm_booted_from_session,
            [EditorMarkUp(EditorMarkUpFlags.None, "confirm_boot_player_from_squad", null, null, null)]
            confirm_boot_player_from_squad,
            [EditorMarkUp(EditorMarkUpFlags.None, "confirm_leave_system_link_lobby", null, null, null)]
            confirm_leave_system_link_lobby,
            [EditorMarkUp(EditorMarkUpFlags.None, "confirm_party_member_leave_matchmaking", null, null, null)]
            confirm_party_member_leave_matchmaking,
            [EditorMarkUp(EditorMarkUpFlags.None, "confirm_quit_single_player", null, null, null)]
            confirm_quit_single_player,
            /// <summary>
            /// error_controller_removed is 202, separate from the numbered controller members at 28
            /// to 31.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "error_controller_removed", null, null, null)]
            error_controller_removed,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_download_in_progress", null, null, null)]
            error_download_in_progress,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_download_fail", null, null, null)]
            error_download_fail,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_failed_to_load_map", null, null, null)]
            error_failed_to_load_map,
            /// <summary>
            /// error_feature_requires_gold is 206. The later error_voice_gold_required (230) and
            /// error_confirm_upsell_gold (245) are distinct members.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "error_feature_requires_gold", null, null, null)]
            error_feature_requires_gold,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_keyboard_mapping", null, null, null)]
            error_keyboard_mapping,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_keyboard_removed", null, null, null)]
            error_keyboard_removed,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_live_game_unavailable", null, null, null)]
            error_live_game_unavailable,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_map_missing", null, null, null)]
            error_map_missing,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_matchmaking_failed_generic", null, null, null)]
            error_matchmaking_failed_generic,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_matchmaking_failed_missing_content", null, null, null)]
            error_matchmaking_failed_missing_content,
            /// <summary>
            /// The input device members are split: error_keyboard_mapping 207,
            /// error_keyboard_removed 208, and error_mouse_removed 213.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "error_mouse_removed", null, null, null)]
            error_mouse_removed,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_party_not_all_on_live", null, null, null)]
            error_party_not_all_on_live,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_party_subnet_not_shared", null, null, null)]
            error_party_subnet_not_shared,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_required_game_update", null, null, null)]
            error_required_game_update,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_saved_game_cannot_be_saved", null, null, null)]
            error_saved_game_cannot_be_saved,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_sound_microphone_not_supported", null, null, null)]
            error_sound_microphone_not_supported,
            /// <summary>
            /// The label ends in uppercase IP while the identifier error_system_link_direct_ip
            /// (219) ends in lowercase. Enum.Parse compares names case-sensitively unless told to
            /// ignore case.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "error_system_link_direct_IP", null, null, null)]
            error_system_link_direct_ip,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_text_chat_muted", null, null, null)]
            error_text_chat_muted,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_text_chat_parental_controls", null, null, null)]
            error_text_chat_parental_controls,
            /// <summary>
            /// error_update_start is 222. The update members, together with error_insert_original
            /// at 226, run to error_update_must_upgrade at 229. The voice members follow at 230 and
            /// 231.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "error_update_start", null, null, null)]
            error_update_start,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_update_fail", null, null, null)]
            error_update_fail,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_update_fail_blocks", null, null, null)]
            error_update_fail_blocks,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_update_exists", null, null, null)]
            error_update_exists,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_insert_original", null, null, null)]
            error_insert_original,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_update_fail_network_lost", null, null, null)]
            error_update_fail_network_lost,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_update_mp_out_of_sync", null, null, null)]
            error_update_mp_out_of_sync,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_update_must_upgrade", null, null, null)]
            error_update_must_upgrade,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_voice_gold_required", null, null, null)]
            error_voice_gold_required,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_voice_parental_controls", null, null, null)]
            error_voice_parental_controls,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_warning_xblive_poor_network_perofrmance", null, null, null)]
            error_warning_xblive_poor_network_perofrmance,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_you_missing_map", null, null, null)]
            error_you_missing_map,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_someone_missing_map", null, null, null)]
            error_someone_missing_map,
            /// <summary>
            /// The eight error_tnp_ members run from 235 (error_tnp_no_source) to 242
            /// (error_tnp_unknown).
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "error_tnp_no_source", null, null, null)]
            error_tnp_no_source,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_tnp_disk_read", null, null, null)]
            error_tnp_disk_read,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_tnp_no_engine_running", null, null, null)]
            error_tnp_no_engine_running,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_tnp_signature_verification", null, null, null)]
            error_tnp_signature_verification,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_tnp_drive_removed", null, null, null)]
            error_tnp_drive_removed,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_tnp_disk_full", null, null, null)]
            error_tnp_disk_full,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_tnp_permissions", null, null, null)]
            error_tnp_permissions,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_tnp_unknown", null, null, null)]
            error_tnp_unknown,
            /// <summary>
            /// continue_install (243) and cancel_install (244) have no error_ prefix.
            /// error_confirm_upsell_gold follows at 245, and the three favorites members are 246 to
            /// 248.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "continue_install", null, null, null)]
            continue_install,
            [EditorMarkUp(EditorMarkUpFlags.None, "cancel_install", null, null, null)]
            cancel_install,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_confirm_upsell_gold", null, null, null)]
            error_confirm_upsell_gold,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_add_to_favorites", null, null, null)]
            error_add_to_favorites,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_remove_from_favorites", null, null, null)]
            error_remove_from_favorites,
            [EditorMarkUp(EditorMarkUpFlags.None, "error_updating_favorites", null, null, null)]
            error_updating_favorites,
            /// <summary>
            /// The four checkpoint location members are 249 to 252. Their identifiers come from
            /// labels with parentheses, for example
            /// choose_new_checkpoint_location__checkpoints_exist_on_live at 251.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "choose existing checkpoint location", null, null, null)]
            choose_existing_checkpoint_location,
            [EditorMarkUp(EditorMarkUpFlags.None, "choose new checkpoint location (checkpoints exist on live and local)", null, null, null)]
            choose_new_checkpoint_location__checkpoints_exist_on_live_and_local,
            [EditorMarkUp(EditorMarkUpFlags.None, "choose new checkpoint location (checkpoints exist on live)", null, null, null)]
            choose_new_checkpoint_location__checkpoints_exist_on_live,
            [EditorMarkUp(EditorMarkUpFlags.None, "choose new checkpoint location (checkpoints exist locally)", null, null, null)]
            choose_new_checkpoint_location__checkpoints_exist_locally,
            /// <summary>
            /// xxx is the last member, 253, the highest named value. Any stored value above 253 or
            /// below 0 has no name. A member appended after it would get 254.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "xxx", null, null, null)]
            xxx,
        };
        /// <summary>
        /// A [Flags] enum based on Int16. Only bit 0 is named, leaving the other 15 bits unnamed. A
        /// test such as (flags &amp; b_flags.use_large_dialog) != 0 checks the one named bit.
        /// ToString gives "use_large_dialog" for 1 and "0" for 0. For 3 it gives "3", because bit 1
        /// has no name.
        /// </summary>
        [Flags]
        public enum b_flags : Int16
        {
            /// <summary>
            /// use_large_dialog sets its value explicitly. A further flag needs its own explicit
            /// power of two, such as 2 or 4, because implicit numbering after 1 would produce 2 and
            /// then 3, which overlaps bits already in use.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None,"use large dialog",null,null,null)]
            use_large_dialog = 1
        };
    }
}
