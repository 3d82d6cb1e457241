/*
 * Describes one unit HUD sound entry: a set of unit conditions the sound is latched to, a scale
 * value, and a sound tag reference followed by reserved padding. The conditions are a uint flag
 * enum, so several can be combined in one field.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(48, 48, 56, 0, 4, 12)]
    public class unit_hud_sound_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "latched to", "", "", "")]
        public b_latched_to latched_to;

        [EditorMarkUp(EditorMarkUpFlags.None, "scale", "", "", "")]
        public float scale;

        /// <summary>
        /// Unlike every other EditorMarkUp in these tag definitions, this one uses BlockName
        /// instead of None, and its reference attribute names group **** rather than a group such
        /// as bitm.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "sound", "", "", "")]
        [TagReference("****")]
        public TagReference sound = new TagReference();

        [Padding(PaddingType.Padding, 32)]
        public byte[] _padding0 = new byte[32];

        /// <summary>
        /// Eight single-bit values cover the low byte; for example, shield_low | health_low = 4 +
        /// 16 = 20. The upper 24 bits of the uint have no names.
        /// </summary>
        [Flags]
        public enum b_latched_to : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "shield recharging", "", "", "")]
            shield_recharging = 1,

            [EditorMarkUp(EditorMarkUpFlags.None, "shield damaged", "", "", "")]
            shield_damaged = 2,

            [EditorMarkUp(EditorMarkUpFlags.None, "shield low", "", "", "")]
            shield_low = 4,

            [EditorMarkUp(EditorMarkUpFlags.None, "shield empty", "", "", "")]
            shield_empty = 8,

            [EditorMarkUp(EditorMarkUpFlags.None, "health low", "", "", "")]
            health_low = 16,

            [EditorMarkUp(EditorMarkUpFlags.None, "health empty", "", "", "")]
            health_empty = 32,

            [EditorMarkUp(EditorMarkUpFlags.None, "health minor damage", "", "", "")]
            health_minor_damage = 64,

            [EditorMarkUp(EditorMarkUpFlags.None, "health major damage", "", "", "")]
            health_major_damage = 128,
        }
    }
}
