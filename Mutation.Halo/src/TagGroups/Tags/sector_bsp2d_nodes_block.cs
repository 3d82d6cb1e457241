/*
 * Describes a 20-byte 2D bsp node made of a plane and two int child indices; the two ints take 8
 * bytes, which leaves 12 bytes for the plane.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(20, 20, 20, 0, 4, 131072)] // size = 20, 4 bit align
    public class sector_bsp2d_nodes_block
    {
                [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "plane")]
        public RealPlane2d plane;
                [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "left child")]
        public int left_child;
                [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "right child")]
        public int right_child;
    }
}
