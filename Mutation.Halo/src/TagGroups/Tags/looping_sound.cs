/*
 * Describes the two block layouts a looping sound tag is built from: a track block with gains,
 * fade times, an output choice and sound references for the start, loop, stop and alternate
 * phases, and a detail block for one sound replayed at random intervals and random positions.
 * Neither class has logic. Each field's attributes carry its editor label and units, and for
 * references its required tag group. Field initializers give every new block its own reference
 * objects.
 */
using System;
using System.Linq;

using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// One track of the loop; besides the plain numeric settings it holds seven references, and
    /// each one is restricted by its TagReference attribute to the "snd!" group.
    /// </summary>
    [TagBlockDefinition(88, 212, 144, 1, 4, 3)]
    public class looping_sound_track_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        /// <summary>
        /// Bit flags backed by uint with one bit per member, so they combine: fade_in_at_start |
        /// crossfade_alt_loop gives 1 + 4 = 5. Only bits 0 through 4 are named.
        /// </summary>
        [Flags]
        public enum b_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "fade in at start", "", "the loop sound should fade in while the start sound is playing.", "")]
            fade_in_at_start = 1u << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "fade out at stop", "", "the loop sound should fade out while the stop sound is playing.", "")]
            fade_out_at_stop = 1u << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "crossfade alt loop", "", "when the sound changes to the alternate version,  .", "")]
            crossfade_alt_loop = 1u << 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "master surround sound track", "", "", "")]
            master_surround_sound_track = 1u << 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "fade out at alt stop", "", "", "")]
            fade_out_at_alt_stop = 1u << 4,
        }
        /// <summary>
        /// Gain and both fade durations are plain floats; their units exist only in the markup, and
        /// nothing here enforces a range.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "gain", "dB", "", "")]
        public float gain;

        [EditorMarkUp(EditorMarkUpFlags.None, "fade in duration", "seconds", "", "")]
        public float fade_in_duration;

        [EditorMarkUp(EditorMarkUpFlags.None, "fade out duration", "seconds", "", "")]
        public float fade_out_duration;
        [EditorMarkUp(EditorMarkUpFlags.None, "output effect", "", "", "")]
        public e_output_effect output_effect;
        /// <summary>
        /// Stored as a 16-bit short with named values 0 through 3; C# still allows any other short
        /// to be cast in, and that value has no named member.
        /// </summary>
        public enum e_output_effect : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
            none = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "output front speakers", "", "", "")]
            output_front_speakers = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "output rear speakers", "", "", "")]
            output_rear_speakers = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "output center speakers", "", "", "")]
            output_center_speakers = 3,
        }
        [EditorMarkUp(EditorMarkUpFlags.None, "alt crossfade duration", "seconds", "", "")]
        public float alt_crossfade_duration;

        [EditorMarkUp(EditorMarkUpFlags.None, "alt fade out duration", "seconds", "", "")]
        public float alt_fade_out_duration;

        /// <summary>
        /// The only field in this block flagged BlockName.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
        public string_id name = (string_id)0;

        /// <summary>
        /// in and out are C# keywords, so the @ prefix is needed to use them as field names; each
        /// reference field starts as its own new TagReference rather than null.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "in", "", "", "")]
        [TagReference("snd!")]
        public TagReference @in = new TagReference();

        [EditorMarkUp(EditorMarkUpFlags.None, "loop", "", "", "")]
        [TagReference("snd!")]
        public TagReference loop = new TagReference();

        [EditorMarkUp(EditorMarkUpFlags.None, "out", "", "", "")]
        [TagReference("snd!")]
        public TagReference @out = new TagReference();

        [EditorMarkUp(EditorMarkUpFlags.None, "alt loop", "", "", "")]
        [TagReference("snd!")]
        public TagReference alt_loop = new TagReference();

        [EditorMarkUp(EditorMarkUpFlags.None, "alt out", "", "", "")]
        [TagReference("snd!")]
        public TagReference alt_out = new TagReference();

        /// <summary>
        /// Each padding array is allocated at the length its Padding attribute states, 12 and 2
        /// bytes here; keep the two numbers in step when editing.
        /// </summary>
        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding0 = new byte[12];

        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding1 = new byte[2];

        [EditorMarkUp(EditorMarkUpFlags.None, "alt trans in", "", "", "")]
        [TagReference("snd!")]
        public TagReference alt_trans_in = new TagReference();

        [EditorMarkUp(EditorMarkUpFlags.None, "alt trans out", "", "", "")]
        [TagReference("snd!")]
        public TagReference alt_trans_out = new TagReference();

        /// <summary>
        /// Empty: all defaults come from the field initializers above.
        /// </summary>
        public looping_sound_track_block()
        {
        }
    }
    /// <summary>
    /// Detail block: one sound played again and again, with ranges for the delay between plays and
    /// for its yaw, pitch and distance.
    /// </summary>
    [TagBlockDefinition(52, 176, 60, 1, 4, 12)]
    public class looping_sound_detail_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "random period bounds", "seconds", "the time between successive playings of this sound will be randomly selected from this range.", "")]
        public RealBounds random_period_bounds;

        /// <summary>
        /// Unnamed float with no EditorMarkUp attribute, so it gets no editor label; it sits
        /// between the period bounds and the flags.
        /// </summary>
        public float _noNameField0;

        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        /// <summary>
        /// Three single-bit flags with values 1, 2 and 4; both alternate flags can be set together,
        /// giving 3, and nothing here prevents that.
        /// </summary>
        [Flags]
        public enum b_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "don't play with alternate", "", "", "")]
            don_t_play_with_alternate = 1u << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "don't play without alternate", "", "", "")]
            don_t_play_without_alternate = 1u << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "start immediately with loop", "", "", "")]
            start_immediately_with_loop = 1u << 2,
        }
        [EditorMarkUp(EditorMarkUpFlags.None, "yaw bounds", "degrees", "the sound's position along the horizon will be randomly selected from this range.", "")]
        public AngleBounds yaw_bounds;

        [EditorMarkUp(EditorMarkUpFlags.None, "pitch bounds", "degrees", "the sound's position above (positive values) or below (negative values) the horizon will be randomly selected from this range.", "")]
        public AngleBounds pitch_bounds;

        [EditorMarkUp(EditorMarkUpFlags.None, "distance bounds", "world units", "the sound's distance (from its spatialized looping sound or from the listener if the looping sound is stereo) will be randomly selected from this range.", "")]
        public RealBounds distance_bounds;

        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
        public string_id name = (string_id)0;

        [EditorMarkUp(EditorMarkUpFlags.None, "sound", "", "", "")]
        [TagReference("snd!")]
        public TagReference sound = new TagReference();

        /// <summary>
        /// Both Explanation fields hold only heading and help text and are declared after the data
        /// fields they describe, not beside them.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("frequency of play", "");

        public Explanation _explanationField1 = new Explanation("random spatialization", "if the sound specified above is not stereo it will be randomly spatialized according to the following constraints. if both lower and upper bounds are zero for any of the following fields, the sound's position will be randomly selected from all possible directions or distances.");

        public looping_sound_detail_block()
        {
        }
    }
}
