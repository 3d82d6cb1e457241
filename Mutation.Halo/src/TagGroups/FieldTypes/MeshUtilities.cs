using GameToolsDotNet.Rendering.Vertex;
using SharpDX;

namespace Mutation.Halo.TagGroups.FieldTypes
{
  /// <summary>
  /// Compressed vertex data: positions kept as -1..1 within the bounds of their geometry section, and positions or
  /// normals packed into one 32-bit value as unsigned normalized (0..1) components, the first in the lowest bits.
  /// </summary>
  public static partial class MeshUtilities
  {
    /// <summary>
    /// Vertex buffer type codes that are not a stream format.
    /// </summary>
    public static class VertexType
    {
      /// <summary>No vertex buffer: the section is absent.</summary>
      public const byte Invalid = 0;
    }

    /// <summary>
    /// A component kept as -1..1 within lower..upper, back in lower..upper (-1 gives lower, 1 gives upper).
    /// </summary>
    public static float DecompressVertexComponent(float value, float lower, float upper)
    {
      return value * (upper - lower) * 0.5f + (upper + lower) * 0.5f;
    }

    /// <summary>
    /// A component within lower..upper as a signed normalized 16-bit value (lower gives -32767, upper 32767).
    /// </summary>
    public static short CompressVertexComponent(float value, float lower, float upper)
    {
      float halfExtent = (upper - lower) * 0.5f;
      return VertexHelper.FloatToSNorm16(halfExtent == 0f ? 0f : (value - (upper + lower) * 0.5f) / halfExtent);
    }

    /// <summary>x in bits 0-10, y in bits 11-21, z in bits 22-31.</summary>
    public static Vector3 Decompress_R11G11B10_UNorm(uint packed)
    {
      return Unpack(packed, 11, 11, 10);
    }

    /// <summary>x in bits 0-9, y in bits 10-19, z in bits 20-31.</summary>
    public static Vector3 Decompress_R10G10B12_UNorm(uint packed)
    {
      return Unpack(packed, 10, 10, 12);
    }

    /// <summary>x in bits 0-3, y in bits 4-7, z in bits 8-11.</summary>
    public static Vector3 Decompress_R4G4B4_UNorm(uint packed)
    {
      return Unpack(packed, 4, 4, 4);
    }

    private static Vector3 Unpack(uint packed, int xBits, int yBits, int zBits)
    {
      return new Vector3(
        UNorm(packed, 0, xBits),
        UNorm(packed, xBits, yBits),
        UNorm(packed, xBits + yBits, zBits));
    }

    private static float UNorm(uint packed, int shift, int bits)
    {
      uint max = (1u << bits) - 1u;
      return ((packed >> shift) & max) / (float)max;
    }
  }
}
