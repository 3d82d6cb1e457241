/*
 * Holds the engage settings of a character. Three danger thresholds drive crouching, standing and
 * switching firing positions, alongside a flags word of movement options and sixteen bytes of
 * padding.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(16, 16, 16, 0, 4, 3)]
    public class character_engage_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "")]
        public b_flags flags;
        /// <summary>
        /// Crouch and stand thresholds act as a pair. With crouch at 0.5 and stand at 0.3, danger
        /// rising past 0.5 crouches the actor. It may stand again only after danger drops under
        /// 0.3.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "Crouch danger threshold", "", "When danger rises above the threshold, the actor crouches")]
        public float crouch_danger_threshold;
        [EditorMarkUp(EditorMarkUpFlags.None, "Stand danger threshold", "", "When danger drops below this threshold, the actor can stand again.")]
        public float stand_danger_threshold;
        [EditorMarkUp(EditorMarkUpFlags.None, "Fight danger move threshold", "", "When danger goes above given level, this actor switches firing positions")]
        public float fight_danger_move_threshold;
        [Padding(PaddingType.Useless, 16)]
        public byte[] _padding0 = new byte[16];

        /// <summary>
        /// A uint bit set with bits 0 to 2 named, so all three together give 1 + 2 + 4 = 7.
        /// </summary>
        [Flags]
        public enum b_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "engage perch", "")]
            engage_perch = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "fight constant movement", "")]
            fight_constant_movement = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "flight fight constant movement", "")]
            flight_fight_constant_movement = 1 << 2,
        }
    }
}
