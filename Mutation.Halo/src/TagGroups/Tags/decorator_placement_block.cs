/*
 * One decorator placement as the cache block geometry stores it. internal_data_1 packs the class
 * (bits 0-2), permutation (3-8), rotation step (9-12), colorization (16-19) and normal (20 up);
 * the position is packed relative to its cell, and the two light directions are packed too.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  [TagBlockDefinition(24, 24, 24, 0, 4, 65536)]
  public class decorator_placement_block
  {
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "internal data 1", "", "", "")]
    public int internal_data_1;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "compressed position", "", "", "")]
    public int compressed_position;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "tint color", "", "", "")]
    public ColorRgb tint_color;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "lightmap color", "", "", "")]
    public ColorRgb lightmap_color;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "compressed light direction", "", "", "")]
    public int compressed_light_direction;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "compressed light 2 direction", "", "", "")]
    public int compressed_light_2_direction;
  }
}
