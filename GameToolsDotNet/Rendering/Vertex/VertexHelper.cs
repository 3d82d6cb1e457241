using System;
using SharpDX;

namespace GameToolsDotNet.Rendering.Vertex
{
  /// <summary>Conversions between floats and the packed vertex element formats.</summary>
  public static class VertexHelper
  {
    /// <summary>A signed normalized 16-bit value as a float in -1..1.</summary>
    public static float SNorm16ToFloat(short value)
    {
      return Math.Max(value / 32767.0f, -1.0f);
    }

    /// <summary>A float, clamped to -1..1, as a signed normalized 16-bit value.</summary>
    public static short FloatToSNorm16(float value)
    {
      return (short)Math.Round(MathUtil.Clamp(value, -1.0f, 1.0f) * 32767.0f);
    }

    /// <summary>
    /// Unpacks the 32-bit packed normal at offset: x in bits 0-10, y in bits 11-21 (11-bit signed normalized each)
    /// and z in bits 22-31 (10-bit signed normalized).
    /// </summary>
    public static Vector3 Unpack_R11G11B10_Float(byte[] data, int offset)
    {
      int packed = BitConverter.ToInt32(data, offset);
      return new Vector3(
        Math.Max(((packed << 21) >> 21) / 1023.0f, -1.0f),
        Math.Max(((packed << 10) >> 21) / 1023.0f, -1.0f),
        Math.Max((packed >> 22) / 511.0f, -1.0f));
    }

    /// <summary>Packs a vector (each component clamped to -1..1) into the layout Unpack_R11G11B10_Float reads.</summary>
    public static uint Pack_R11G11B10_Float(Vector3 vector)
    {
      int x = (int)Math.Round(MathUtil.Clamp(vector.X, -1.0f, 1.0f) * 1023.0f) & 0x7FF;
      int y = (int)Math.Round(MathUtil.Clamp(vector.Y, -1.0f, 1.0f) * 1023.0f) & 0x7FF;
      int z = (int)Math.Round(MathUtil.Clamp(vector.Z, -1.0f, 1.0f) * 511.0f) & 0x3FF;
      return (uint)(x | (y << 11) | (z << 22));
    }
  }
}
