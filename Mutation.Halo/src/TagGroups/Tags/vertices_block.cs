/*
 * A collision vertex that holds only its 3D point, which the editor shows read-only.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  [TagBlockDefinition(12, 12, 12, 0, 4, 131072)]
  public class vertices_block
  {
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "point", "", "", "")]
    public RealPoint3d point;
  }
}
