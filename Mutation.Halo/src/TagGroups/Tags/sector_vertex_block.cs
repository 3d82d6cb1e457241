/*
 * Describes a 12-byte read-only record holding one 3D point, which on its own fills the declared
 * size.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(12, 12, 12, 0, 4, 65535)] // size = 12, 4 bit align
    public class sector_vertex_block
    {
                [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "point")]
        public RealPoint3d point;
    }
}
