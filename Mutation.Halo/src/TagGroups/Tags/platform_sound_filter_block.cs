/*
 * Describes one platform sound filter: a filter type, a filter width, and four "spl1"
 * playback-parameter structs for frequency and gain on the left and right channels. Explanation
 * fields sit between the data fields to carry help text for the editor. The first explanation
 * spells out the gain ranges and how mono and stereo sounds use the two channel filters. Each
 * later explanation gives the unit of the parameter that follows it.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    #region Supporting Classes
    [TagBlockDefinition(72, 72, 72, 0, 4, 1)]
    public class platform_sound_filter_block
    {
        /// <summary>
        /// Stored as an int. Value 2 selects both filter kinds and, by its label and the
        /// explanation below, is valid only for mono sounds, where the left filter drives the DLS2
        /// parameters and the right filter drives the parametric EQ.
        /// </summary>
        public enum e_filter_type : int
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "parametric EQ", "", "", "")]
            parametric_eq = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "DLS2", "", "", "")]
            dls2 = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "both (only valid for mono)", "", "", "")]
            both__only_valid_for_mono = 2,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "filter type", "", "", "")]
        public e_filter_type filter_type;
        /// <summary>
        /// The [0,7] range appears only as the editor's unit text and in a trailing comment, which
        /// allows eight width steps; nothing in this class checks the value.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "filter width", "[0,7]", "", "")]
        public int filter_width;  // [0,7]
        public Explanation _explanationField0 = new Explanation("parameter description", "DLS2 filtering:\n" +
            "    resonance gain range: [0, 22.5] dB\n" +
            "\n" +
            "parametric EQ:\n" +
            "    gain range: [-64, 14] dB\n" +
            "\n" +
            "for mono sounds:\n" +
            "    the left filter controls the DLS 2 parameters\n" +
            "    the right filter controls the Parametric EQ parameters\n" +
            "\n" +
            "for stereo sounds:\n" +
            "    both left and right channels must have the same filter\n" +
            "    i.e., filter type both is invalid");
        /// <summary>
        /// The frequency explanations give Hz in [0,8000], but the gain ones give only dB, so the
        /// gain bounds come from the first explanation: [0, 22.5] for DLS2 resonance and [-64, 14]
        /// for parametric EQ.
        /// </summary>
        public Explanation _explanationField1 = new Explanation("left filter frequency", "in Hz [0,8000]");
        /// <summary>
        /// All four channel parameters share the spl1 struct type, so left and right, frequency and
        /// gain differ only by their position and labels.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "left filter frequency", "", "", "")]
        [TagStruct("spl1")]
        public sound_playback_parameter_definition_block left_filter_frequency = new sound_playback_parameter_definition_block();
        public Explanation _explanationField2 = new Explanation("left filter gain", "in dB");
        [EditorMarkUp(EditorMarkUpFlags.None, "left filter gain", "", "", "")]
        [TagStruct("spl1")]
        public sound_playback_parameter_definition_block left_filter_gain = new sound_playback_parameter_definition_block();
        public Explanation _explanationField3 = new Explanation("right filter frequency", "in Hz [0,8000]");
        [EditorMarkUp(EditorMarkUpFlags.None, "right filter frequency", "", "", "")]
        [TagStruct("spl1")]
        public sound_playback_parameter_definition_block right_filter_frequency = new sound_playback_parameter_definition_block();
        /// <summary>
        /// For stereo sounds, the explanation requires the right filter to be set up the same way
        /// as the left and rules out filter type both.
        /// </summary>
        public Explanation _explanationField4 = new Explanation("right filter gain", "in dB");
        [EditorMarkUp(EditorMarkUpFlags.None, "right filter gain", "", "", "")]
        [TagStruct("spl1")]
        public sound_playback_parameter_definition_block right_filter_gain = new sound_playback_parameter_definition_block();
    }
    #endregion
}
