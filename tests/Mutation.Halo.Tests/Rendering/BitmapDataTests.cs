/*
 * Builds a 2x2x2 volume bitmap in memory, asks it for a shader resource view on a renderer, and
 * checks the bytes of the resulting 3D texture's first two mip levels. Multithreaded rendering is
 * switched off for the test, and the renderer is disposed in the finally block.
 */
using System;
using System.Linq;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups.Tags;
using SharpDX.Direct3D11;
using Xunit;

namespace Mutation.Halo.Tests.Rendering
{
  public class BitmapDataTests
  {
    [Theory]
    [InlineData(bitmap_data_block.e_format.a8r8g8b8, false)]
    [InlineData(bitmap_data_block.e_format.a8r8g8b8, true)]
    [InlineData(bitmap_data_block.e_format.y8, false)]
    public void AVolumeTextureLoadsEverySliceOfEachMipLevel(bitmap_data_block.e_format format, bool swizzled)
    {
      AsyncRenderWorker.RunMultithreaded = false;
      TestRenderer renderer = TestRenderer.Create();
      try
      {
        // Eight texels of mip 0 (two 2x2 slices) and the one texel of mip 1; a y8 texel is a byte, the others four.
        byte[] texels = { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
        int texelSize = format == bitmap_data_block.e_format.y8 ? 1 : 4;
        var bitmap = new bitmap_data_block
        {
          type = bitmap_data_block.e_type._3d_texture,
          format = format,
          flags = swizzled ? bitmap_data_block.b_flags.swizzled : 0,
          width = 2,
          height = 2,
          depth = 2,
          mipmap_count = 3
        };
        // Each texel value is repeated texelSize times, so an a8r8g8b8 texel 3 becomes the bytes
        // 3, 3, 3, 3, while a y8 texel stays the single byte 3.
        bitmap.lod_1_pixel_data.Data = texels.SelectMany(t => Enumerable.Repeat(t, texelSize)).ToArray();

        var texture = Assert.IsType<Texture3D>(bitmap.GetShaderResourceView(renderer).Resource);

        // Every texel comes back as four bytes. A y8 texel fills the first three with its value
        // and the fourth with 255, and an a8r8g8b8 texel gives four copies. The swizzled and plain
        // a8r8g8b8 cases expect the same bytes.
        Func<byte, byte[]> decoded = t => new[] { t, t, t, texelSize == 1 ? (byte)255 : t };
        Assert.Equal(texels.Take(8).SelectMany(decoded), texture.SubresourceData[0]);
        Assert.Equal(decoded(9), texture.SubresourceData[1]);
      }
      finally
      {
        renderer.Dispose();
      }
    }
  }
}
