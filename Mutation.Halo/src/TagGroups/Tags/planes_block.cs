/*
 * Declares a planes block whose only entry is a single RealPlane3d, marked read-only so the editor
 * shows each plane but does not let it be edited.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    #region Supporting Classes
    [TagBlockDefinition(16, 16, 16, 0, 16, 65536)]
    public class planes_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "plane", "", "", "")]
        public RealPlane3d plane;
    }
    #endregion
}
