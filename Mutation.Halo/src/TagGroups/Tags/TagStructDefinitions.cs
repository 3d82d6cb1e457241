/*
 * Declares two event block types, one for capture-the-flag events and one for general game events,
 * as classes that hold no logic: each is a list of fields whose declared order, types and
 * attributes (editor labels, padding sizes, tag references, a nested struct tag) describe the
 * block. Nested enums give the short-sized values that the event, audience, required field and
 * flag fields hold. The two classes declare the same fields in the same order, with the same
 * TagBlockDefinition arguments and the same helper enums, and differ only in the members of their
 * e_event enum.
 */
using System;
using System.Linq;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

/* IMPORTANT:
 * 
 * Do not delete fields from these definitions!
 * Do not change the ORDER of existing fields!
 * Do not change the TYPE of existing fields!
 * 
 * You can safely add new fields (padding or otherwise) and custom fields onto the end.
 * 
 */

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Declared with the same six TagBlockDefinition arguments as game_engine_general_event_block
    /// below, which also shares every field of this class; only the e_event members set the two
    /// apart.
    /// </summary>
    [TagBlockDefinition(168, 540, 244, 0, 4, 128)]
    public class game_engine_ctf_event_block
    {
        /// <summary>
        /// Bit flags stored in a short; only bit 0 (value 1) is defined, so the only named values
        /// are 0 and 1, and [Flags] lets that bit combine with any other bit added later.
        /// </summary>
        [Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "quantity message", "", "", "")]
            quantity_message = 1 << 0,
        }

        /// <summary>
        /// Members take implicit values counting up from 0 in declaration order, so game_start is 0
        /// and flag_capture_faliure is 13; inserting or reordering a member shifts every later
        /// number and changes what stored values mean.
        /// </summary>
        public enum e_event : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "game start", "", "", "")]
            game_start,
            [EditorMarkUp(EditorMarkUpFlags.None, "flag taken", "", "", "")]
            flag_taken,
            [EditorMarkUp(EditorMarkUpFlags.None, "flag dropped", "", "", "")]
            flag_dropped,
            [EditorMarkUp(EditorMarkUpFlags.None, "flag returned by player", "", "", "")]
            flag_returned_by_player,
            [EditorMarkUp(EditorMarkUpFlags.None, "flag returned by timeout", "", "", "")]
            flag_returned_by_timeout,
            [EditorMarkUp(EditorMarkUpFlags.None, "flag captured", "", "", "")]
            flag_captured,
            [EditorMarkUp(EditorMarkUpFlags.None, "flag new defensive team", "", "", "")]
            flag_new_defensive_team,
            /// <summary>
            /// flag_return_faliure (7) and flag_capture_faliure (13) keep this spelling in both
            /// identifier and label, so any lookup by name has to use it as written.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "flag return faliure", "", "", "")]
            flag_return_faliure,
            [EditorMarkUp(EditorMarkUpFlags.None, "side switch tick", "", "", "")]
            side_switch_tick,
            [EditorMarkUp(EditorMarkUpFlags.None, "side switch final tick", "", "", "")]
            side_switch_final_tick,
            [EditorMarkUp(EditorMarkUpFlags.None, "side switch 30 seconds", "", "", "")]
            side_switch_30_seconds,
            [EditorMarkUp(EditorMarkUpFlags.None, "side switch 10 seconds", "", "", "")]
            side_switch_10_seconds,
            [EditorMarkUp(EditorMarkUpFlags.None, "flag contested", "", "", "")]
            flag_contested,
            [EditorMarkUp(EditorMarkUpFlags.None, "flag capture faliure", "", "", "")]
            flag_capture_faliure,
        }

        /// <summary>
        /// Audience values also count from 0: cause_player 0, cause_team 1, effect_player 2,
        /// effect_team 3, all 4.
        /// </summary>
        public enum e_audience : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "cause player", "", "", "")]
            cause_player,
            [EditorMarkUp(EditorMarkUpFlags.None, "cause team", "", "", "")]
            cause_team,
            [EditorMarkUp(EditorMarkUpFlags.None, "effect player", "", "", "")]
            effect_player,
            [EditorMarkUp(EditorMarkUpFlags.None, "effect team", "", "", "")]
            effect_team,
            [EditorMarkUp(EditorMarkUpFlags.None, "all", "", "", "")]
            all,
        }

        /// <summary>
        /// This enum starts with none at 0, so its members are one higher than the matching names
        /// in e_audience: cause_player is 1 here but 0 there, and effect_team is 4 here while 4
        /// means all in e_audience.
        /// </summary>
        public enum e_required_field : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "NONE", "", "", "")]
            none,
            [EditorMarkUp(EditorMarkUpFlags.None, "cause player", "", "", "")]
            cause_player,
            [EditorMarkUp(EditorMarkUpFlags.None, "cause team", "", "", "")]
            cause_team,
            [EditorMarkUp(EditorMarkUpFlags.None, "effect player", "", "", "")]
            effect_player,
            [EditorMarkUp(EditorMarkUpFlags.None, "effect team", "", "", "")]
            effect_team,
        }

        /// <summary>
        /// Separate from b_flags although both are short bit sets with a single bit 0;
        /// announcer_sound has value 1.
        /// </summary>
        [Flags]
        public enum b_sound_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "announcer sound", "", "", "")]
            announcer_sound = 1 << 0,
        }

        /// <summary>
        /// A new instance leaves every enum, int and float field at 0: no flags set, event
        /// game_start, audience cause_player, required field none, and zero duration and delay.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;

        [EditorMarkUp(EditorMarkUpFlags.BlockName, "event", "", "", "")]
        public e_event @event;

        [EditorMarkUp(EditorMarkUpFlags.BlockName, "audience", "", "", "")]
        public e_audience audience;

        [EditorMarkUp(EditorMarkUpFlags.None, "required field", "", "", "")]
        public e_required_field required_field;

        /// <summary>
        /// Typed as e_required_field rather than e_audience, so a stored 0 here means none, not
        /// cause_player, and each audience choice is numbered one higher than in the audience
        /// field.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "excluded audience", "", "", "")]
        public e_required_field excluded_audience;

        /// <summary>
        /// Whole seconds, per the "seconds" unit passed as the second markup argument; the int type
        /// allows no fractions.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "primary string duration", "seconds", "", "")]
        public int primary_string_duration;

        /// <summary>
        /// A float, so unlike the duration above it can hold fractional values; its label limits it
        /// to announcer sounds, the case that the announcer_sound bit in sound_flags marks.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "sound delay (announcer only)", "", "", "")]
        public float sound_delay__announcer_only;

        [EditorMarkUp(EditorMarkUpFlags.None, "sound flags", "", "", "")]
        public b_sound_flags sound_flags;

        /// <summary>
        /// Three consecutive 2-byte padding fields follow sound_flags, six bytes in all; in every
        /// padding field of this file the array length equals the size given to its Padding
        /// attribute.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public Byte[] _padding0 = new Byte[2];

        [Padding(PaddingType.Padding, 2)]
        public Byte[] _padding1 = new Byte[2];

        [Padding(PaddingType.Padding, 2)]
        public Byte[] _padding2 = new Byte[2];

        /// <summary>
        /// The display, primary and plural display strings are three separate string_id fields,
        /// each initialized by casting the integer 0 to string_id.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "display string", "", "", "")]
        public string_id display_string = (string_id)0;

        [EditorMarkUp(EditorMarkUpFlags.None, "primary string", "", "", "")]
        public string_id primary_string = (string_id)0;

        [EditorMarkUp(EditorMarkUpFlags.None, "plural display string", "", "", "")]
        public string_id plural_display_string = (string_id)0;

        /// <summary>
        /// The size expression evaluates to 24 + 4 = 28 bytes and is written identically in the
        /// attribute and in the array length, which keeps the two equal.
        /// </summary>
        [Padding(PaddingType.Padding, 24 + sizeof(Int32))]
        public byte[] _padding3 = new byte[24 + sizeof(Int32)];

        [Padding(PaddingType.Padding, 2)]
        public Byte[] _padding4 = new Byte[2];

        /// <summary>
        /// Initialized to a new TagReference so the field is non-null on a fresh block; the "snd!"
        /// argument to the TagReference attribute names the tag group this reference is declared
        /// for.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "sound", "", "", "")]
        [TagReference("snd!")]
        public TagReference sound = new TagReference();

        /// <summary>
        /// Holds one nested struct inline rather than a block of many elements; it is constructed
        /// along with the class and tagged "masd" through the TagStruct attribute.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "extra sounds", "", "", "")]
        [TagStruct("masd")]
        public sound_response_extra_sounds_struct_block extra_sounds = new sound_response_extra_sounds_struct_block();

        /// <summary>
        /// Two padding runs of 4 and 16 bytes sit between the extra sounds struct and the
        /// permutation block, 20 bytes in total.
        /// </summary>
        [Padding(PaddingType.Padding, 4)]
        public Byte[] _padding5 = new Byte[4];

        [Padding(PaddingType.Padding, 16)]
        public Byte[] _padding6 = new Byte[16];

        /// <summary>
        /// A tag_block holding sound_response_definition_block elements; it starts as a newly
        /// constructed instance, so the field is non-null on a fresh block.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "sound permutations", "", "", "")]
        public tag_block<sound_response_definition_block> sound_permutations = new tag_block<sound_response_definition_block>();
    };

    /// <summary>
    /// Same attributes and field sequence as game_engine_ctf_event_block, so a layout change made
    /// to one class is not reflected in the other unless repeated by hand.
    /// </summary>
    [TagBlockDefinition(168, 540, 244, 0, 4, 128)]
    public class game_engine_general_event_block
    {
        [Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "quantity message", "", "", "")]
            quantity_message = 1 << 0,
        }

        /// <summary>
        /// Numbered implicitly from kill at 0 to team_10_secs_to_win at 48, 49 members in all;
        /// unused1 (5) and unused2 (6) still occupy their numbers, so removing them would renumber
        /// _1_min_to_win from 7 to 5 and shift everything after it.
        /// </summary>
        public enum e_event : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "kill", "", "", "")]
            kill,
            [EditorMarkUp(EditorMarkUpFlags.None, "suicide", "", "", "")]
            suicide,
            [EditorMarkUp(EditorMarkUpFlags.None, "kill teammate", "", "", "")]
            kill_teammate,
            [EditorMarkUp(EditorMarkUpFlags.None, "victory", "", "", "")]
            victory,
            [EditorMarkUp(EditorMarkUpFlags.None, "team victory", "", "", "")]
            team_victory,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused1", "", "", "")]
            unused1,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused2", "", "", "")]
            unused2,
            /// <summary>
            /// C# identifiers cannot start with a digit, so labels such as "1 min to win" get a
            /// leading underscore while the markup string keeps the digit.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "1 min to win", "", "", "")]
            _1_min_to_win,
            [EditorMarkUp(EditorMarkUpFlags.None, "team 1 min to win", "", "", "")]
            team_1_min_to_win,
            [EditorMarkUp(EditorMarkUpFlags.None, "30 secs to win", "", "", "")]
            _30_secs_to_win,
            [EditorMarkUp(EditorMarkUpFlags.None, "team 30 secs to win", "", "", "")]
            team_30_secs_to_win,
            [EditorMarkUp(EditorMarkUpFlags.None, "player quit", "", "", "")]
            player_quit,
            [EditorMarkUp(EditorMarkUpFlags.None, "player joined", "", "", "")]
            player_joined,
            [EditorMarkUp(EditorMarkUpFlags.None, "killed by unknown", "", "", "")]
            killed_by_unknown,
            [EditorMarkUp(EditorMarkUpFlags.None, "30 minutes left", "", "", "")]
            _30_minutes_left,
            [EditorMarkUp(EditorMarkUpFlags.None, "15 minutes left", "", "", "")]
            _15_minutes_left,
            [EditorMarkUp(EditorMarkUpFlags.None, "5 minutes left", "", "", "")]
            _5_minutes_left,
            [EditorMarkUp(EditorMarkUpFlags.None, "1 minute left", "", "", "")]
            _1_minute_left,
            [EditorMarkUp(EditorMarkUpFlags.None, "time expired", "", "", "")]
            time_expired,
            [EditorMarkUp(EditorMarkUpFlags.None, "game over", "", "", "")]
            game_over,
            [EditorMarkUp(EditorMarkUpFlags.None, "respawn tick", "", "", "")]
            respawn_tick,
            [EditorMarkUp(EditorMarkUpFlags.None, "last respawn tick", "", "", "")]
            last_respawn_tick,
            [EditorMarkUp(EditorMarkUpFlags.None, "teleporter used", "", "", "")]
            teleporter_used,
            [EditorMarkUp(EditorMarkUpFlags.None, "player changed team", "", "", "")]
            player_changed_team,
            [EditorMarkUp(EditorMarkUpFlags.None, "player rejoined", "", "", "")]
            player_rejoined,
            [EditorMarkUp(EditorMarkUpFlags.None, "gained lead", "", "", "")]
            gained_lead,
            [EditorMarkUp(EditorMarkUpFlags.None, "gained team lead", "", "", "")]
            gained_team_lead,
            [EditorMarkUp(EditorMarkUpFlags.None, "lost lead", "", "", "")]
            lost_lead,
            [EditorMarkUp(EditorMarkUpFlags.None, "lost team lead", "", "", "")]
            lost_team_lead,
            [EditorMarkUp(EditorMarkUpFlags.None, "tied leader", "", "", "")]
            tied_leader,
            [EditorMarkUp(EditorMarkUpFlags.None, "tied team leader", "", "", "")]
            tied_team_leader,
            [EditorMarkUp(EditorMarkUpFlags.None, "round over", "", "", "")]
            round_over,
            [EditorMarkUp(EditorMarkUpFlags.None, "30 seconds left", "", "", "")]
            _30_seconds_left,
            [EditorMarkUp(EditorMarkUpFlags.None, "10 seconds left", "", "", "")]
            _10_seconds_left,
            /// <summary>
            /// Parenthesized labels become a double underscore in the identifier, as in
            /// kill__falling (34), kill__collision (35) and kill__melee (36).
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "kill (falling)", "", "", "")]
            kill__falling,
            [EditorMarkUp(EditorMarkUpFlags.None, "kill (collision)", "", "", "")]
            kill__collision,
            [EditorMarkUp(EditorMarkUpFlags.None, "kill (melee)", "", "", "")]
            kill__melee,
            [EditorMarkUp(EditorMarkUpFlags.None, "sudden death", "", "", "")]
            sudden_death,
            [EditorMarkUp(EditorMarkUpFlags.None, "player booted player", "", "", "")]
            player_booted_player,
            [EditorMarkUp(EditorMarkUpFlags.None, "kill (flag carrier)", "", "", "")]
            kill__flag_carrier,
            [EditorMarkUp(EditorMarkUpFlags.None, "kill (bomb carrier)", "", "", "")]
            kill__bomb_carrier,
            [EditorMarkUp(EditorMarkUpFlags.None, "kill (sticky grenade)", "", "", "")]
            kill__sticky_grenade,
            [EditorMarkUp(EditorMarkUpFlags.None, "kill (sniper)", "", "", "")]
            kill__sniper,
            [EditorMarkUp(EditorMarkUpFlags.None, "kill (st. melee)", "", "", "")]
            kill__st__melee,
            [EditorMarkUp(EditorMarkUpFlags.None, "boarded vehicle", "", "", "")]
            boarded_vehicle,
            [EditorMarkUp(EditorMarkUpFlags.None, "start team noti.", "", "", "")]
            start_team_noti,
            [EditorMarkUp(EditorMarkUpFlags.None, "telefrag", "", "", "")]
            telefrag,
            [EditorMarkUp(EditorMarkUpFlags.None, "10 secs to win", "", "", "")]
            _10_secs_to_win,
            /// <summary>
            /// Last member, value 48; appending a new event after it keeps all earlier numbers
            /// unchanged, while inserting one earlier would not.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "team 10 secs to win", "", "", "")]
            team_10_secs_to_win,
        }

        /// <summary>
        /// Same members and numbering as the CTF block's e_audience, but a distinct nested type, so
        /// values from the two classes need a cast to be compared.
        /// </summary>
        public enum e_audience : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "cause player", "", "", "")]
            cause_player,
            [EditorMarkUp(EditorMarkUpFlags.None, "cause team", "", "", "")]
            cause_team,
            [EditorMarkUp(EditorMarkUpFlags.None, "effect player", "", "", "")]
            effect_player,
            [EditorMarkUp(EditorMarkUpFlags.None, "effect team", "", "", "")]
            effect_team,
            [EditorMarkUp(EditorMarkUpFlags.None, "all", "", "", "")]
            all,
        }

        /// <summary>
        /// Also starts with none at 0, one above e_audience for each matching name, exactly as in
        /// the CTF block.
        /// </summary>
        public enum e_required_field : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "NONE", "", "", "")]
            none,
            [EditorMarkUp(EditorMarkUpFlags.None, "cause player", "", "", "")]
            cause_player,
            [EditorMarkUp(EditorMarkUpFlags.None, "cause team", "", "", "")]
            cause_team,
            [EditorMarkUp(EditorMarkUpFlags.None, "effect player", "", "", "")]
            effect_player,
            [EditorMarkUp(EditorMarkUpFlags.None, "effect team", "", "", "")]
            effect_team,
        }

        [Flags]
        public enum b_sound_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "announcer sound", "", "", "")]
            announcer_sound = 1 << 0,
        }

        /// <summary>
        /// As in the CTF block, a new instance leaves these enum fields at 0, which here makes the
        /// event kill rather than game_start.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;

        [EditorMarkUp(EditorMarkUpFlags.BlockName, "event", "", "", "")]
        public e_event @event;

        [EditorMarkUp(EditorMarkUpFlags.BlockName, "audience", "", "", "")]
        public e_audience audience;

        [EditorMarkUp(EditorMarkUpFlags.None, "required field", "", "", "")]
        public e_required_field required_field;

        /// <summary>
        /// Same e_required_field typing as the CTF block: effect_player is stored as 3 here but as
        /// 2 in the audience field.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "excluded audience", "", "", "")]
        public e_required_field excluded_audience;

        [EditorMarkUp(EditorMarkUpFlags.None, "primary string duration", "seconds", "", "")]
        public int primary_string_duration;

        [EditorMarkUp(EditorMarkUpFlags.None, "sound delay (announcer only)", "", "", "")]
        public float sound_delay__announcer_only;

        [EditorMarkUp(EditorMarkUpFlags.None, "sound flags", "", "", "")]
        public b_sound_flags sound_flags;

        /// <summary>
        /// Padding sizes below repeat the CTF block exactly: 6 bytes after sound_flags, 28 and then
        /// 2 after the strings, and 4 plus 16 before the permutation block.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public Byte[] _padding0 = new Byte[2];

        [Padding(PaddingType.Padding, 2)]
        public Byte[] _padding1 = new Byte[2];

        [Padding(PaddingType.Padding, 2)]
        public Byte[] _padding2 = new Byte[2];

        [EditorMarkUp(EditorMarkUpFlags.None, "display string", "", "", "")]
        public string_id display_string = (string_id)0;

        [EditorMarkUp(EditorMarkUpFlags.None, "primary string", "", "", "")]
        public string_id primary_string = (string_id)0;

        [EditorMarkUp(EditorMarkUpFlags.None, "plural display string", "", "", "")]
        public string_id plural_display_string = (string_id)0;

        /// <summary>
        /// 24 + sizeof(Int32) is a compile-time constant of 28, usable as an attribute argument
        /// because sizeof of a built-in type is constant.
        /// </summary>
        [Padding(PaddingType.Padding, 24 + sizeof(Int32))]
        public byte[] _padding3 = new byte[24 + sizeof(Int32)];

        [Padding(PaddingType.Padding, 2)]
        public Byte[] _padding4 = new Byte[2];

        /// <summary>
        /// Constructed eagerly like the CTF block's sound field, with the same "snd!" group given
        /// to its TagReference attribute.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "sound", "", "", "")]
        [TagReference("snd!")]
        public TagReference sound = new TagReference();

        /// <summary>
        /// The "masd" struct is created once per event block instance, so each block carries its
        /// own extra sounds object.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "extra sounds", "", "", "")]
        [TagStruct("masd")]
        public sound_response_extra_sounds_struct_block extra_sounds = new sound_response_extra_sounds_struct_block();

        [Padding(PaddingType.Padding, 4)]
        public Byte[] _padding5 = new Byte[4];

        [Padding(PaddingType.Padding, 16)]
        public Byte[] _padding6 = new Byte[16];

        /// <summary>
        /// The only tag_block field in each class and the last field declared, so any field
        /// appended to this class goes after it.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "sound permutations", "", "", "")]
        public tag_block<sound_response_definition_block> sound_permutations = new tag_block<sound_response_definition_block>();
    };
}
