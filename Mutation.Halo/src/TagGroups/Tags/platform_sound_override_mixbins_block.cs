/*
 * Declares one mixbin override entry: an int-backed mixbin selector and a gain in dB for that
 * mixbin. The enum lists thirteen destinations with contiguous values 0 to 12. These are five
 * speaker positions, low frequency, reverb, four 3d positions and two default speaker groups.
 */
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    #region Supporting Classes
    [TagBlockDefinition(8, 8, 8, 0, 4, 8)]
    public class platform_sound_override_mixbins_block
    {
        /// <summary>
        /// Backed by int, so the selector alone takes four bytes and the gain float takes another
        /// four.
        /// </summary>
        public enum e_mixbin : int
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "front left", "", "", "")]
            front_left = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "front right", "", "", "")]
            front_right = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "back left", "", "", "")]
            back_left = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "back right", "", "", "")]
            back_right = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "center", "", "", "")]
            center = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "low frequency", "", "", "")]
            low_frequency = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "reverb", "", "", "")]
            reverb = 6,
            /// <summary>
            /// The 3d entries repeat the four corner positions under separate values 7 to 10. Their
            /// identifiers start with an underscore because a C# name cannot begin with a digit.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "3d front left", "", "", "")]
            _3d_front_left = 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "3d front right", "", "", "")]
            _3d_front_right = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "3d back left", "", "", "")]
            _3d_back_left = 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "3d back right", "", "", "")]
            _3d_back_right = 10,
            /// <summary>
            /// Values 11 and 12 name groups of speakers rather than a single position.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "default left speakers", "", "", "")]
            default_left_speakers = 11,
            [EditorMarkUp(EditorMarkUpFlags.None, "default right speakers", "", "", "")]
            default_right_speakers = 12,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "mixbin", "", "", "")]
        public e_mixbin mixbin;
        /// <summary>
        /// Gain carries dB as its unit text. Zero dB leaves the level unchanged, and each 6 dB step
        /// roughly doubles the amplitude.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "gain", "dB", "", "")]
        public float gain;
    }
    #endregion
}
