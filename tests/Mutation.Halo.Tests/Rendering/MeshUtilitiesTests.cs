/*
 * Checks the vertex compression helpers: a float mapped between given bounds into a signed 16-bit
 * range and back, and unsigned normalized fields unpacked from 32-bit words.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using SharpDX;
using Xunit;

namespace Mutation.Halo.Tests.Rendering
{
  public class MeshUtilitiesTests
  {
    [Fact]
    public void CompressedPositionsComeBackWithinTheirBounds()
    {
      // The bounds -3 and 5 map to -32767 and 32767, and their midpoint 1 maps to 0.
      short low = MeshUtilities.CompressVertexComponent(-3f, -3f, 5f);
      short middle = MeshUtilities.CompressVertexComponent(1f, -3f, 5f);
      short high = MeshUtilities.CompressVertexComponent(5f, -3f, 5f);
      Assert.Equal(-32767, low);
      Assert.Equal(0, middle);
      Assert.Equal(32767, high);

      // -1 lies a quarter of the way from -3 to 5, which gives about -16383; decompression takes
      // it back through the normalized value quarter / 32767.
      short quarter = MeshUtilities.CompressVertexComponent(-1f, -3f, 5f);
      Assert.Equal(-1f, MeshUtilities.DecompressVertexComponent(quarter / 32767f, -3f, 5f), 3);
    }

    [Fact]
    public void PackedComponentsAreReadLowestBitsFirst()
    {
      // x = all 11 bits set, y = 0, z = 512 of 1023
      uint packed = 0x7FFu | (512u << 22);
      // X takes bits 0 to 10, Y bits 11 to 21, and Z the 10 bits from 22 up. Each field is divided
      // by its own maximum, so an X of 2047 gives 1.
      Vector3 position = MeshUtilities.Decompress_R11G11B10_UNorm(packed);
      Assert.Equal(1f, position.X, 5);
      Assert.Equal(0f, position.Y, 5);
      Assert.Equal(512f / 1023f, position.Z, 5);

      // The 4-bit fields are read from the lowest bits up: 0xF05 gives X 5, Y 0 and Z 15, each
      // divided by 15.
      Vector3 normal = MeshUtilities.Decompress_R4G4B4_UNorm(0xF05u);
      Assert.Equal(new Vector3(5f / 15f, 0f, 1f), normal);

      // In the 10-10-12 layout Y starts at bit 10 and Z at bit 20, and a field of all ones reads
      // as 1.
      Vector3 cell = MeshUtilities.Decompress_R10G10B12_UNorm((1023u << 10) | (4095u << 20));
      Assert.Equal(new Vector3(0f, 1f, 1f), cell);
    }
  }
}
