/*
 * Reading geometry data blocks: their elements in the cache layout, and vertex positions and
 * texture coordinates stored as floats or compressed to signed normalized 16-bit values.
 */
using System.IO;
using GameToolsDotNet.Rendering.Vertex;
using Mutation.Halo.TagGroups.Tags;
using Mutation.Halo.TagGroups.Serialization;
using SharpDX;

namespace Mutation.Halo.TagGroups.FieldTypes
{
  public static partial class MeshUtilities
  {
    /// <summary>
    /// count elements of T read one after another from the reader's position.
    /// </summary>
    public static T[] DeserializeBlock<T>(TagDataReader reader, TagDataDeserializer deserializer, int count)
    {
      T[] elements = new T[count];
      for (int i = 0; i < count; i++)
        elements[i] = deserializer.DeserializeValue<T>(reader, SerializationFlags.FileType_GeometryDataBlock);

      return elements;
    }

    /// <summary>
    /// A position: three floats, or compressed three 16-bit values in -1..1.
    /// </summary>
    public static Vector3 DeserializePosition(this TagDataReader reader, bool compressed)
    {
      if (!compressed)
        return new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());

      return new Vector3(
        VertexHelper.SNorm16ToFloat(reader.ReadInt16()),
        VertexHelper.SNorm16ToFloat(reader.ReadInt16()),
        VertexHelper.SNorm16ToFloat(reader.ReadInt16()));
    }

    /// <summary>
    /// A texture coordinate: two floats, or compressed two 16-bit values within boundsX and boundsY.
    /// </summary>
    public static Vector2 DeserializeTexcoord(this TagDataReader reader, bool compressed, RealBounds boundsX, RealBounds boundsY)
    {
      if (!compressed)
        return new Vector2(reader.ReadSingle(), reader.ReadSingle());

      return new Vector2(
        DecompressVertexComponent(VertexHelper.SNorm16ToFloat(reader.ReadInt16()), boundsX.lower, boundsX.upper),
        DecompressVertexComponent(VertexHelper.SNorm16ToFloat(reader.ReadInt16()), boundsY.lower, boundsY.upper));
    }

    /// <summary>
    /// A position as DeserializePosition reads it: three floats, or compressed three 16-bit values, each within the
    /// position bounds of compressionInfo (or already in -1..1 without it).
    /// </summary>
    public static void SerializePosition(BinaryWriter writer, Vector3 position, bool compressed, global_geometry_compression_info_block compressionInfo)
    {
      if (!compressed)
      {
        writer.Write(position.X);
        writer.Write(position.Y);
        writer.Write(position.Z);
        return;
      }

      RealBounds unit = new RealBounds(-1.0f, 1.0f);
      writer.Write(CompressVertexComponent(position.X, compressionInfo?.position_bounds_x ?? unit));
      writer.Write(CompressVertexComponent(position.Y, compressionInfo?.position_bounds_y ?? unit));
      writer.Write(CompressVertexComponent(position.Z, compressionInfo?.position_bounds_z ?? unit));
    }

    /// <summary>
    /// A texture coordinate as DeserializeTexcoord reads it.
    /// </summary>
    public static void SerializeTexcoord(BinaryWriter writer, Vector2 texcoord, bool compressed, RealBounds boundsX, RealBounds boundsY)
    {
      if (!compressed)
      {
        writer.Write(texcoord.X);
        writer.Write(texcoord.Y);
        return;
      }

      writer.Write(CompressVertexComponent(texcoord.X, boundsX));
      writer.Write(CompressVertexComponent(texcoord.Y, boundsY));
    }

    private static short CompressVertexComponent(float value, RealBounds bounds) => CompressVertexComponent(value, bounds.lower, bounds.upper);
  }
}
