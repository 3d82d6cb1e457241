/*
 * Checks that the editor's embedded resources decode into the formats and sizes their users rely
 * on. One test renderer serves both the icon texture and the two sprite sheets, and the finally
 * block disposes it even when an assert fails.
 */
using System.IO;
using System.Text;
using GameToolsDotNet.Bitmaps.Formats;
using Mutation.Halo.Tests.Rendering;
using Prometheus.Rendering.DirectX;
using SharpDX.Direct3D11;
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
      // This is one 16x16 level at four bytes a pixel, or 1024 bytes.
      Assert.Equal(16 * 16 * 4, glyph.PixelBuffer.Length);

      TestRenderer renderer = TestRenderer.Create();
      try
      {
        Texture2D texture = null;
        ShaderResourceView view = null;
        Assert.True(renderer.LoadTexture(Resources._3d_placement_icon, ref texture, ref view));
        Assert.Equal(32, texture.Description.Width);

        // the About box rain: 515 cells of 128x128 and 71 of 64x64
        foreach (var (sheet, cell, sprites) in new[] { (Resources.avatar_sheet, 128, 515), (Resources.emblem_sheet, 64, 71) })
        {
          DirectDrawSurface surface = DirectDrawSurface.FromBuffer(sheet);
          // Only whole cells count. For example, a 1024x512 sheet of 128 px cells holds 8 x 4 = 32
          // sprites.
          Assert.True((surface.Width / cell) * (surface.Height / cell) >= sprites);

          var rain = new RainFallEffect(surface, cell, cell, sprites) { RainDropIntervalTime = 0 };
          Assert.True(rain.InitializeGraphics(renderer));
          Assert.True(rain.DrawFrame(renderer));
          // Each effect releases its graphics before the next sheet uses the same renderer.
          rain.CleanupGraphics(renderer);
        }
      }
      finally
      {
        renderer.Dispose();
      }

      using (UnmanagedMemoryStream sound = Resources.Success)
      {
        var header = new byte[12];
        // A RIFF header puts the tag at bytes 0-3, the chunk size at 4-7 and the form type at
        // 8-11, so 12 bytes cover both checks.
        sound.Read(header, 0, 12);
        Assert.Equal("RIFF", Encoding.ASCII.GetString(header, 0, 4));
        Assert.Equal("WAVE", Encoding.ASCII.GetString(header, 8, 4));
      }
    }
  }
}
