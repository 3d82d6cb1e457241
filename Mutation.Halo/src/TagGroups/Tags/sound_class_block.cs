/*
 * Describes one sound class element. It holds per-tag and per-object playback limits, an editable
 * flag set and a read-only internal flag set, and gain, reverb and distance settings. It also has
 * two ducking groups, for cutscenes and scripted dialog, each with a level and three times. Each
 * field carries EditorMarkUp giving its label, unit, tooltip and whether it is read-only. The
 * nested enums fix the storage width of the flag and mode fields through their underlying types.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Size and Align are both 0x5C (92) and MaxElements is 0x80 (128); V2MaxCount gives a
    /// separate, smaller count of 54.
    /// </summary>
    [TagBlockDefinition( /* Size */ 0x5C, /* Align */ 0x5C, /* MaxElements */ 0x80, /* Version */ 3, /* V2Alignment */ 4, /* V2MaxCount */ 54)]
    public class sound_class_block
    {
        /// <summary>
        /// User-editable bits stored in an Int16; thirteen bits (0 through 12) are named, so bits
        /// 13 to 15 have no label. Combined values add, e.g. plays_during_pause plus deterministic
        /// is 1 + 32 = 33.
        /// </summary>
        [Flags()]
        public enum b_flags : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "plays during pause", "", "", "")]
            plays_during_pause = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "dry stereo mix", "", "", "")]
            dry_stereo_mix = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "no object obstruction", "", "", "")]
            no_object_obstruction = 1 << 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "use center speaker unspatialized", "", "", "")]
            use_center_speaker_unspatialized = 1 << 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "send (mono) to lfe", "", "", "")]
            send__mono__to_lfe = 1 << 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "deterministic", "", "", "")]
            deterministic = 1 << 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "use huge transmission", "", "", "")]
            use_huge_transmission = 1 << 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "always use speakers", "", "", "")]
            always_use_speakers = 1 << 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "don't strip from main menu", "", "", "")]
            don_t_strip_from_main_menu = 1 << 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "ignore stereo headroom", "", "", "")]
            ignore_stereo_headroom = 1 << 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "loop fade out is linear", "", "", "")]
            loop_fade_out_is_linear = 1 << 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "stop when object dies", "", "", "")]
            stop_when_object_dies = 1 << 11,
            [EditorMarkUp(EditorMarkUpFlags.None, "allow cache file editing", "", "", "")]
            allow_cache_file_editing = 1 << 12,
        };

        /// <summary>
        /// Eight of the sixteen bits are named, from valid at bit 0 (value 1) to multilingual at
        /// bit 7 (value 128); the field using this enum is marked ReadOnly.
        /// </summary>
        [Flags()]
        public enum b_internal_flags : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "valid", "", "", "")]
            valid = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "is speech", "", "", "")]
            is_speech = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "scripted", "", "", "")]
            scripted = 1 << 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "stops with object", "", "", "")]
            stops_with_object = 1 << 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
            unused = 1 << 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "valid doppler factor", "", "", "")]
            valid_doppler_factor = 1 << 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "valid obstruction factor", "", "", "")]
            valid_obstruction_factor = 1 << 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "multilingual", "", "", "")]
            multilingual = 1 << 7,
        };

        /// <summary>
        /// Only two named values of an Int16; any other number stored in the field has no label.
        /// </summary>
        public enum e_cache_miss_mode : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "discard", "", "", "")]
            discard = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "postpone", "", "", "")]
            postpone = 1,
        };

        /// <summary>
        /// Byte-backed, unlike the Int16 enums above, so stereo_playback_type takes one byte rather
        /// than two.
        /// </summary>
        public enum e_stereo_playback_type : Byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "first person", "", "", "")]
            first_person = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "ambient", "", "", "")]
            ambient = 1,
        };

        /// <summary>
        /// The [1,16] range is written only in the label text; nothing in this class enforces it.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "max sounds per tag [1,16]", "", "maximum number of sounds playing per individual sound tag", "")]
        public Int16 max_sounds_per_tag__1_16;
        [EditorMarkUp(EditorMarkUpFlags.None, "max sounds per object [1,16]", "", "maximum number of sounds of this type playing on an object", "")]
        public Int16 max_sounds_per_object__1_16;
        /// <summary>
        /// Milliseconds in a 32-bit integer, while every ducking time below is seconds in a Single,
        /// so comparing them takes a factor of 1000, e.g. 1500 ms against 1.5 seconds.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "preemption time", "ms", "replaces other instances after this many milliseconds", "")]
        public Int32 preemption_time;
        /// <summary>
        /// internal_flags, priority and cache_miss_mode are all marked ReadOnly, while flags
        /// between them stays editable.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "internal flags", "", "", "")]
        public b_internal_flags internal_flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "priority", "", "", "")]
        public Int16 priority;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "cache miss mode", "", "", "")]
        public e_cache_miss_mode cache_miss_mode;
        [EditorMarkUp(EditorMarkUpFlags.None, "reverb gain", "dB", "how much reverb applies to this sound class", "")]
        public Single reverb_gain;
        [EditorMarkUp(EditorMarkUpFlags.None, "override speaker gain", "dB", "", "")]
        public Single override_speaker_gain;
        /// <summary>
        /// distance_bounds has no unit in its markup, while gain_bounds is labelled dB.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "distance bounds", "", "", "")]
        public RealBounds distance_bounds;
        [EditorMarkUp(EditorMarkUpFlags.None, "gain bounds", "dB", "", "")]
        public RealBounds gain_bounds;
        /// <summary>
        /// Cutscene and scripted dialog ducking share one pattern: a level in dB, then fade in,
        /// sustain and fade out times in seconds. Sustain counts from the end of the cutscene or
        /// dialog, and each ext_ducking entry repeats the same four values.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "cutscene ducking", "dB", "", "")]
        public Single cutscene_ducking;
        [EditorMarkUp(EditorMarkUpFlags.None, "cutscene ducking fade in time", "seconds", "", "")]
        public Single cutscene_ducking_fade_in_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "cutscene ducking sustain time", "seconds", "how long this lasts after the cutscene ends", "")]
        public Single cutscene_ducking_sustain_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "cutscene ducking fade out time", "seconds", "", "")]
        public Single cutscene_ducking_fade_out_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "scripted dialog ducking", "dB", "", "")]
        public Single scripted_dialog_ducking;
        [EditorMarkUp(EditorMarkUpFlags.None, "scripted dialog ducking fade in time", "seconds", "", "")]
        public Single scripted_dialog_ducking_fade_in_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "scripted dialog ducking sustain time", "seconds", "how long this lasts after the scripted dialog ends", "")]
        public Single scripted_dialog_ducking_sustain_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "scripted dialog ducking fade out time", "seconds", "", "")]
        public Single scripted_dialog_ducking_fade_out_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "doppler factor", "", "", "")]
        public Single doppler_factor;
        [EditorMarkUp(EditorMarkUpFlags.None, "stereo playback type", "", "", "")]
        public e_stereo_playback_type stereo_playback_type;
        [EditorMarkUp(EditorMarkUpFlags.None, "transmission multiplier", "", "", "")]
        public Single transmission_multiplier;
        [EditorMarkUp(EditorMarkUpFlags.None, "obstruction max bend", "", "", "")]
        public Single obstruction_max_bend;

        [EditorMarkUp(EditorMarkUpFlags.None, "occlusion max bend", "", "", "")]
        public Single occlusion_max_bend;

        /// <summary>
        /// From here down every data member carries the HEKTagOnly flag, which sets this field, the
        /// low-pass struct and ext_ducking apart from the fields above. Its label keeps
        /// underscores, unlike the others.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "inner_silence_distance", "", "", "")]
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        public Single inner_silence_distance;
        /// <summary>
        /// Each filler array is allocated at the byte count its Padding attribute declares, 1 and
        /// 2, giving three bytes in total; the array lengths and those counts must stay equal.
        /// </summary>
        [Padding(PaddingType.Padding, 1)]
        public byte[] _padding0 = new byte[1];
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding1 = new byte[2];

        /// <summary>
        /// An editor heading built with the shown text and an empty second string, placed right
        /// before the low-pass struct it titles.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        public Explanation _explanationField0 = new Explanation("low pass filter parameters", "");

        /// <summary>
        /// Nested struct identified by the "slpp" signature and created by the field initializer,
        /// so it is not null on a new element.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "lowpass cut off parameters", "", "", "")]
        [TagStruct("slpp")]
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        public sound_lowpass_struct_block lowpass_cut_off_parameters = new sound_lowpass_struct_block();

        /// <summary>
        /// Each entry names an e_sound_class value and gives that class its own ducking level and
        /// times, in the same shape as the cutscene and dialog groups.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "ext ducking", "", "", "")]
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        public tag_block<sound_class_ducker_block_definition> ext_ducking = new tag_block<sound_class_ducker_block_definition>();
    }
}
