/*
 * Holds one recorded animation: a name, read-only version and length fields, seven bytes of
 * padding, and the event stream stored as a data blob.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    #region Supporting Classes
    [TagBlockDefinition(52, 52, 64, 0, 4, 1024)]
    public class recorded_animation_block
    {
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
        public String32 name;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "version", "", "", "")]
        public byte version;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "raw animation data", "", "", "")]
        public byte raw_animation_data;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "unit control data version", "", "", "")]
        public byte unit_control_data_version;
        /// <summary>
        /// Length is counted in ticks and stored as a signed short, so it cannot exceed 32767.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "length of animation", "ticks", "", "")]
        public short length_of_animation;
        /// <summary>
        /// The padding comes as three separate arrays of 1, 2 and 4 bytes, seven bytes in all, and
        /// each array has its own Padding attribute.
        /// </summary>
        [Padding(PaddingType.Padding, 1)]
        public byte[] _padding0 = new byte[1];
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding1 = new byte[2];
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding2 = new byte[4];
        /// <summary>
        /// The TagData attribute sets 2097152 bytes, which is 2 MiB, under the name
        /// MAXIMUM_RECORDED_ANIMATION_DATA_SIZE.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "recorded animation event stream", "", "", "")]
        [TagData(2097152, 4, "MAXIMUM_RECORDED_ANIMATION_DATA_SIZE")]
        public TagData recorded_animation_event_stream = new TagData();
    }
    #endregion
}
