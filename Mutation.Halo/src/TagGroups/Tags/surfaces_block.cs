/*
 * A collision surface: its plane (bit 15 set means the plane is flipped, the low 15 bits index the
 * planes list), its first edge, flags, breakable surface index and material index.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  [TagBlockDefinition(8, 8, 8, 0, 4, 131072)]
  public class surfaces_block
  {
    [Flags]
    public enum b_flags : byte
    {
      [EditorMarkUp(EditorMarkUpFlags.None, "invalid")]
      invalid = 1,
      [EditorMarkUp(EditorMarkUpFlags.None, "breakable")]
      breakable = 2,
      [EditorMarkUp(EditorMarkUpFlags.None, "invisible")]
      invisible = 4,
    }

    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "plane", "", "", "")]
    public short plane;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "first edge", "", "", "")]
    public short first_edge;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "flags", "", "", "")]
    public b_flags flags;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "breakable surface", "", "", "")]
    public byte breakable_surface;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "material", "", "", "")]
    public short material;
  }
}
