/*
 * Declares a tag type registered under the four-character group "sily" that is also usable as a
 * block, since the class derives from TagInstance and carries both definition attributes. An entry
 * holds an int-backed parameter selector, four padding bytes, a reference declared against "unic",
 * three string_id texts and a nested block of text_value_pair_reference_block entries. The
 * parameter picks one of 112 named enum members, and each nested entry pairs an integer value with
 * a label and flags. Every field except the padding carries EditorMarkUp with a readable label.
 * The reference, block and padding fields are created in their initializers, so a new instance
 * holds objects rather than nulls.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Both definition attributes begin with the same four values, 0x24, 0x198, 0x30 and 0x00. The
    /// group attribute adds the tag "sily" and the name text_value_pair_definition, while the block
    /// attribute ends with 0x4 and 0x01.
    /// </summary>
    [TagGroupDefinition(0x24, 0x198, 0x30, 0x00, "sily", "", "text_value_pair_definition")]
    [TagBlockDefinition(0x24, 0x198, 0x30, 0x00, 0x4, 0x01)]
    public class text_value_pair_definition_block : TagInstance
    {
        /// <summary>
        /// Typed as the int-backed e_parameter. If it is never assigned it holds 0, which is
        /// match_round_setting, the first member.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "parameter", "", "", "")]
        public e_parameter parameter;
        /// <summary>
        /// Four explicit bytes follow parameter. The array is preallocated at length 4 so its size
        /// matches the count declared in the Padding attribute instead of starting as null.
        /// </summary>
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding0 = new byte[4];
        /// <summary>
        /// Declared against the "unic" tag and created eagerly, so code reading a fresh instance
        /// finds a TagReference object rather than null.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "string list", "", "", "")]
        [TagReference("unic")]
        public TagReference string_list = new TagReference();
        /// <summary>
        /// Each of the three text fields starts from the integer 0 cast to string_id, so title,
        /// header and description share the same starting value on every new instance.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "title text", "", "", "")]
        public string_id title_text = (string_id)0;
        [EditorMarkUp(EditorMarkUpFlags.None, "header text", "", "", "")]
        public string_id header_text = (string_id)0;
        [EditorMarkUp(EditorMarkUpFlags.None, "description text", "", "", "")]
        public string_id description_text = (string_id)0;
        /// <summary>
        /// Holds the list of entries, each a text_value_pair_reference_block with its own flags,
        /// integer value and label. It starts as a newly constructed tag_block, so entries can be
        /// added without creating the block first.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "text value pairs", "", "", "")]
        public tag_block<text_value_pair_reference_block> text_value_pairs = new tag_block<text_value_pair_reference_block>();

        /// <summary>
        /// The members have no explicit values, so C# numbers them from 0 in declaration order, and
        /// the 112 members run from match_round_setting at 0 to uns__force_even_teams at 111. The
        /// stored int is therefore the position. Inserting, removing or reordering a member changes
        /// the meaning of every later stored value, while appending after the last member leaves
        /// existing values intact.
        /// </summary>
        public enum e_parameter : int
        {
            /// <summary>
            /// Value 0. Each label matches its identifier once letters are lowercased and spaces
            /// and periods become underscores, so "match round setting" corresponds to
            /// match_round_setting.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "match round setting", "", "", "")]
            match_round_setting,
            /// <summary>
            /// The score-to-win members take values 1 through 9, from match_ctf_score_to_win at 1
            /// to match_assault_score_to_win_round at 9.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "match ctf score to win", "", "", "")]
            match_ctf_score_to_win,
            [EditorMarkUp(EditorMarkUpFlags.None, "match slayer score to win round", "", "", "")]
            match_slayer_score_to_win_round,
            [EditorMarkUp(EditorMarkUpFlags.None, "match oddball score to win round", "", "", "")]
            match_oddball_score_to_win_round,
            [EditorMarkUp(EditorMarkUpFlags.None, "match king score to win round", "", "", "")]
            match_king_score_to_win_round,
            [EditorMarkUp(EditorMarkUpFlags.None, "match race score to win round", "", "", "")]
            match_race_score_to_win_round,
            [EditorMarkUp(EditorMarkUpFlags.None, "match headhunter score to win round", "", "", "")]
            match_headhunter_score_to_win_round,
            [EditorMarkUp(EditorMarkUpFlags.None, "match juggernaut score to win round", "", "", "")]
            match_juggernaut_score_to_win_round,
            [EditorMarkUp(EditorMarkUpFlags.None, "match territories score to win round", "", "", "")]
            match_territories_score_to_win_round,
            [EditorMarkUp(EditorMarkUpFlags.None, "match assault score to win round", "", "", "")]
            match_assault_score_to_win_round,
            /// <summary>
            /// Values 10 through 14 cover the remaining match_ members, ending with
            /// match_join_in_progress at 14.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "match round time limit", "", "", "")]
            match_round_time_limit,
            [EditorMarkUp(EditorMarkUpFlags.None, "match rounds reset map", "", "", "")]
            match_rounds_reset_map,
            [EditorMarkUp(EditorMarkUpFlags.None, "match tie resolution", "", "", "")]
            match_tie_resolution,
            [EditorMarkUp(EditorMarkUpFlags.None, "match observers", "", "", "")]
            match_observers,
            [EditorMarkUp(EditorMarkUpFlags.None, "match join in progress", "", "", "")]
            match_join_in_progress,
            /// <summary>
            /// maximum_players is 15, and the unprefixed members after it run through invisibility
            /// at 21.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "maximum players", "", "", "")]
            maximum_players,
            [EditorMarkUp(EditorMarkUpFlags.None, "lives per round", "", "", "")]
            lives_per_round,
            [EditorMarkUp(EditorMarkUpFlags.None, "respawn time", "", "", "")]
            respawn_time,
            [EditorMarkUp(EditorMarkUpFlags.None, "suicide penalty", "", "", "")]
            suicide_penalty,
            /// <summary>
            /// shields is 19, computed as its position counted from match_round_setting at 0.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "shields", "", "", "")]
            shields,
            [EditorMarkUp(EditorMarkUpFlags.None, "motion sensor", "", "", "")]
            motion_sensor,
            [EditorMarkUp(EditorMarkUpFlags.None, "invisibility", "", "", "")]
            invisibility,
            /// <summary>
            /// The team_ members take 22 through 27, from team_changing to team_killer_management.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "team changing", "", "", "")]
            team_changing,
            [EditorMarkUp(EditorMarkUpFlags.None, "team scoring", "", "", "")]
            team_scoring,
            [EditorMarkUp(EditorMarkUpFlags.None, "friendly fire", "", "", "")]
            friendly_fire,
            [EditorMarkUp(EditorMarkUpFlags.None, "team respawn setting", "", "", "")]
            team_respawn_setting,
            [EditorMarkUp(EditorMarkUpFlags.None, "betrayal respawn penalty", "", "", "")]
            betrayal_respawn_penalty,
            [EditorMarkUp(EditorMarkUpFlags.None, "team killer management", "", "", "")]
            team_killer_management,
            /// <summary>
            /// The slayer_ members are 28 to 30.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "slayer bonus points", "", "", "")]
            slayer_bonus_points,
            [EditorMarkUp(EditorMarkUpFlags.None, "slayer suicide point loss", "", "", "")]
            slayer_suicide_point_loss,
            [EditorMarkUp(EditorMarkUpFlags.None, "slayer death point loss", "", "", "")]
            slayer_death_point_loss,
            /// <summary>
            /// The headhunter_ members run from 31, headhunter_moving_head_bin, to 37,
            /// headhunter_max_heads_carried.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "headhunter moving head bin", "", "", "")]
            headhunter_moving_head_bin,
            [EditorMarkUp(EditorMarkUpFlags.None, "headhunter point multiplier", "", "", "")]
            headhunter_point_multiplier,
            [EditorMarkUp(EditorMarkUpFlags.None, "headhunter suicide point loss", "", "", "")]
            headhunter_suicide_point_loss,
            [EditorMarkUp(EditorMarkUpFlags.None, "headhunter death point loss", "", "", "")]
            headhunter_death_point_loss,
            [EditorMarkUp(EditorMarkUpFlags.None, "headhunter uncontested bin", "", "", "")]
            headhunter_uncontested_bin,
            [EditorMarkUp(EditorMarkUpFlags.None, "headhunter speed with heads", "", "", "")]
            headhunter_speed_with_heads,
            [EditorMarkUp(EditorMarkUpFlags.None, "headhunter max heads carried", "", "", "")]
            headhunter_max_heads_carried,
            /// <summary>
            /// The king_ members are 38 to 42, and the label "king dmg resistance on hill" keeps
            /// its abbreviation in the identifier.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "king uncontested hill", "", "", "")]
            king_uncontested_hill,
            [EditorMarkUp(EditorMarkUpFlags.None, "king team time multiplier", "", "", "")]
            king_team_time_multiplier,
            [EditorMarkUp(EditorMarkUpFlags.None, "king moving hill", "", "", "")]
            king_moving_hill,
            [EditorMarkUp(EditorMarkUpFlags.None, "king extra damage on hill", "", "", "")]
            king_extra_damage_on_hill,
            [EditorMarkUp(EditorMarkUpFlags.None, "king dmg resistance on hill", "", "", "")]
            king_dmg_resistance_on_hill,
            /// <summary>
            /// The oddball_ members are 43 to 47.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "oddball ball spawn count", "", "", "")]
            oddball_ball_spawn_count,
            [EditorMarkUp(EditorMarkUpFlags.None, "oddball ball hit damage", "", "", "")]
            oddball_ball_hit_damage,
            [EditorMarkUp(EditorMarkUpFlags.None, "oddball speed with ball", "", "", "")]
            oddball_speed_with_ball,
            [EditorMarkUp(EditorMarkUpFlags.None, "oddball driving gunning with ball", "", "", "")]
            oddball_driving_gunning_with_ball,
            [EditorMarkUp(EditorMarkUpFlags.None, "oddball waypoint to ball", "", "", "")]
            oddball_waypoint_to_ball,
            /// <summary>
            /// The race_ members are 48 and 49.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "race random track", "", "", "")]
            race_random_track,
            [EditorMarkUp(EditorMarkUpFlags.None, "race uncontested flag", "", "", "")]
            race_uncontested_flag,
            /// <summary>
            /// The ctf_ members occupy 50 through 58.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "ctf game type", "", "", "")]
            ctf_game_type,
            [EditorMarkUp(EditorMarkUpFlags.None, "ctf sudden death", "", "", "")]
            ctf_sudden_death,
            [EditorMarkUp(EditorMarkUpFlags.None, "ctf flag may be returned", "", "", "")]
            ctf_flag_may_be_returned,
            [EditorMarkUp(EditorMarkUpFlags.None, "ctf flag at home to score", "", "", "")]
            ctf_flag_at_home_to_score,
            [EditorMarkUp(EditorMarkUpFlags.None, "ctf flag reset time", "", "", "")]
            ctf_flag_reset_time,
            [EditorMarkUp(EditorMarkUpFlags.None, "ctf speed with flag", "", "", "")]
            ctf_speed_with_flag,
            [EditorMarkUp(EditorMarkUpFlags.None, "ctf flag hit damage", "", "", "")]
            ctf_flag_hit_damage,
            /// <summary>
            /// ctf_driving_gunning_with_flag is 57, parallel in name to
            /// oddball_driving_gunning_with_ball at 46 and assault_driving_gunning_with_bomb at 66.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "ctf driving gunning with flag", "", "", "")]
            ctf_driving_gunning_with_flag,
            [EditorMarkUp(EditorMarkUpFlags.None, "ctf waypoint to own flag", "", "", "")]
            ctf_waypoint_to_own_flag,
            /// <summary>
            /// The assault_ members occupy 59 through 67, with assault_game_type at 59 following
            /// ctf_waypoint_to_own_flag at 58.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "assault game type", "", "", "")]
            assault_game_type,
            [EditorMarkUp(EditorMarkUpFlags.None, "assault sudden death", "", "", "")]
            assault_sudden_death,
            [EditorMarkUp(EditorMarkUpFlags.None, "assault detonation time", "", "", "")]
            assault_detonation_time,
            [EditorMarkUp(EditorMarkUpFlags.None, "assault bomb at home to score", "", "", "")]
            assault_bomb_at_home_to_score,
            [EditorMarkUp(EditorMarkUpFlags.None, "assault arming time", "", "", "")]
            assault_arming_time,
            [EditorMarkUp(EditorMarkUpFlags.None, "assault speed with bomb", "", "", "")]
            assault_speed_with_bomb,
            [EditorMarkUp(EditorMarkUpFlags.None, "assault bomb hit damage", "", "", "")]
            assault_bomb_hit_damage,
            [EditorMarkUp(EditorMarkUpFlags.None, "assault driving gunning with bomb", "", "", "")]
            assault_driving_gunning_with_bomb,
            [EditorMarkUp(EditorMarkUpFlags.None, "assault waypoint to own bomb", "", "", "")]
            assault_waypoint_to_own_bomb,
            /// <summary>
            /// The juggernaut_ members are 68 to 73.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "juggernaut betrayal point loss", "", "", "")]
            juggernaut_betrayal_point_loss,
            [EditorMarkUp(EditorMarkUpFlags.None, "juggernaut juggy extra damage", "", "", "")]
            juggernaut_juggy_extra_damage,
            [EditorMarkUp(EditorMarkUpFlags.None, "juggernaut juggy infinite ammo", "", "", "")]
            juggernaut_juggy_infinite_ammo,
            [EditorMarkUp(EditorMarkUpFlags.None, "juggernaut juggy overshields", "", "", "")]
            juggernaut_juggy_overshields,
            [EditorMarkUp(EditorMarkUpFlags.None, "juggernaut juggy active camo", "", "", "")]
            juggernaut_juggy_active_camo,
            [EditorMarkUp(EditorMarkUpFlags.None, "juggernaut juggy motion sensor", "", "", "")]
            juggernaut_juggy_motion_sensor,
            /// <summary>
            /// territories_territory_count stands alone at 74.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "territories territory count", "", "", "")]
            territories_territory_count,
            /// <summary>
            /// In the label "veh. respawn" the period and the space each become an underscore,
            /// which produces the double underscore in veh__respawn. The veh__ members span 75 to
            /// 82.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "veh. respawn", "", "", "")]
            veh__respawn,
            [EditorMarkUp(EditorMarkUpFlags.None, "veh. primary light land", "", "", "")]
            veh__primary_light_land,
            [EditorMarkUp(EditorMarkUpFlags.None, "veh. secondary light land", "", "", "")]
            veh__secondary_light_land,
            [EditorMarkUp(EditorMarkUpFlags.None, "veh. primary heavy land", "", "", "")]
            veh__primary_heavy_land,
            [EditorMarkUp(EditorMarkUpFlags.None, "veh. primary flying", "", "", "")]
            veh__primary_flying,
            [EditorMarkUp(EditorMarkUpFlags.None, "veh. secondary heavy land", "", "", "")]
            veh__secondary_heavy_land,
            [EditorMarkUp(EditorMarkUpFlags.None, "veh. primary turret", "", "", "")]
            veh__primary_turret,
            [EditorMarkUp(EditorMarkUpFlags.None, "veh. secondary turret", "", "", "")]
            veh__secondary_turret,
            /// <summary>
            /// The equip__ members span 83 to 89.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "equip. weapons on map", "", "", "")]
            equip__weapons_on_map,
            [EditorMarkUp(EditorMarkUpFlags.None, "equip. overshields on map", "", "", "")]
            equip__overshields_on_map,
            [EditorMarkUp(EditorMarkUpFlags.None, "equip. active camo on map", "", "", "")]
            equip__active_camo_on_map,
            [EditorMarkUp(EditorMarkUpFlags.None, "equip. grenades on map", "", "", "")]
            equip__grenades_on_map,
            [EditorMarkUp(EditorMarkUpFlags.None, "equip. weapon respawn times", "", "", "")]
            equip__weapon_respawn_times,
            [EditorMarkUp(EditorMarkUpFlags.None, "equip. starting grenades", "", "", "")]
            equip__starting_grenades,
            [EditorMarkUp(EditorMarkUpFlags.None, "equip. primary starting equipment", "", "", "")]
            equip__primary_starting_equipment,
            /// <summary>
            /// The uns__ members fill 90 through 111. Their labels keep the uppercase "UNS."
            /// prefix, while the identifiers are lowercased.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "UNS. max. living players", "", "", "")]
            uns__max__living_players,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNS. teams enabled", "", "", "")]
            uns__teams_enabled,
            /// <summary>
            /// uns__assault_bomb_may_be_returned is 92, apart from the assault_ members at 59 to
            /// 67, so members that share a word are not always adjacent in value.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "UNS. assault bomb may be returned", "", "", "")]
            uns__assault_bomb_may_be_returned,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNS. max. teams", "", "", "")]
            uns__max__teams,
            /// <summary>
            /// This member is 94 and matches equip__primary_starting_equipment at 89 in name, but
            /// it lies outside the equip__ range.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "UNS. equip. secondary starting equipment", "", "", "")]
            uns__equip__secondary_starting_equipment,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNS. assault fuse time", "", "", "")]
            uns__assault_fuse_time,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNS. juggy movement", "", "", "")]
            uns__juggy_movement,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNS. sticky fuse", "", "", "")]
            uns__sticky_fuse,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNS. terr. contest time", "", "", "")]
            uns__terr__contest_time,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNS. terr. control time", "", "", "")]
            uns__terr__control_time,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNS. oddb. carr. invis", "", "", "")]
            uns__oddb__carr__invis,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNS. king invis in hill", "", "", "")]
            uns__king_invis_in_hill,
            /// <summary>
            /// A trailing period in a label, as in "UNS. ball carr. dmg. resis.", is dropped rather
            /// than turned into a trailing underscore in the identifier.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "UNS. ball carr. dmg. resis.", "", "", "")]
            uns__ball_carr__dmg__resis,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNS. king dmg. res. in hill", "", "", "")]
            uns__king_dmg__res__in_hill,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNS. players ex. dmg", "", "", "")]
            uns__players_ex__dmg,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNS. players dmg. resis.", "", "", "")]
            uns__players_dmg__resis,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNS. ctf carr. dmg. resis.", "", "", "")]
            uns__ctf_carr__dmg__resis,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNS. ctf carr. invis.", "", "", "")]
            uns__ctf_carr__invis,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNS. juggy dmg. resis.", "", "", "")]
            uns__juggy_dmg__resis,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNS. bomb carr. dmg. resis.", "", "", "")]
            uns__bomb_carr__dmg__resis,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNS. bomb carr. invis.", "", "", "")]
            uns__bomb_carr__invis,
            /// <summary>
            /// This is the last member, with value 111. A member added after it takes 112 without
            /// shifting any existing value.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "UNS. force even teams", "", "", "")]
            uns__force_even_teams,
        }
    }
}
