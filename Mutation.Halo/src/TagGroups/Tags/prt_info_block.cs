/*
 * PRT data of a render model: per-LOD section info, cluster basis, the raw PCA data and vertex
 * buffers the importer fills, and the block info of the raw geometry they are written into.
 * runtime_pca_data is the vertex buffer read back from that geometry for drawing.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  [TagBlockDefinition(68, 76, 88, 0, 4, 1)]
  public class prt_info_block
  {
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "lod info", "", "", "")]
    public tag_block<prt_lod_info_block> lod_info = new tag_block<prt_lod_info_block>();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "cluster basis", "", "", "")]
    public tag_block<prt_cluster_basis_block> cluster_basis = new tag_block<prt_cluster_basis_block>();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "raw pca data", "", "", "")]
    public tag_block<prt_raw_pca_data_block> raw_pca_data = new tag_block<prt_raw_pca_data_block>();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "vertex buffers", "", "", "")]
    public tag_block<prt_vertex_buffers_block> vertex_buffers = new tag_block<prt_vertex_buffers_block>();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "geometry block info", "", "", "")]
    [TagStruct("BLOK")]
    public global_geometry_block_info_struct_block geometry_block_info = new global_geometry_block_info_struct_block();

    [TagFieldFlags(TagFieldFlags.NonTagField)]
    public VertexBuffer runtime_pca_data;
  }
}
