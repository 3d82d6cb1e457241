/*
 * Defines the sound mix tag: a set of dB gains for stereo and speaker-channel mixes, plus a nested
 * global mix struct with further gains and fade timings for solo-player and game-music
 * transitions. Both classes hold data only. The root class is a TagInstance registered under the
 * "snmx" group tag, and the global mix is embedded through its TagStruct attribute instead of
 * being a separate tag. Explanation fields supply the editor headings and text.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Root of the tag group; its second tag string is empty here, whereas sound_scenery gives
    /// "obje".
    /// </summary>
    [TagGroupDefinition(88, 88, 88, 0, "snmx", "", "sound_mix")]
    [TagBlockDefinition(88, 88, 88, 0, 4, 1)]
    public class sound_mix_block : TagInstance
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "left stereo gain", "dB", "", "")]
        public float left_stereo_gain;

        [EditorMarkUp(EditorMarkUpFlags.None, "right stereo gain", "dB", "", "")]
        public float right_stereo_gain;

        /// <summary>
        /// Three left/right pairs share identical editor labels; only the numeric suffix in the
        /// field name tells them apart in code.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "left stereo gain", "dB", "", "")]
        public float left_stereo_gain1;

        [EditorMarkUp(EditorMarkUpFlags.None, "right stereo gain", "dB", "", "")]
        public float right_stereo_gain1;

        [EditorMarkUp(EditorMarkUpFlags.None, "left stereo gain", "dB", "", "")]
        public float left_stereo_gain2;

        [EditorMarkUp(EditorMarkUpFlags.None, "right stereo gain", "dB", "", "")]
        public float right_stereo_gain2;

        [EditorMarkUp(EditorMarkUpFlags.None, "front speaker gain", "dB", "", "")]
        public float front_speaker_gain;

        [EditorMarkUp(EditorMarkUpFlags.None, "rear speaker gain", "dB", "", "")]
        public float rear_speaker_gain;

        /// <summary>
        /// Same for the two front/rear pairs: the labels repeat, and the suffix 1 marks the second
        /// pair.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "front speaker gain", "dB", "", "")]
        public float front_speaker_gain1;

        [EditorMarkUp(EditorMarkUpFlags.None, "rear speaker gain", "dB", "", "")]
        public float rear_speaker_gain1;

        /// <summary>
        /// Six Explanation fields follow the gains as a group; no code here ties a heading to
        /// particular fields.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("first person left side mix", "for first person sounds to the left of you");

        public Explanation _explanationField1 = new Explanation("first person middle mix", "for first person sounds between your ears");

        public Explanation _explanationField2 = new Explanation("first person right side mix", "for first person sounds to the right of you");

        public Explanation _explanationField3 = new Explanation("first person stereo mix", "");

        public Explanation _explanationField4 = new Explanation("ambient stereo mix", "");

        public Explanation _explanationField5 = new Explanation("global mix", "");

        /// <summary>
        /// Initialized to a new struct, so a freshly built sound_mix never has a null global_mix.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "global mix", "", "", "")]
        [TagStruct("sngl")]
        public sound_global_mix_struct_block global_mix = new sound_global_mix_struct_block();
    }
    /// <summary>
    /// Embedded struct type; it has a block definition but, unlike the root, no group definition
    /// and no TagInstance base.
    /// </summary>
    [TagBlockDefinition(48, 48, 48, 0, 4, 1)]
    public class sound_global_mix_struct_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "mono unspatialized gain", "dB", "", "")]
        public float mono_unspatialized_gain;

        [EditorMarkUp(EditorMarkUpFlags.None, "stereo to 3d gain", "dB", "", "")]
        public float stereo_to_3d_gain;

        [EditorMarkUp(EditorMarkUpFlags.None, "rear surround to front stereo gain", "dB", "", "")]
        public float rear_surround_to_front_stereo_gain;

        [EditorMarkUp(EditorMarkUpFlags.None, "front speaker gain", "dB", "", "")]
        public float front_speaker_gain;

        [EditorMarkUp(EditorMarkUpFlags.None, "center speaker gain", "dB", "", "")]
        public float center_speaker_gain;

        /// <summary>
        /// Front and center gains appear twice, again told apart only by the suffix 1.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "front speaker gain", "dB", "", "")]
        public float front_speaker_gain1;

        [EditorMarkUp(EditorMarkUpFlags.None, "center speaker gain", "dB", "", "")]
        public float center_speaker_gain1;

        [EditorMarkUp(EditorMarkUpFlags.None, "stereo unspatialized gain", "dB", "", "")]
        public float stereo_unspatialized_gain;

        /// <summary>
        /// The four timing fields are in seconds according to their markup; no range is checked
        /// here.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "solo player fade out delay", " seconds", "", "")]
        public float solo_player_fade_out_delay;

        [EditorMarkUp(EditorMarkUpFlags.None, "solo player fade out time", " seconds", "", "")]
        public float solo_player_fade_out_time;

        [EditorMarkUp(EditorMarkUpFlags.None, "solo player fade in time", " seconds", "", "")]
        public float solo_player_fade_in_time;

        [EditorMarkUp(EditorMarkUpFlags.None, "game music fade out time", " seconds", "", "")]
        public float game_music_fade_out_time;

        /// <summary>
        /// Four Explanation fields; the first three carry the same help text.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("surround center mix", "for sounds that use the center speaker");

        public Explanation _explanationField1 = new Explanation("stereo center mix", "for sounds that use the center speaker");

        public Explanation _explanationField2 = new Explanation("more sound lovin'", "for sounds that use the center speaker");

        public Explanation _explanationField3 = new Explanation("last minute values", "");
    }
}
