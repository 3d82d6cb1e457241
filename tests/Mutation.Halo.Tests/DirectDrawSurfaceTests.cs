/*
 * Writes a DDS file in memory, with the magic, the header and its pixel format, followed by raw
 * pixel bytes, and reads it back. The test checks the format taken from a four-character code, the
 * pixel bytes that are read, the pitch arithmetic for a block-compressed format, and that a file
 * cut one byte short throws.
 */
using System.IO;
using System.Linq;
using GameToolsDotNet.Bitmaps.Formats;
using SharpDX.DXGI;
using Xunit;

namespace Mutation.Halo.Tests
{
  public class DirectDrawSurfaceTests
  {
    // A DDS file: magic, 124-byte header (pixel format at byte 76 of the header), then the pixels.
    private static byte[] BuildDds(int width, int height, int mipMaps, int pixelFlags, string fourCC, int bitCount, uint redMask, uint alphaMask, byte[] pixels)
    {
      var stream = new MemoryStream();
      var writer = new BinaryWriter(stream);
      // This is the file's magic number, followed by the header size of 124.
      writer.Write(0x20534444);
      writer.Write(124);
      writer.Write(0x1 | 0x2 | 0x4 | 0x1000 | 0x20000);
      writer.Write(height);
      writer.Write(width);
      writer.Write(0);
      writer.Write(0);
      writer.Write(mipMaps);
      // The eleven reserved words bring the header to the pixel format block, whose own size field
      // is 32.
      writer.Write(new byte[11 * 4]);
      writer.Write(32);
      writer.Write(pixelFlags);
      // A null code is written as four zero characters, and four ASCII characters take four bytes
      // with the writer's default encoding.
      writer.Write((fourCC ?? "\0\0\0\0").ToCharArray());
      writer.Write(bitCount);
      writer.Write(redMask);
      writer.Write(0x0000FF00u);
      // The blue mask is the opposite of the red one: red 0x00FF0000 gives blue 0x000000FF, and
      // any other red gives 0x00FF0000.
      writer.Write(redMask == 0x00FF0000u ? 0x000000FFu : 0x00FF0000u);
      writer.Write(alphaMask);
      // These twenty bytes fill out the rest of the 124-byte header, so the pixels start right
      // after it.
      writer.Write(new byte[5 * 4]);
      writer.Write(pixels);
      return stream.ToArray();
    }

    [Fact]
    public void Dxt1SurfaceCountsEightBytesPerBlockDownToTheSmallestMip()
    {
      // 8x8 with four mips: 2x2 blocks, then 1 block each for 4x4, 2x2 and 1x1.
      byte[] pixels = Enumerable.Range(0, (4 + 1 + 1 + 1) * 8).Select(i => (byte)i).ToArray();
      // The bit count and masks are zero because the format comes from the four-character code.
      byte[] file = BuildDds(8, 8, 4, 0x4, "DXT1", 0, 0, 0, pixels);

      DirectDrawSurface surface = DirectDrawSurface.FromBuffer(file);

      Assert.Equal(Format.BC1_UNorm, surface.Format);
      Assert.Equal(pixels, surface.PixelBuffer);
      // BC3 uses 16 bytes per 4x4 block: 8 pixels wide is 2 blocks, giving 32 per block row, and 2
      // block rows give 64.
      DirectDrawSurface.CalculateMipMapPitch(8, 8, 0, Format.BC3_UNorm, out int pitch, out int slicePitch);
      Assert.Equal(32, pitch);
      Assert.Equal(64, slicePitch);
      // Dropping the last pixel byte makes the read of the mip chain run past the end of the
      // stream.
      Assert.Throws<EndOfStreamException>(() => DirectDrawSurface.FromBuffer(file.Take(file.Length - 1).ToArray()));
    }
  }
}
