/*
 * Declares the editable field layout of one vocalization entry: settings for priority, gaze,
 * perception, timing, weighting and emotion, three string_id names, and two nested blocks for
 * responses and child vocalizations. Every field and enum member carries an EditorMarkUp attribute
 * whose arguments are flags, a display name, a units or range string and, for some, help text. Six
 * enum types nested in the class supply the choice lists. All of them except the flags enum are
 * backed by short, and several are shared by pairs of fields. The class has no methods, only
 * public fields with their initializers.
 */
using System;
using System.ComponentModel;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Block-level metadata given as six numeric arguments; no member of this class refers to them.
    /// </summary>
    [TagBlockDefinition(0x60, 0x1D4, 0x68, 0x01, 0x04, 0x01F4)]
    public class vocalization_definitions_block_2
    {
        /// <summary>
        /// This is the only field flagged ReadOnly, so the editor shows it but flags it as not
        /// meant for editing; as a short its range is -32768 to 32767.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "parent index", "")]
        public short parent_index;
        /// <summary>
        /// Stored as a short through e_priority, so the values 0 (none) to 15 (death) have names,
        /// and any other short has none.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "priority", "")]
        public e_priority priority;
        /// <summary>
        /// Bit set over b_flags, where any mix of the three bits is valid; for example, immediate |
        /// cancel_low_priority stores 5.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "")]
        public b_flags flags;

        /// <summary>
        /// [Flags] lets the members combine with |. Each member is a distinct power of two (1, 2,
        /// 4), which leaves the upper 29 bits of the uint without names.
        /// </summary>
        [Flags]
        public enum b_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "immediate", "")]
            immediate = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "interrupt", "")]
            interrupt = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "cancel low priority", "")]
            cancel_low_priority = 1 << 2
        }

        /// <summary>
        /// Both glance fields share e_glance_behavior, so a member added to that enum is offered
        /// for the speaker and the recipient alike.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "glance behavior", "", "how does the speaker of this vocalization direct his gaze?")]
        public e_glance_behavior glance_behavior;
        [EditorMarkUp(EditorMarkUpFlags.None, "glance recipient behavior", "", "how does someone who hears me behave?")]
        public e_glance_behavior glance_recipient_behavior;
        /// <summary>
        /// Three choices: 0 is none, 1 is speaker and 2 is listener.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "perception type", "")]
        public e_perception_type perception_type;
        [EditorMarkUp(EditorMarkUpFlags.None, "max combat status", "")]
        public e_max_combat_status max_combat_status;
        [EditorMarkUp(EditorMarkUpFlags.None, "animation impulse", "")]
        public e_animation_impulse animation_impulse;
        /// <summary>
        /// Reuses e_priority, so it takes values from the same 0 to 15 list as priority.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "overlap priority", "")]
        public e_priority overlap_priority;

        /// <summary>
        /// Unlike the other delays, this one is labelled in minutes rather than seconds, so a
        /// stored 0.5 appears in the editor as half a minute.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "sound repetition delay", "minutes", "Minimum delay time between playing the same permutation")]
        public float sound_repetition_delay;
        [EditorMarkUp(EditorMarkUpFlags.None, "allowable queue delay", "seconds", "How long to wait to actually start the vocalization")]
        public float allowable_queue_delay;
        /// <summary>
        /// The double underscore in the name stands where the display name has a period and a
        /// space; post_voc__delay follows the same pattern.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "pre voc. delay", "seconds", "How long to wait to actually start the vocalization")]
        public float pre_voc__delay;
        [EditorMarkUp(EditorMarkUpFlags.None, "notification delay", "seconds", "How long into the vocalization the AI should be notified")]
        public float notification_delay;
        [EditorMarkUp(EditorMarkUpFlags.None, "post voc. delay", "seconds", "How long speech is suppressed in the speaking unit after vocalizing")]
        public float post_voc__delay;
        [EditorMarkUp(EditorMarkUpFlags.None, "repeat delay", "seconds", "How long before the same vocalization can be repeated")]
        public float repeat_delay;

        /// <summary>
        /// The [0-1] range appears only in the units string of the markup; the field is a plain
        /// float and accepts any value.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "weight", "[0-1]", "Inherent weight of this vocalization")]
        public float weight;

        /// <summary>
        /// Both freeze times pass an empty units string, unlike the delay fields above, which are
        /// marked seconds or minutes.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "speaker freeze time", "", "speaker won't move for the given amount of time")]
        public float speaker_freeze_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "listener freeze time", "", "listener won't move for the given amount of time (from start of vocalization)")]
        public float listener_freeze_time;

        /// <summary>
        /// Speaker and listener emotion share e_speaker_emotion despite its name, so the listener
        /// field takes the same 14 values.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "speaker emotion", "")]
        public e_speaker_emotion speaker_emotion;
        [EditorMarkUp(EditorMarkUpFlags.None, "listener emotion", "")]
        public e_speaker_emotion listener_emotion;
        [EditorMarkUp(EditorMarkUpFlags.None, "player skip fraction", "")]
        public float player_skip_fraction;
        [EditorMarkUp(EditorMarkUpFlags.None, "skip fraction", "")]
        public float skip_fraction; 

        /// <summary>
        /// This is the only field flagged BlockName, which marks it as the name for each entry. All
        /// three string_id fields start at 0 through an int initializer.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "vocalization", "")]
        public string_id vocalization = 0;
        [EditorMarkUp(EditorMarkUpFlags.None, "parent vocalization", "")]
        public string_id parent_vocalization = 0;
        [EditorMarkUp(EditorMarkUpFlags.None, "Sample line", "")]
        public string_id sample_line = 0;

        /// <summary>
        /// Both nested blocks are created empty at construction, so neither field is null on a
        /// fresh instance. The field name keeps the spelling of its display name.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "reponses", "")]
        public tag_block<response_block> reponses = new tag_block<response_block>();
        /// <summary>
        /// Child entries use a separate class, vocalization_definitions_block_3, so this type does
        /// not nest inside itself.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "children", "")]
        public tag_block<vocalization_definitions_block_3> children = new tag_block<vocalization_definitions_block_3>();

        /// <summary>
        /// Members take implicit values from 0 upward in declaration order. Inserting or reordering
        /// one changes the number behind every later name, so values already saved as numbers would
        /// map to different names.
        /// </summary>
        public enum e_priority : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "none", "")]
            none,
            [EditorMarkUp(EditorMarkUpFlags.None, "recall", "")]
            recall,
            [EditorMarkUp(EditorMarkUpFlags.None, "idle", "")]
            idle,
            [EditorMarkUp(EditorMarkUpFlags.None, "comment", "")]
            comment,
            [EditorMarkUp(EditorMarkUpFlags.None, "idle_response", "")]
            idle_response,
            [EditorMarkUp(EditorMarkUpFlags.None, "postcombat", "")]
            postcombat,
            [EditorMarkUp(EditorMarkUpFlags.None, "combat", "")]
            combat,
            [EditorMarkUp(EditorMarkUpFlags.None, "status", "")]
            status,
            [EditorMarkUp(EditorMarkUpFlags.None, "respond", "")]
            respond,
            [EditorMarkUp(EditorMarkUpFlags.None, "warn", "")]
            warn,
            [EditorMarkUp(EditorMarkUpFlags.None, "act", "")]
            act,
            [EditorMarkUp(EditorMarkUpFlags.None, "react", "")]
            react,
            [EditorMarkUp(EditorMarkUpFlags.None, "involuntary", "")]
            involuntary,
            [EditorMarkUp(EditorMarkUpFlags.None, "scream", "")]
            scream,
            [EditorMarkUp(EditorMarkUpFlags.None, "scripted", "")]
            scripted,
            [EditorMarkUp(EditorMarkUpFlags.None, "death", "")]
            death
        }
        /// <summary>
        /// NONE is 0, and the six glance kinds take 1 to 6, pairing subject, cause and friend each
        /// with short and long.
        /// </summary>
        public enum e_glance_behavior : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "NONE", "")]
            none,
            [EditorMarkUp(EditorMarkUpFlags.None, "glance subject short", "")]
            glance_subject_short,
            [EditorMarkUp(EditorMarkUpFlags.None, "glance subject long", "")]
            glance_subject_long,
            [EditorMarkUp(EditorMarkUpFlags.None, "glance cause short", "")]
            glance_cause_short,
            [EditorMarkUp(EditorMarkUpFlags.None, "glance cause long", "")]
            glance_cause_long,
            [EditorMarkUp(EditorMarkUpFlags.None, "glance friend short", "")]
            glance_friend_short,
            [EditorMarkUp(EditorMarkUpFlags.None, "glance friend long", "")]
            glance_friend_long
        }
        /// <summary>
        /// Backed by short like the other choice enums, so each stored value takes two bytes.
        /// </summary>
        public enum e_perception_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "none", "")]
            none,
            [EditorMarkUp(EditorMarkUpFlags.None, "speaker", "")]
            speaker,
            [EditorMarkUp(EditorMarkUpFlags.None, "listener", "")]
            listener
        }
        /// <summary>
        /// Ten states, numbered 0 (asleep) to 9 (dangerous) by declaration order.
        /// </summary>
        public enum e_max_combat_status : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "asleep", "")]
            asleep,
            [EditorMarkUp(EditorMarkUpFlags.None, "idle", "")]
            idle,
            [EditorMarkUp(EditorMarkUpFlags.None, "alert", "")]
            alert,
            [EditorMarkUp(EditorMarkUpFlags.None, "active", "")]
            active,
            [EditorMarkUp(EditorMarkUpFlags.None, "uninspected", "")]
            uninspected,
            [EditorMarkUp(EditorMarkUpFlags.None, "definite", "")]
            definite,
            [EditorMarkUp(EditorMarkUpFlags.None, "certain", "")]
            certain,
            [EditorMarkUp(EditorMarkUpFlags.None, "visible", "")]
            visible,
            [EditorMarkUp(EditorMarkUpFlags.None, "clear_los", "")]
            clear_los,
            [EditorMarkUp(EditorMarkUpFlags.None, "dangerous", "")]
            dangerous
        }
        /// <summary>
        /// Display names use hyphens where the identifiers use underscores, as in surprise-front
        /// for surprise_front; values run from 0 to 11.
        /// </summary>
        public enum e_animation_impulse : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "none", "")]
            none,
            [EditorMarkUp(EditorMarkUpFlags.None, "shakefist", "")]
            shakefist,
            [EditorMarkUp(EditorMarkUpFlags.None, "cheer", "")]
            cheer,
            [EditorMarkUp(EditorMarkUpFlags.None, "surprise-front", "")]
            surprise_front,
            [EditorMarkUp(EditorMarkUpFlags.None, "surprise-back", "")]
            surprise_back,
            [EditorMarkUp(EditorMarkUpFlags.None, "taunt", "")]
            taunt,
            [EditorMarkUp(EditorMarkUpFlags.None, "brace", "")]
            brace,
            [EditorMarkUp(EditorMarkUpFlags.None, "point", "")]
            point,
            [EditorMarkUp(EditorMarkUpFlags.None, "hold", "")]
            hold,
            [EditorMarkUp(EditorMarkUpFlags.None, "wave", "")]
            wave,
            [EditorMarkUp(EditorMarkUpFlags.None, "advance", "")]
            advance,
            [EditorMarkUp(EditorMarkUpFlags.None, "fallback", "")]
            fallback
        }
        /// <summary>
        /// Fourteen emotions, from none at 0 to pain at 13; the listener_emotion field uses this
        /// list as well.
        /// </summary>
        public enum e_speaker_emotion : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "none", "")]
            none,
            [EditorMarkUp(EditorMarkUpFlags.None, "asleep", "")]
            asleep,
            [EditorMarkUp(EditorMarkUpFlags.None, "amorous", "")]
            amorous,
            [EditorMarkUp(EditorMarkUpFlags.None, "happy", "")]
            happy,
            [EditorMarkUp(EditorMarkUpFlags.None, "inquisitive", "")]
            inquisitive,
            [EditorMarkUp(EditorMarkUpFlags.None, "repulsed", "")]
            repulsed,
            [EditorMarkUp(EditorMarkUpFlags.None, "disappointed", "")]
            disappointed,
            [EditorMarkUp(EditorMarkUpFlags.None, "shocked", "")]
            shocked,
            [EditorMarkUp(EditorMarkUpFlags.None, "scared", "")]
            scared,
            [EditorMarkUp(EditorMarkUpFlags.None, "arrogant", "")]
            arrogant,
            [EditorMarkUp(EditorMarkUpFlags.None, "annoyed", "")]
            annoyed,
            [EditorMarkUp(EditorMarkUpFlags.None, "angry", "")]
            angry,
            [EditorMarkUp(EditorMarkUpFlags.None, "pensive", "")]
            pensive,
            [EditorMarkUp(EditorMarkUpFlags.None, "pain", "")]
            pain
        }
    }
}
