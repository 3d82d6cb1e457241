/*
 * Describes one sound effect function with two selectors taken from the same four-value enum, a
 * time period in seconds, and a nested mapping function struct tagged "MAPP".
 */
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    #region Supporting Classes
    [TagBlockDefinition(16, 16, 20, 0, 4, 16)]
    public class platform_sound_effect_function_block
    {
        /// <summary>
        /// Backed by short, so each selector field takes two bytes; the values run from 0 to 3 with
        /// no gaps.
        /// </summary>
        public enum e_input : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "zero", "", "", "")]
            zero = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "time", "", "", "")]
            time = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "scale", "", "", "")]
            scale = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "rolloff", "", "", "")]
            rolloff = 3,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "input", "", "", "")]
        public e_input input;
        /// <summary>
        /// Range reuses e_input instead of a separate enum, so it accepts exactly the same four
        /// choices as input: zero, time, scale and rolloff.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "range", "", "", "")]
        public e_input range;
        [EditorMarkUp(EditorMarkUpFlags.None, "time period", " seconds", "", "")]
        public float time_period;
        [EditorMarkUp(EditorMarkUpFlags.None, "function", "", "", "")]
        [TagStruct("MAPP")]
        public mapping_function_block function = new mapping_function_block();
    }
    #endregion
}
