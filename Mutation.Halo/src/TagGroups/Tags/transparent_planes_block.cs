/*
 * Declares a transparent plane entry: a short section index and a short part index, both editable,
 * followed by a 3D plane value.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(20, 20, 20, 0, 4, 32768)]
    public class transparent_planes_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None,"section index")]
        public short section_index;
        [EditorMarkUp(EditorMarkUpFlags.None,"part index")]
        public short part_index;
        [EditorMarkUp(EditorMarkUpFlags.None,"plane")]
        public RealPlane3d plane;
    }
}
