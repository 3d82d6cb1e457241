/*
 * Holds swarm behaviour for a character: how many deaths scatter the swarm, and how far and how
 * long it scatters. It also holds hounding distances and perlin settings that add random offset to
 * the creature's throttle and zero out small offsets. A two-byte short count is followed by a
 * two-byte padding array before the floats, then 80 bytes of trailing padding in three arrays.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;


namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(40, 40, 40, 0, 4, 3)]
    public class character_swarm_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "scatter killed count", "", "After the given number of deaths, the swarm scatters")]
        public short scatter_killed_count;
        /// <summary>
        /// A two-byte array with a Padding attribute, placed right after the two-byte
        /// scatter_killed_count so the floats start four bytes in.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "PEVUDXUKY", "")]
        [Padding(PaddingType.Padding, 2)]
        public byte[] pevudxuky = new byte[2];
        [EditorMarkUp(EditorMarkUpFlags.None, "scatter radius", "", "the distance from the target that the swarm scatters")]
        public float scatter_radius;
        [EditorMarkUp(EditorMarkUpFlags.None, "scatter time", "", "amount of time to remain scattered")]
        public float scatter_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "hound min distance", "")]
        public float hound_min_distance;
        [EditorMarkUp(EditorMarkUpFlags.None, "hound max distance", "")]
        public float hound_max_distance;
        /// <summary>
        /// Scales the random throttle offset within the 0 to 1 range the markup gives; 0 adds no
        /// randomness.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "perlin offset scale", "[0-1]", "amount of randomness added to creature's throttle")]
        public float perlin_offset_scale;
        [EditorMarkUp(EditorMarkUpFlags.None, "offset period", "s", "how fast the creature changes random offset to throttle")]
        public RealBounds offset_period;
        /// <summary>
        /// Offsets below this threshold become 0, per the markup. At 0.3, an offset of 0.2 gives no
        /// movement while 0.5 passes through, and a threshold of 1 stops all movement. The combat
        /// threshold below works the same way for combat movement.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "perlin idle movement threshold", "[0-1]", "a random offset lower then given threshold is made 0. (threshold of 1 = no movement)")]
        public float perlin_idle_movement_threshold;
        [EditorMarkUp(EditorMarkUpFlags.None, "perlin combat movement threshold", "[0-1]", "a random offset lower then given threshold is made 0. (threshold of 1 = no movement)")]
        public float perlin_combat_movement_threshold;

        /// <summary>
        /// Three Useless paddings of 48, 16 and 16 bytes, 80 in all, each allocated at its
        /// attribute's length.
        /// </summary>
        [Padding(PaddingType.Useless, 48)]
        public byte[] _padding0 = new byte[48];
        [Padding(PaddingType.Useless, 16)]
        public byte[] _padding1 = new byte[16];
        [Padding(PaddingType.Useless, 16)]
        public byte[] _padding2 = new byte[16];
    }
}
