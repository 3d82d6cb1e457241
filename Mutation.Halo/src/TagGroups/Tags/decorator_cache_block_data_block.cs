/*
 * The header of a decorator cache block's raw geometry (136 bytes after the 'blkh' tag): the
 * placement, decal and sprite lists, each at the offset its resource's primary locator names
 * (see DecoratorCachePrimaryLocatorBlockType), and the decal and sprite vertex buffers at 24 and
 * 88. The index buffers are built from the index lists for drawing.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Buffer = SharpDX.Direct3D11.Buffer;

namespace Mutation.Halo.TagGroups.Tags
{
  [TagBlockDefinition(136, 136, 156, 0, 4, 1)]
  public class decorator_cache_block_data_block
  {
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "placements", "", "", "")]
    public tag_block<decorator_placement_block> placements = new tag_block<decorator_placement_block>();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "decal vertices", "", "", "")]
    public tag_block<decal_vertices_block> decal_vertices = new tag_block<decal_vertices_block>();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "decal indices", "", "", "")]
    public tag_block<indices_block> decal_indices = new tag_block<indices_block>();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "decal vertex buffer", "", "", "")]
    public VertexBuffer decal_vertex_buffer;

    [Padding(PaddingType.Padding, 16)]
    public byte[] _padding0 = new byte[16];

    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sprite vertices", "", "", "")]
    public tag_block<sprite_vertices_block> sprite_vertices = new tag_block<sprite_vertices_block>();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sprite indices", "", "", "")]
    public tag_block<indices_block> sprite_indices = new tag_block<indices_block>();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sprite vertex buffer", "", "", "")]
    public VertexBuffer sprite_vertex_buffer;

    [Padding(PaddingType.Padding, 16)]
    public byte[] _padding1 = new byte[16];

    [TagFieldFlags(TagFieldFlags.NonTagField)]
    public Buffer decal_indice_buffer;
    [TagFieldFlags(TagFieldFlags.NonTagField)]
    public Buffer sprite_indice_buffer;
  }
}
