/*
 * Describes a 4-byte record holding one short object index followed by two padding bytes, so 2+2 =
 * 4 matches the declared size.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(4, 4, 4, 0, 4, 1024)] // size = 4, 4 bit align
    public class instanced_geometry_reference_block
    {
                [EditorMarkUp(EditorMarkUpFlags.None, "pathfinding object_index")]
        public short pathfinding_object_index;
        [Padding(PaddingType.Padding, 2)] public byte[] _padding0 = new byte[2];
    }
}
