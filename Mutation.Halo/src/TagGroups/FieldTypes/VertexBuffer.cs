/*
 * The 32-byte vertex buffer header of a geometry section: the vertex type, the stride and 30
 * further bytes; the vertex bytes read for it are kept beside it.
 */
using Mutation.HEK.Common;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.FieldTypes
{
  [GuerillaType(field_type._field_vertex_buffer)]
  public class VertexBuffer
  {
    public const int kSizeOf = 32;

    public byte Type;
    public byte Stride;
    public byte[] Remaining = new byte[30];

    /// <summary>
    /// The vertices of this buffer, once read from the geometry data.
    /// </summary>
    public byte[] VertexData { get; set; }

    /// <summary>
    /// The GPU buffer made from VertexData for drawing.
    /// </summary>
    public SharpDX.Direct3D11.Buffer Buffer { get; set; }
  }
}
