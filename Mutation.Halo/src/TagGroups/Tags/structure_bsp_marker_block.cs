/*
 * Declares a named marker with a rotation quaternion and a 3D position. Only the rotation is left
 * editable; the name and position are marked read-only.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(60, 60, 60, 0, 4, 1024)]
    public class structure_bsp_marker_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"name")]
        public String32 name;
        [EditorMarkUp(EditorMarkUpFlags.None,"rotation")]
        public RealQuaternion rotation;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"position")]
        public RealPoint3d position;
    }
}
