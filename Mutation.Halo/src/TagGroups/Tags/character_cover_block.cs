/*
 * Describes when a character seeks cover, how long it hides, and when it emerges or
 * self-preserves, using thresholds, distances and two RealBounds ranges under a flags word. The
 * two danger thresholds and cover_chance work as a set. Per the embedded explanation, the chance
 * of covering runs linearly from cover_chance's lower bound at cover_danger_threshold to its upper
 * bound at danger_upper_threshold and above. Several distances and thresholds take effect only
 * when a named impulse is enabled, as their markup notes. Padding and an Explanation field close
 * the block.
 */
using System;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(64, 64, 64, 0, 4, 3)]
    public class character_cover_block
    {
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "cover flags", "")]
        public b_cover_flags cover_flags;
        /// <summary>
        /// A RealBounds rather than one value, so the hiding time is given as a range in seconds.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "hide behind cover time", "seconds", "how long we stay behind cover after seeking cover")]
        public RealBounds hide_behind_cover_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "Cover vitality threshold", "", "When vitality drops below this level, possibly trigger a cover")]
        public float cover_vitality_threshold;
        [EditorMarkUp(EditorMarkUpFlags.None, "Cover shield fraction", "", "trigger cover when shield drops below this fraction (low shield cover impulse must be enabled)")]
        public float cover_shield_fraction;
        [EditorMarkUp(EditorMarkUpFlags.None, "Cover check delay", "", "amount of time I will wait before trying again after covering")]
        public float cover_check_delay;
        [EditorMarkUp(EditorMarkUpFlags.None, "Emerge from cover when shield fraction reaches threshold", "", "Emerge from cover when shield fraction reaches threshold")]
        public float emerge_from_cover_when_shield_fraction_reaches_threshold;
        /// <summary>
        /// Worked case from the explanation: cover_danger_threshold is 0.2, danger_upper_threshold
        /// is 0.6 and cover_chance runs from 0.1 to 0.5. A danger of 0.4 lies halfway and gives a
        /// 0.3 chance per second. Below 0.2 no cover is sought, and at 0.6 or more the chance stays
        /// 0.5.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "Cover danger threshold", "", "Danger must be this high to cover. At a danger level of 'danger threshold', the chance of seeking cover is the cover chance lower bound (below)")]
        public float cover_danger_threshold;
        [EditorMarkUp(EditorMarkUpFlags.None, "Danger upper threshold", "", "At or above danger level of upper threshold, the chance of seeking cover is the cover chance upper bound (below)")]
        public float danger_upper_threshold;
        [EditorMarkUp(EditorMarkUpFlags.None, "Cover chance", "", "Bounds on the chances of seeking cover.")]
        public RealBounds cover_chance;
        /// <summary>
        /// Takes effect only with the proximity_self_preservation impulse enabled, per its markup;
        /// units are given as wus.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "Proximity self-preserve", "wus", "When the proximity_self_preservation impulse is enabled, triggers self-preservation when target within this distance")]
        public float proximity_self_preserve;
        [EditorMarkUp(EditorMarkUpFlags.None, "Disallow cover distance", "world units", "Disallow covering from visible target under the given distance away")]
        public float disallow_cover_distance;
        [EditorMarkUp(EditorMarkUpFlags.None, "proximity melee distance", "", "When self preserving from a target less than given distance, causes melee attack (assuming proximity_melee_impulse is enabled)")]
        public float proximity_melee_distance;
        [EditorMarkUp(EditorMarkUpFlags.None, "unreachable enemy danger threshold", "", "When danger from an unreachable enemy surpasses threshold, actor cover (assuming unreachable_enemy_cover impulse is enabled)")]
        public float unreachable_enemy_danger_threshold;
        [EditorMarkUp(EditorMarkUpFlags.None, "scary target threshold", "", "When target is aware of me and surpasses the given scariness, self-preserve (assuming scary_target_cover_impulse is enabled)")]
        public float scary_target_threshold;

        /// <summary>
        /// Four bytes marked Useless, allocated at the same length as the attribute states.
        /// </summary>
        [Padding(PaddingType.Useless, 4)]
        public byte[] _padding0 = new byte[4];
        /// <summary>
        /// Holds only the help text shown with the cover chance settings, not a tuning value; it is
        /// built in the initializer, so every new block carries the same text.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("Cover chance", "The Bounds on the chance of seeking cover.\nThe lower bound is valid when the danger is at 'danger threshold'\nThe upper bound is valid when the danger is at or above 'danger upper threshold'.\nIt is interpolated linearly everywhere in between.\n All chances are expressed as 'chance of triggering cover in a 1 second period'.");
        /// <summary>
        /// Two Useless paddings of 16 and 8 bytes follow the explanation; each array's length
        /// matches its attribute.
        /// </summary>
        [Padding(PaddingType.Useless, 16)]
        public byte[] _padding1 = new byte[16];
        [Padding(PaddingType.Useless, 8)]
        public byte[] _padding2 = new byte[8];

        /// <summary>
        /// Only bit 0 is named, labelled Flag1; no other bit of the uint has a named member here.
        /// </summary>
        [Flags]
        public enum b_cover_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "Flag1", "")]
            flag1 = 1 << 0,
        }
    }
}
