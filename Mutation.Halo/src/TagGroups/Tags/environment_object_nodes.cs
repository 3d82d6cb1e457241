/*
 * Describes a 4-byte node record made of a short reference-frame index, a byte projection axis and
 * a one-bit flags byte.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(4, 4, 4, 1, 4, 255)] // size = 4, 4 bit align
    public class environment_object_nodes
    {
                [EditorMarkUp(EditorMarkUpFlags.None, "reference frame index")]
        public short reference_frame_index;
                [EditorMarkUp(EditorMarkUpFlags.None, "projection axis")]
        public byte projection_axis;
                [EditorMarkUp(EditorMarkUpFlags.None, "projection sign")]
        public b_projection_sign projection_sign;
        /// <summary>
        /// Backing the flags with a byte keeps the record at 2+1+1 = 4 bytes with no padding; only
        /// bit 0 (value 1) is defined.
        /// </summary>
        [System.Flags]
        public enum b_projection_sign:byte
        {
                        [EditorMarkUp(EditorMarkUpFlags.None, "projection sign", "", "", "")]
            projection_sign = 1 << 0,
        }
    }
}
