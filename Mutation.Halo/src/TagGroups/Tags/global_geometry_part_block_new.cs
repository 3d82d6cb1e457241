/*
 * A geometry part: its kind, flags, material index, triangle strip range and the largest number
 * of nodes any of its vertices uses. global_geometry_part_block holds the part enums; the new part
 * block derives from it, so both names reach the same enum types and their values compare.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  public class global_geometry_part_block
  {
    /// <summary>
    /// Part kinds in draw order; everything from transparent on uses the section's
    /// transparent node limit.
    /// </summary>
    public enum e_type : short
    {
      [EditorMarkUp(EditorMarkUpFlags.None, "not drawn")]
      none = 0,
      [EditorMarkUp(EditorMarkUpFlags.None, "opaque shadow only")]
      opaque_shadow_only = 1,
      [EditorMarkUp(EditorMarkUpFlags.None, "opaque shadow-casting")]
      opaque_shadow_casting = 2,
      [EditorMarkUp(EditorMarkUpFlags.None, "opaque non-shadowing")]
      opaque_non_shadowing = 3,
      [EditorMarkUp(EditorMarkUpFlags.None, "transparent")]
      transparent = 4,
      [EditorMarkUp(EditorMarkUpFlags.None, "lightmap only")]
      lightmap_only = 5,
    }

    [Flags]
    public enum b_flags : short
    {
      [EditorMarkUp(EditorMarkUpFlags.None, "override triangle list")]
      override_triangle_list = 1,
    }
  }

  [TagBlockDefinition(12, 12, 12, 0, 4, 255)]
  public class global_geometry_part_block_new : global_geometry_part_block
  {
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "type", "", "", "")]
    public e_type type;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "flags", "", "", "")]
    public b_flags flags;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "material", "", "", "")]
    public short material;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "strip start index", "", "", "")]
    public ushort strip_start_index;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "strip length", "", "", "")]
    public ushort strip_length;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "max nodes/vertex", "", "", "")]
    public byte max_nodes_vertex;

    [Padding(PaddingType.Padding, 1)]
    public byte[] _padding0 = new byte[1];

    /// <summary>
    /// Start and length of the part in the unpacked index list built for drawing.
    /// </summary>
    [TagFieldFlags(TagFieldFlags.NonTagField)]
    public int adjustedStripStartIndex;
    [TagFieldFlags(TagFieldFlags.NonTagField)]
    public int adjustedStripLength;
  }
}
