/*
 * Defines one ducking entry: a sound class chosen from a fixed list, the ducking level in dB, and
 * fade in, sustain and fade out times in seconds. Entries live in a tag_block, so one sound class
 * holds a list of them through ext_ducking. Nothing here stops two entries from naming the same
 * class. The enum is Int32-backed and its numbering has gaps, so a stored value is a raw number
 * that carries a label only when it matches a listed constant.
 */
using Mutation.Halo.TagGroups.Attributes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Size 0x14 is 20 bytes, which equals the members below: the Int32 sound_class plus four
    /// 4-byte floats, 4 + 16 = 20. MaxElements is also 0x14, 20 elements.
    /// </summary>
    [TagBlockDefinition( /* Size */ 0x14, /* Align */ 0x14, /* MaxElements */ 0x14, /* Version */ 0, /* V2Alignment */ 4, /* V2MaxCount */ 54)]
    public class sound_class_ducker_block_definition
    {
        /// <summary>
        /// Values skip numbers: 3, 21, 25, 27, 30, 31, 35 and 42 to 44 are absent, so a member's
        /// position is not its value; weapon_fire is the fourth member but equals 4. An Int32 such
        /// as 3 still fits the field but matches no member and has no markup label.
        /// </summary>
        public enum e_sound_class : Int32
        {
            /// <summary>
            /// Labels here repeat the identifiers with underscores, unlike the spaced labels in
            /// sound_class_block.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "projectile_impact", "", "", "")]
            projectile_impact = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "projectile_detonation", "", "", "")]
            projectile_detonation = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "projectile_flyby", "", "", "")]
            projectile_flyby = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon_fire", "", "", "")]
            weapon_fire = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon_ready", "", "", "")]
            weapon_ready = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon_reload", "", "", "")]
            weapon_reload = 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon_empty", "", "", "")]
            weapon_empty = 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon_charge", "", "", "")]
            weapon_charge = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon_overheat", "", "", "")]
            weapon_overheat = 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon_idle", "", "", "")]
            weapon_idle = 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon_melee", "", "", "")]
            weapon_melee = 11,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon_animation", "", "", "")]
            weapon_animation = 12,
            [EditorMarkUp(EditorMarkUpFlags.None, "object_impacts", "", "", "")]
            object_impacts = 13,
            [EditorMarkUp(EditorMarkUpFlags.None, "particle_impacts", "", "", "")]
            particle_impacts = 14,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon_fire_lod", "", "", "")]
            weapon_fire_lod = 15,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon_fire_lod_far", "", "", "")]
            weapon_fire_lod_far = 16,
            [EditorMarkUp(EditorMarkUpFlags.None, "lfe", "", "", "")]
            lfe = 17,
            [EditorMarkUp(EditorMarkUpFlags.None, "unit_footsteps", "", "", "")]
            unit_footsteps = 18,
            [EditorMarkUp(EditorMarkUpFlags.None, "unit_dialog", "", "", "")]
            unit_dialog = 19,
            [EditorMarkUp(EditorMarkUpFlags.None, "unit_animation", "", "", "")]
            unit_animation = 20,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle_collision", "", "", "")]
            vehicle_collision = 22,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle_engine", "", "", "")]
            vehicle_engine = 23,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle_animation", "", "", "")]
            vehicle_animation = 24,
            [EditorMarkUp(EditorMarkUpFlags.None, "device_door", "", "", "")]
            device_door = 26,
            [EditorMarkUp(EditorMarkUpFlags.None, "device_machinery", "", "", "")]
            device_machinery = 28,
            [EditorMarkUp(EditorMarkUpFlags.None, "device_stationary", "", "", "")]
            device_stationary = 29,
            [EditorMarkUp(EditorMarkUpFlags.None, "music", "", "", "")]
            music = 32,
            [EditorMarkUp(EditorMarkUpFlags.None, "ambient_nature", "", "", "")]
            ambient_nature = 33,
            [EditorMarkUp(EditorMarkUpFlags.None, "ambient_machinery", "", "", "")]
            ambient_machinery = 34,
            [EditorMarkUp(EditorMarkUpFlags.None, "huge_ass", "", "", "")]
            huge_ass = 36,
            [EditorMarkUp(EditorMarkUpFlags.None, "object_looping", "", "", "")]
            object_looping = 37,
            [EditorMarkUp(EditorMarkUpFlags.None, "cinematic_music", "", "", "")]
            cinematic_music = 38,
            [EditorMarkUp(EditorMarkUpFlags.None, "reflection", "", "", "")]
            reflection = 39,
            [EditorMarkUp(EditorMarkUpFlags.None, "reflection_lod", "", "", "")]
            reflection_lod = 40,
            [EditorMarkUp(EditorMarkUpFlags.None, "reflection_lod_far", "", "", "")]
            reflection_lod_far = 41,
            [EditorMarkUp(EditorMarkUpFlags.None, "cortana_mission", "", "", "")]
            cortana_mission = 45,
            [EditorMarkUp(EditorMarkUpFlags.None, "cortana_cinematic", "", "", "")]
            cortana_cinematic = 46,
            [EditorMarkUp(EditorMarkUpFlags.None, "mission_dialog", "", "", "")]
            mission_dialog = 47,
            [EditorMarkUp(EditorMarkUpFlags.None, "cinematic_dialog", "", "", "")]
            cinematic_dialog = 48,
            [EditorMarkUp(EditorMarkUpFlags.None, "scripted_cinematic_foley", "", "", "")]
            scripted_cinematic_foley = 49,
            [EditorMarkUp(EditorMarkUpFlags.None, "game_event", "", "", "")]
            game_event = 50,
            [EditorMarkUp(EditorMarkUpFlags.None, "ui", "", "", "")]
            ui = 51,
            [EditorMarkUp(EditorMarkUpFlags.None, "test", "", "", "")]
            test = 52,
            /// <summary>
            /// multilingual_test is the largest value, 53, far inside the Int32 range, so most of
            /// the four-byte range has no name.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "multilingual_test", "", "", "")]
            multilingual_test = 53,
        };

        /// <summary>
        /// Stored as four bytes because e_sound_class is Int32-backed, unlike the Int16 and Byte
        /// enums of sound_class_block.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "sound class", "", "", "")]
        public e_sound_class sound_class;
        /// <summary>
        /// A level in dB per the markup; with the three times after it, it forms the same group of
        /// four as the cutscene and scripted dialog ducking in sound_class_block.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "ducking", "dB", "", "")]
        public float ducking;
        [EditorMarkUp(EditorMarkUpFlags.None, "ducking fade in time", "seconds", "", "")]
        public float ducking_fade_in_time;
        /// <summary>
        /// Counted from the end of the sound, per its tooltip; the two fade times carry no tooltip.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "ducking sustain time", "seconds", "how long this lasts after the sound ends", "")]
        public float ducking_sustain_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "ducking fade out time", "seconds", "", "")]
        public float ducking_fade_out_time;
    }
}
