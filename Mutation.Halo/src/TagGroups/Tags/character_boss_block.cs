/*
 * Holds a boss character's flurry settings as an Xbox-cache tag block. It has a damage threshold
 * on a 0 to 1 scale, a flurry duration in seconds, and two padding arrays of 4 and 36 bytes marked
 * with different padding kinds.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Interface;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(12, 12, 12, 0, 4, CacheType.Xbox)]
    public class character_boss_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "flurry damage threshold", "[0..1]", "when more than x damage is caused a juggernaut flurry is triggered", "")]
        public float flurry_damage_threshold;
        [EditorMarkUp(EditorMarkUpFlags.None, "flurry time", "seconds", "flurry lasts this long", "")]
        public float flurry_time;
        /// <summary>
        /// This array is the only one in the block with the plain Padding kind; the next one is
        /// marked Useless.
        /// </summary>
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding0 = new byte[4];
        [Padding(PaddingType.Useless, 36)]
        public byte[] _padding1 = new byte[36];
    }
}
