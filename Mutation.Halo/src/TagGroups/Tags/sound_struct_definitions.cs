/*
 * Declares nested record types whose fields the editor fills one by one. A top-level effect record
 * owns lists of components, named override sets and per-platform collections. Each platform
 * collection in turn owns lists of function, constant and descriptor inputs. The other types cover
 * encoded dialogue with span entries, low-pass and playback settings, data chunks, promotion rules
 * and timers, and per-language sound references. Lists live in tag_block fields, single embedded
 * structs in fields marked TagStruct, and links to other assets in TagReference fields; every such
 * field is created with new at declaration, so a fresh record has no null members.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;
using System.Linq;

namespace Mutation.Halo.TagGroups.Tags
{
    #region sound_effect_struct_definitions
    /// <summary>
    /// Root of the effect tree: through its four list fields, directly or one level down, it
    /// reaches every other type in this region.
    /// </summary>
    [TagBlockDefinition(40, 40, 72, 0, 4, 1)]
    public class sound_effect_struct_definition_block
    {
        [TagReferenceAttribute("<fx>")]
        public TagReference _noNameField0 = new TagReference();
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"components", @"", @"", "")]
        public tag_block<sound_effect_component_block> components = new tag_block<sound_effect_component_block>();
        /// <summary>
        /// Each override set pairs a string_id name with its own list of parameter entries, so the
        /// data is two levels deep rather than a flat list of parameters.
        /// </summary>
        public tag_block<sound_effect_overrides_block> _noNameField1 = new tag_block<sound_effect_overrides_block>();
        /// <summary>
        /// The size attribute pairs the number 1024 with the name of the limit it comes from, so if
        /// either changes, the other must change with it.
        /// </summary>
        [TagData(1024, 4, @"k_maximum_sound_effect_hardware_format_size")]
        public TagData _noNameField2 = new TagData();
        public tag_block<platform_sound_effect_collection_block> _noNameField3 = new tag_block<platform_sound_effect_collection_block>();

        #region  Definition
        #endregion
    };

    /// <summary>
    /// A component is one referenced sound plus its own gain and flag bits; the list of components
    /// belongs to the effect record above.
    /// </summary>
    [TagBlockDefinition(16, 16, 24, 0, 4, 16)]
    public class sound_effect_component_block
    {
        /// <summary>
        /// Decibel value: 0 leaves the sound unchanged, and about -6 halves its amplitude.
        /// </summary>
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"gain", @"dB", @"additional attenuation to sound", "")]
        public float gain;
        /// <summary>
        /// Bits are assigned explicitly and skip positions 2 and 4, so stored values depend on
        /// these exact shifts. For example, don't play at start together with play alternate stores
        /// 1 + 8 = 9. A new member must take a free bit instead of renumbering the others.
        /// </summary>
        [FlagsAttribute]
        public enum b_flags : uint
        {
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"don't play at start", @"", @"", "")]
            don_t_play_at_start = 1u << 0,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"play on stop", @"", @"", "")]
            play_on_stop = 1u << 1,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"play alternate", @"", @"", "")]
            play_alternate = 1u << 3,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"sync with origin looping sound", @"", @"", "")]
            sync_with_origin_looping_sound = 1u << 5,
        }
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"flags", @"", @"", "")]
        public b_flags flags;
        [EditorMarkUpAttribute(EditorMarkUpFlags.BlockName, @"sound", @"", @"", "")]
        [TagReference("****")]
        public TagReference sound = new TagReference();

        #region  Definition
        #endregion
    };

    /// <summary>
    /// The name defaults to string_id 0 and the overrides list starts empty, so a new set holds no
    /// parameters until entries are added.
    /// </summary>
    [TagBlockDefinition(12, 136, 16, 0, 4, 128)]
    public class sound_effect_overrides_block
    {
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"name", @"", @"", "")]
        public string_id name = 0;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"overrides", @"", @"", "")]
        public tag_block<sound_effect_override_parameters_block> overrides = new tag_block<sound_effect_override_parameters_block>();

        #region  Definition
        #endregion
    };

    /// <summary>
    /// A parameter entry stores a time in seconds, an integer, a real, three string_id names and an
    /// embedded mapping function all at once; every entry carries all of them, whichever ones are
    /// filled in.
    /// </summary>
    [TagBlockDefinition(32, 404, 36, 1, 4, 128)]
    public class sound_effect_override_parameters_block
    {
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"time period", @" seconds", @"", "")]
        public float time_period;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"integer value", @"", @"", "")]
        public Int32 integer_value;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"real value", @"", @"", "")]
        public float real_value;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"name", @"", @"", "")]
        public string_id name = 0;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"input", @"", @"", "")]
        public string_id input = 0;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"range", @"", @"", "")]
        public string_id range = 0;
        /// <summary>
        /// TagStruct embeds exactly one mapping function inline, unlike the tag_block fields, which
        /// hold lists of any length.
        /// </summary>
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"function value", @"", @"", "")]
        [TagStruct("MAPP")]
        public mapping_function_block function_value = new mapping_function_block();

        #region  Definition
        #endregion
    };

    /// <summary>
    /// The low-frequency input list reuses the same function block type as each platform effect's
    /// function inputs, so a change to that type affects both places.
    /// </summary>
    [TagBlockDefinition(20, 20, 28, 0, 4, 1)]
    public class platform_sound_effect_collection_block
    {
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"sound effect overrides", @"", @"", "")]
        public Int32 sound_effect_overrides;
        /// <summary>
        /// Both lists in this collection are marked ReadOnly in the editor markup, while the lists
        /// inside each platform effect are left editable.
        /// </summary>
        [EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, @"sound effects", @"", @"", "")]
        public tag_block<platform_sound_effect_block> sound_effects = new tag_block<platform_sound_effect_block>();
        [EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, @"low frequency input", @"", @"", "")]
        public tag_block<platform_sound_effect_function_block> low_frequency_input = new tag_block<platform_sound_effect_function_block>();

        #region  Definition
        #endregion
    };

    /// <summary>
    /// One platform effect pairs an integer overrides field with three input lists of different
    /// element types: functions, constants and one-byte descriptors.
    /// </summary>
    [TagBlockDefinition(28, 28, 40, 0, 4, 8)]
    public class platform_sound_effect_block
    {
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"input overrides", @"", @"", "")]
        public Int32 input_overrides;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"function inputs", @"", @"", "")]
        public tag_block<platform_sound_effect_function_block> function_inputs = new tag_block<platform_sound_effect_function_block>();
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"constant inputs", @"", @"", "")]
        public tag_block<platform_sound_effect_constant_block> constant_inputs = new tag_block<platform_sound_effect_constant_block>();
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"template override descriptors", @"", @"", "")]
        public tag_block<platform_sound_effect_override_descriptor_block> template_override_descriptors = new tag_block<platform_sound_effect_override_descriptor_block>();

        #region  Definition
        #endregion
    };

    /// <summary>
    /// Each entry holds a single float, so three constants take three list entries rather than one
    /// record with three fields.
    /// </summary>
    [TagBlockDefinition(4, 4, 4, 0, 4, 16)]
    public class platform_sound_effect_constant_block
    {
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"constant value", @"", @"", "")]
        public float constant_value;

        #region  Definition
        #endregion
    };

    /// <summary>
    /// A descriptor is a single byte, so its values range from 0 through 255.
    /// </summary>
    [TagBlockDefinition(1, 1, 1, 0, 4, 16)]
    public class platform_sound_effect_override_descriptor_block
    {
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"override descriptor", @"", @"", "")]
        public byte override_descriptor;

        #region  Definition
        #endregion
    };
    #endregion

    #region sound_dialogue_struct_definitions
    /// <summary>
    /// One shared payload plus a list of info entries. The payload's size label multiplies a
    /// per-permutation data limit by the number of pitch ranges and by the permutations per pitch
    /// range, which fits one info entry per permutation.
    /// </summary>
    [TagBlockDefinition(16, 16, 32, 0, 4, 1)]
    public class sound_encoded_dialogue_section_block
    {
        [TagData(301989888, 4, @"MAX(MAXIMUM_SOUND_MOUTH_DATA_SIZE, MAXIMUM_SOUND_LIPSYNC_DATA_SIZE)*MAXIMUM_PITCH_RANGES_PER_SOUND*MAXIMUM_PERMUTATIONS_PER_PITCH_RANGE")]
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"encoded data", @"", @"", "")]
        public TagData encoded_data = new TagData();
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"sound dialogue info", @"", @"", "")]
        public tag_block<sound_permutation_dialogue_info_block> sound_dialogue_info = new tag_block<sound_permutation_dialogue_info_block>();

        #region  Definition
        #endregion
    };

    /// <summary>
    /// Each entry holds two offset and length pairs, one for mouth data and one for lipsync data. A
    /// span with offset 120 and length 40 covers bytes 120 through 159, since it ends at offset
    /// plus length minus one; a length of 0 covers no bytes.
    /// </summary>
    [TagBlockDefinition(16, 16, 16, 0, 4, 288)]
    public class sound_permutation_dialogue_info_block
    {
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"mouth data offset", @"", @"", "")]
        public Int32 mouth_data_offset;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"mouth data length", @"", @"", "")]
        public Int32 mouth_data_length;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"lipsync data offset", @"", @"", "")]
        public Int32 lipsync_data_offset;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"lipsync data length", @"", @"", "")]
        public Int32 lipsync_data_length;

        #region  Definition
        #endregion
    };
    #endregion

    #region sound_struct_definition
    /// <summary>
    /// Both distances carry no unit label, unlike the playback distances, which are marked in world
    /// units; the curve comes from the embedded mapping function.
    /// </summary>
    [TagBlockDefinition(16, 16, 20, 0, 4, 1)]
    public class sound_lowpass_struct_block
    {
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"low pass minimum distance", @"", @"", "")]
        public float low_pass_minimum_distance;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"low pass maximum distance", @"", @"", "")]
        public float low_pass_maximum_distance;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"Mapping", @"", @"", "")]
        [TagStruct("MAPP")]
        public mapping_function_block mapping1 = new mapping_function_block();

        #region  Definition
        #endregion
    };
    #endregion

    #region sound_struct_definitions
    [TagBlockDefinition(12, 20, 16, 2, 4, 32767)]
    public class sound_permutation_chunk_block
    {
        /// <summary>
        /// Offset and size are marked ReadOnly for the editor, so a chunk's location is shown but
        /// not edited there.
        /// </summary>
        [EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, @"file offset", @"", @"", "")]
        public Int32 file_offset;
        [EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, @"file size", @"", @"", "")]
        public Int32 file_size;
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        public Int32 _noNameField0;
        /// <summary>
        /// Starts with every bit set rather than zero, and the HEKSpecialCase attribute singles it
        /// out for separate handling.
        /// </summary>
        [EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, @"runtime cache datum", @"", @"", "")]
        [HEKSpecialCase(HEKSpecialCase.PostprocessedDatumIndex)]
        public datum_index runtime_cache_datum = 0xffffffff;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"raw data", @"", @"", "")]
        [TagData(0, 4, @"")]
        [TagFieldFlags(TagFieldFlags.TagFileOnly)]
        public TagData raw_data = new TagData();

        #region  Definition
        #endregion
    };
    #endregion

    #region sound_struct_definitions
    /// <summary>
    /// Every field is a plain value with no list or reference, and the Explanation fields at the
    /// end hold only editor text.
    /// </summary>
    [TagBlockDefinition(56, 56, 56, 0, 4, 1)]
    public class sound_playback_parameters_struct_block
    {
        /// <summary>
        /// Using the two help texts: with a minimum of 2 and a maximum of 20, the sound stays at
        /// full loudness within 2 world units and cannot be heard beyond 20.
        /// </summary>
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"minimum distance", @"world units", @"the distance below which this sound no longer gets louder", "")]
        public float minimum_distance;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"maximum distance", @"world units", @"the distance beyond which this sound is no longer audible", "")]
        public float maximum_distance;
        /// <summary>
        /// A value of 0.25 means about one request in four is ignored, and 1 means every request is
        /// ignored.
        /// </summary>
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"skip fraction", @"", @"fraction of requests to play this sound that will be ignored (0 means always play.)", "")]
        public float skip_fraction;
        /// <summary>
        /// There are 1200 cents in an octave, so a value of 1200 lets the pitch shift by up to one
        /// octave each second.
        /// </summary>
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"maximum bend per second", @"cents", @"", "")]
        public float maximum_bend_per_second;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"gain base", @"dB", @"sound's random gain will start here", "")]
        public float gain_base;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"gain variance", @"dB", @"sound's gain will be randomly modulated within this range", "")]
        public float gain_variance;
        /// <summary>
        /// In cents, bounds of -100 and 100 let the pitch drift up to one semitone either way.
        /// </summary>
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"random pitch bounds", @"cents", @"the sound's pitch will be modulated randomly within this range.", "")]
        public ShortBounds random_pitch_bounds;
        /// <summary>
        /// The help text gives the inner gain as a linear 1.0, which equals 0 dB; the outer cone
        /// gain, by contrast, is entered in dB.
        /// </summary>
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"inner cone angle", @"degrees", @"within the cone defined by this angle and the sound's direction, the sound plays with a gain of 1.0.", "")]
        public float inner_cone_angle;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"outer cone angle", @"degrees", @"outside the cone defined by this angle and the sound's direction, the sound plays with a gain of OUTER CONE GAIN. (0 means the sound does not attenuate with direction.)", "")]
        public float outer_cone_angle;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"outer cone gain", @"dB", @"the gain to use when the sound is directed away from the listener", "")]
        public float outer_cone_gain;
        /// <summary>
        /// The bits are contiguous from 0, so override azimuth together with override speaker gain
        /// stores 1 + 4 = 5.
        /// </summary>
        [FlagsAttribute]
        public enum b_flags : uint
        {
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"override azimuth", @"", @"", "")]
            override_azimuth = 1u << 0,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"override 3d gain", @"", @"", "")]
            override_3d_gain = 1u << 1,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"override speaker gain", @"", @"", "")]
            override_speaker_gain = 1u << 2,
        }
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"flags", @"", @"", "")]
        public b_flags flags;
        /// <summary>
        /// Following the explanation text, the angle grows counterclockwise when seen from above,
        /// so 45 points front-left and 315 points front-right.
        /// </summary>
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"azimuth", @"", @"", "")]
        public float azimuth;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"positional gain", @"dB", @"", "")]
        public float positional_gain;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"first person gain", @"dB", @"", "")]
        public float first_person_gain;
        /// <summary>
        /// These are instance fields built for every record object and hold a heading and body text
        /// for the editor. The strings that contain line breaks are regular literals, so \n becomes
        /// a newline; in a verbatim @ literal it would stay as two visible characters.
        /// </summary>
        public Explanation _explanationField0 = new Explanation(
            @"randomization",
            "these settings control random variation of volume and pitch.\n the second parameter gets clipped to the first.");
        public Explanation _explanationField1 = new Explanation(
            @"directional sounds",
            @"these settings allow sounds to be directional, fading as they turn away from the listener");
        public Explanation _explanationField2 = new Explanation(
            @"SCRIPTED LOCATION OVERRIDE",
            "NOTE: this will only apply when the sound is started via script\nazimuth:\n    0 => front\n    90 => left\n    180 => back\n    270 => right\n");

        #region  Definition
        #endregion
    };

    /// <summary>
    /// Holds two real ranges, one for scaling and one for the random base and variance; nothing
    /// else is in the record.
    /// </summary>
    [TagBlockDefinition(16, 16, 16, 0, 4, 1)]
    public class sound_playback_parameter_definition_block
    {
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"scale bounds", @"", @"", "")]
        public RealBounds scale_bounds;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"random base and variance", @"", @"", "")]
        public RealBounds random_base_and_variance;

        #region  Definition
        #endregion
    };
    #endregion

    #region sound_struct_definitions
    /// <summary>
    /// The three runtime integers and the timer list are marked Advanced, while the promotion rules
    /// are shown as normal editable data.
    /// </summary>
    [TagBlockDefinition(28, 28, 36, 1, 4, 1)]
    public class sound_promotion_parameters_struct_block
    {
        [EditorMarkUpAttribute(EditorMarkUpFlags.Advanced, @"runtime active promotion index", @"", @"", "")]
        public Int32 runtime_active_promotion_index;
        [EditorMarkUpAttribute(EditorMarkUpFlags.Advanced, @"runtime last promotion time", @"", @"", "")]
        public Int32 runtime_last_promotion_time;
        [EditorMarkUpAttribute(EditorMarkUpFlags.Advanced, @"runtime suppression timeout", @"", @"", "")]
        public Int32 runtime_suppression_timeout;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"promotion rules", @"", @"", "")]
        public tag_block<sound_promotion_rule_block> promotion_rules = new tag_block<sound_promotion_rule_block>();
        [EditorMarkUpAttribute(EditorMarkUpFlags.Advanced, @"runtime timers", @"", @"", "")]
        public tag_block<sound_promotion_runtime_timer_block> runtime_timers = new tag_block<sound_promotion_runtime_timer_block>();

        #region  Definition
        #endregion
    };

    /// <summary>
    /// pitch_range is a 16-bit index into the sound_pitch_range_block list named in BlockIndex, so
    /// it must be updated whenever that list is reordered. Together with maximum_playing_count it
    /// fills the space of one Int32.
    /// </summary>
    [TagBlockDefinition(16, 16, 16, 0, 4, 9)]
    public class sound_promotion_rule_block
    {
        [BlockIndex("sound_pitch_range_block", null, null)]
        [EditorMarkUpAttribute(EditorMarkUpFlags.BlockName, @"pitch range", @"", @"", "")]
        public Int16 pitch_range;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"maximum playing count", @"", @"", "")]
        public Int16 maximum_playing_count;
        /// <summary>
        /// With a value of 1.5, another sound of equal or lower promotion can start 1.5 seconds
        /// after the first permutation plays.
        /// </summary>
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"suppression time", @"seconds", @"time from when first permutation plays to when another sound from an equal or lower promotion can play", "")]
        public float suppression_time;
        public Int32 _noNameField0;
        public Int32 _noNameField1;

        #region  Definition
        #endregion
    };

    /// <summary>
    /// Each timer entry is one unnamed Int32, and the list holding these entries is marked Advanced
    /// in the parent record.
    /// </summary>
    [TagBlockDefinition(4, 4, 4, 0, 4, 9)]
    public class sound_promotion_runtime_timer_block
    {
        public Int32 _noNameField0;

        #region  Definition
        #endregion
    };
    #endregion

    #region sound_response_struct_definitions
    /// <summary>
    /// Eight sound references, one per language, all limited to the same group string. Each starts
    /// as an empty TagReference, so a language without its own sound still has a non-null field.
    /// </summary>
    [TagBlockDefinition(64, 64, 128, 1, 4, 1)]
    public class sound_response_extra_sounds_struct_block
    {
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"japanese sound", @"", @"", "")]
        [TagReference("snd!")]
        public TagReference japanese_sound = new TagReference();
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"german sound", @"", @"", "")]
        [TagReference("snd!")]
        public TagReference german_sound = new TagReference();
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"french sound", @"", @"", "")]
        [TagReference("snd!")]
        public TagReference french_sound = new TagReference();
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"spanish sound", @"", @"", "")]
        [TagReference("snd!")]
        public TagReference spanish_sound = new TagReference();
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"italian sound", @"", @"", "")]
        [TagReference("snd!")]
        public TagReference italian_sound = new TagReference();
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"korean sound", @"", @"", "")]
        [TagReference("snd!")]
        public TagReference korean_sound = new TagReference();
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"chinese sound", @"", @"", "")]
        [TagReference("snd!")]
        public TagReference chinese_sound = new TagReference();
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, @"portuguese sound", @"", @"", "")]
        [TagReference("snd!")]
        public TagReference portuguese_sound = new TagReference();

        #region  Definition
        #endregion
    };
    #endregion
}
