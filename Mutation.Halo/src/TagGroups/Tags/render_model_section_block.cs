/*
 * A render model section: its section info, the block info of its raw geometry, and the section
 * data list the importer fills before postprocessing moves it into the raw geometry.
 * render_data holds what GeometryParser reads back for drawing.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  [TagBlockDefinition(88, 96, 100, 0, 4, 255)]
  public class render_model_section_block
  {
    [Flags]
    public enum b_flags : short
    {
      [EditorMarkUp(EditorMarkUpFlags.None, "geometry postprocessed")]
      geometry_postprocessed = 1,
    }

    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "flags", "", "", "")]
    public b_flags flags;

    [Padding(PaddingType.Padding, 2)]
    public byte[] _padding0 = new byte[2];

    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "section info", "", "", "")]
    [TagStruct("SINF")]
    public global_geometry_section_info_struct_block section_info = new global_geometry_section_info_struct_block();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "geometry block info", "", "", "")]
    [TagStruct("BLOK")]
    public global_geometry_block_info_struct_block geometry_block_info = new global_geometry_block_info_struct_block();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "section data", "", "", "")]
    public tag_block<render_model_section_data_block> section_data = new tag_block<render_model_section_data_block>();

    [TagFieldFlags(TagFieldFlags.NonTagField)]
    public render_model_section_data_block render_data;
  }
}
