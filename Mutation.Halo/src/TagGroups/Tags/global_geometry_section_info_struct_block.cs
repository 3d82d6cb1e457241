/*
 * The section info struct (SINF) shared by render model sections, structure clusters, instanced
 * geometry and lightmap sections: the geometry classification, the counts the importer works out
 * from the raw parts (see render_model_block.PreprocessPcTagForImport), and the flags that say
 * which vertex streams are compressed and which lighting data the section carries.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  /// <summary>
  /// Every field carries the ReadOnly markup, so each value is shown as stored and not typed in.
  /// </summary>
  [TagBlockDefinition(40, 40, 44, 0, 4, 1)]
  public class global_geometry_section_info_struct_block
  {
    /// <summary>
    /// There are four classifications, 0 to 3; a stored short outside that range names none of
    /// them.
    /// </summary>
    public enum e_geometry_classification : short
    {
      [EditorMarkUp(EditorMarkUpFlags.None, "worldspace")]
      worldspace = 0,
      [EditorMarkUp(EditorMarkUpFlags.None, "rigid")]
      rigid = 1,
      [EditorMarkUp(EditorMarkUpFlags.None, "rigid boned")]
      rigid_boned = 2,
      [EditorMarkUp(EditorMarkUpFlags.None, "skinned")]
      skinned = 3,
    }

    /// <summary>
    /// Each stream has its own bit, so flags combine with OR: position plus texcoord is 1|2 = 3.
    /// </summary>
    [Flags]
    public enum b_geometry_compression_flags : short
    {
      [EditorMarkUp(EditorMarkUpFlags.None, "compressed position")]
      compressed_position = 1,
      [EditorMarkUp(EditorMarkUpFlags.None, "compressed texcoord")]
      compressed_texcoord = 2,
      [EditorMarkUp(EditorMarkUpFlags.None, "compressed secondary texcoord")]
      compressed_secondary_texcoord = 4,
      /// <summary>
      /// compressed is 1|2|4 = 7, the union of the three stream bits, so a HasFlag test for it is
      /// true only when all three are set.
      /// </summary>
      [EditorMarkUp(EditorMarkUpFlags.None, "compressed")]
      compressed = 7,
    }

    /// <summary>
    /// Four separate bits, 1, 2, 4 and 8, with no combined member; 5, for example, is
    /// has_lm_texcoords with has_lm_colors.
    /// </summary>
    [Flags]
    public enum b_section_lighting_flags : short
    {
      [EditorMarkUp(EditorMarkUpFlags.None, "has lm texcoords")]
      has_lm_texcoords = 1,
      [EditorMarkUp(EditorMarkUpFlags.None, "has lm inc. rad.")]
      has_lm_inc__rad = 2,
      [EditorMarkUp(EditorMarkUpFlags.None, "has lm colors")]
      has_lm_colors = 4,
      [EditorMarkUp(EditorMarkUpFlags.None, "has lm prt")]
      has_lm_prt = 8,
    }

    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "geometry classification", "", "", "")]
    public e_geometry_classification geometry_classification;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "geometry compression flags", "", "", "")]
    public b_geometry_compression_flags geometry_compression_flags;
    /// <summary>
    /// Like the eleven counts after it, this is a signed short, so no count here can go above
    /// 32767.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "total part count", "", "", "")]
    public short total_part_count;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "total subpart count", "", "", "")]
    public short total_subpart_cont;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "total vertex count", "", "", "")]
    public short total_vertex_count;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "total triangle count", "", "", "")]
    public short total_triangle_count;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "shadow-casting triangle count", "", "", "")]
    public short shadow_casting_triangle_count;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "shadow-casting part count", "", "", "")]
    public short shadow_casting_part_count;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "opaque point count", "", "", "")]
    public short opaque_point_count;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "opaque vertex count", "", "", "")]
    public short opaque_vertex_count;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "opaque part count", "", "", "")]
    public short opaque_part_count;
    /// <summary>
    /// These two limits are stored as shorts, wider than the byte max_nodes_vertex that each
    /// geometry part carries.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "opaque max nodes/vertex", "", "", "")]
    public short opaque_max_nodes_vertex;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "transparent max nodes/vertex", "", "", "")]
    public short transparent_max_nodes_vertex;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "shadow-casting rigid triangle count", "", "", "")]
    public short shadow_casting_rigid_triangle_count;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "section lighting flags", "", "", "")]
    public b_section_lighting_flags section_lighting_flags;
    /// <summary>
    /// Stored as bytes, the node count and the node map size each range from 0 to 255.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "hardware node count", "", "", "")]
    public byte hardware_node_count;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node map size", "", "", "")]
    public byte node_map_size;
    /// <summary>
    /// The fields before this one take up 32 bytes: three short enums and twelve shorts at 2 bytes
    /// each, plus two bytes. The block is created here, so it is never null on a new instance.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "compression info", "", "", "")]
    public tag_block<global_geometry_compression_info_block> compression_info = new tag_block<global_geometry_compression_info_block>();
  }
}
