/*
 * Describes a sound filter LFO as four spl1 playback-parameter structs: delay, frequency, cutoff
 * modulation and gain modulation. Each struct is preceded by an Explanation that gives its unit
 * and range, because the unit text in each struct's own markup is empty.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    #region Supporting Classes
    [TagBlockDefinition(64, 64, 64, 0, 4, 1)]
    public class platform_sound_filter_lfo_block
    {
        public Explanation _explanationField0 = new Explanation("delay", "in seconds");
        [EditorMarkUp(EditorMarkUpFlags.None, "delay", "", "", "")]
        [TagStruct("spl1")]
        public sound_playback_parameter_definition_block delay = new sound_playback_parameter_definition_block();     // s
        /// <summary>
        /// Frequency is limited to [0, 43.7] Hz, and delay is in seconds, which matches the
        /// trailing s and Hz comments on those fields.
        /// </summary>
        public Explanation _explanationField1 = new Explanation("frequency", "in Hz[0,43.7]");
        [EditorMarkUp(EditorMarkUpFlags.None, "frequency", "", "", "")]
        [TagStruct("spl1")]
        public sound_playback_parameter_definition_block frequency = new sound_playback_parameter_definition_block();     // Hz
        /// <summary>
        /// Cutoff modulation is measured in octaves across [-8, 8]. One octave is a factor of two
        /// in frequency.
        /// </summary>
        public Explanation _explanationField2 = new Explanation("cutoff modulation", "octaves[-8,8]");
        [EditorMarkUp(EditorMarkUpFlags.None, "cutoff modulation", "", "", "")]
        [TagStruct("spl1")]
        public sound_playback_parameter_definition_block cutoff_modulation = new sound_playback_parameter_definition_block();
        /// <summary>
        /// Gain modulation is measured in dB across [-16, 16], a span that is symmetric around
        /// zero.
        /// </summary>
        public Explanation _explanationField3 = new Explanation("gain modulation", "dB[-16,16]");
        [EditorMarkUp(EditorMarkUpFlags.None, "gain modulation", "", "", "")]
        [TagStruct("spl1")]
        public sound_playback_parameter_definition_block gain_modulation = new sound_playback_parameter_definition_block();
    }
    #endregion
}
