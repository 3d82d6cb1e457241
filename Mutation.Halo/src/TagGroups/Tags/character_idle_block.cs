/*
 * Gives a character's idle-pose timing as a tag block for the default cache type. It holds one
 * delay range, followed by 4 bytes of padding and 24 bytes of padding marked useless.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Interface;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(12, 12, 12, 0, 4, CacheType.Default)]
    public class character_idle_block
    {
        /// <summary>
        /// The delay is stored as a RealBounds range rather than a single float.
        /// </summary>
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, "idle pose delay time", "seconds", "time range for delays between idle poses", "")]
        public RealBounds idle_pose_delay_time;
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding0 = new byte[4];
        [Padding(PaddingType.Useless, 24)]
        public byte[] _padding1 = new byte[24];
    }
}
