/*
 * Checks that VertexHelper's R11G11B10 normal packing and its 16-bit signed-normalized conversions
 * round-trip values and keep their signs.
 */
using System;
using GameToolsDotNet.Rendering.Vertex;
using SharpDX;
using Xunit;

namespace Mutation.Halo.Tests
{
  public class VertexHelperTests
  {
    [Fact]
    public void PackedNormalKeepsSignsThroughPackAndUnpack()
    {
      var normal = new Vector3(-0.5f, 0.25f, -1f);

      uint packed = VertexHelper.Pack_R11G11B10_Float(normal);
      Vector3 unpacked = VertexHelper.Unpack_R11G11B10_Float(BitConverter.GetBytes(packed), 0);

      Assert.Equal(-1f, unpacked.Z, 3);
      Assert.Equal(-0.5f, unpacked.X, 2);
      Assert.Equal(0.25f, unpacked.Y, 2);
      // A negative Z alone must set bit 31, so the top packed field carries the sign of Z.
      Assert.Equal(0x80000000u, VertexHelper.Pack_R11G11B10_Float(new Vector3(0, 0, -1)) & 0x80000000u);
    }

    [Fact]
    public void SNorm16MapsFullScaleToOneAndClampsOutOfRange()
    {
      Assert.Equal(1f, VertexHelper.SNorm16ToFloat(32767));
      Assert.Equal(-1f, VertexHelper.SNorm16ToFloat(-32768));
      // An input of -2 clamps to -32767 rather than -32768, and 0.5 times 32767 is 16383.5, which
      // is expected as 16384.
      Assert.Equal((short)-32767, VertexHelper.FloatToSNorm16(-2f));
      Assert.Equal((short)16384, VertexHelper.FloatToSNorm16(0.5f));
    }
  }
}
