using System.IO;
using GameToolsDotNet.Bitmaps.Formats;
using SharpDX.DXGI;
using Xunit;
using Resources = Prometheus.Properties.Resources;

namespace Mutation.Halo.Tests
{
  public class EditorResourcesTests
  {
    [Fact]
    public void ResourcesAreImagesOfTheSizesTheirUsersDraw()
    {
      // font glyphs: 32-bit B,G,R,A, at least the 14x14 the atlas copies
      DirectDrawSurface glyph = DirectDrawSurface.FromBuffer(Resources.earth_16px);
      Assert.Equal(Format.B8G8R8A8_UNorm, glyph.Format);
      Assert.Equal(16, glyph.Width);
      Assert.Equal(16 * 16 * 4, glyph.PixelBuffer.Length);

      Assert.Equal(32, DirectDrawSurface.FromBuffer(Resources._3d_placement_icon).Width);

      // the About box rain: 515 cells of 128x128 and 71 of 64x64
      DirectDrawSurface avatars = DirectDrawSurface.FromBuffer(Resources.avatar_sheet);
      Assert.True((avatars.Width / 128) * (avatars.Height / 128) >= 515);
      DirectDrawSurface emblems = DirectDrawSurface.FromBuffer(Resources.emblem_sheet);
      Assert.True((emblems.Width / 64) * (emblems.Height / 64) >= 71);

      using (UnmanagedMemoryStream sound = Resources.Success)
      {
        var header = new byte[12];
        sound.Read(header, 0, 12);
        Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(header, 0, 4));
        Assert.Equal("WAVE", System.Text.Encoding.ASCII.GetString(header, 8, 4));
      }
    }
  }
}
