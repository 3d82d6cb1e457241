/*
 * The sky group as the scenario renderer reads it: a render model drawn at a scale around the
 * camera, and an optional color the frame is cleared to first.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  [TagGroupDefinition(28, 28, 36, 0, "sky ", "", "sky")]
  [TagBlockDefinition(28, 28, 36, 0, 4, 1)]
  public class sky_block : TagInstance
  {
    [Flags]
    public enum b_flags : int
    {
      [EditorMarkUp(EditorMarkUpFlags.None, "use clear color")]
      use_clear_color = 1,
    }

    [EditorMarkUp(EditorMarkUpFlags.None, "render model", "", "", "")]
    [TagReference("mode")]
    public TagReference render_model = new TagReference();
    [EditorMarkUp(EditorMarkUpFlags.None, "render model scale", "", "0 means 1", "")]
    public float render_model_scale;
    [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
    public b_flags flags;
    [EditorMarkUp(EditorMarkUpFlags.None, "clear color", "", "", "")]
    public RealColorRgb clear_color;
  }
}
