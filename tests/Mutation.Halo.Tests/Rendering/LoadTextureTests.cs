/*
 * Checks LoadTexture with a hand-built DDS file and with bytes that are not a DDS. A valid file
 * must yield a texture, and a view onto that texture, with the format and every mip level's bytes
 * intact. Invalid data must return false and leave both references null.
 */
using System.IO;
using System.Linq;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using Xunit;

namespace Mutation.Halo.Tests.Rendering
{
  public class LoadTextureTests
  {
    /// <summary>A 4x4 B8G8R8A8 DDS with three mip levels; every byte of mip i is i + 1.</summary>
    private static byte[] BuildDds()
    {
      // The file is the 4-byte magic followed by the 124-byte header that its size field states:
      // seven fields, 44 reserved bytes, a 32-byte pixel format and 20 bytes of caps, then the
      // texel data.
      MemoryStream stream = new MemoryStream();
      BinaryWriter writer = new BinaryWriter(stream);
      writer.Write(0x20534444); // "DDS "
      writer.Write(124);
      writer.Write(0x2100F); // caps, height, width, pitch, pixel format, mip count
      writer.Write(4); // height
      writer.Write(4); // width
      // The pitch is one row of 4 texels at 4 bytes each.
      writer.Write(16); // pitch
      writer.Write(0); // depth
      writer.Write(3); // mip count
      writer.Write(new byte[11 * 4]);
      writer.Write(32); // pixel format size
      writer.Write(0x41); // RGB | alpha
      writer.Write(0); // no FourCC
      writer.Write(32);
      // These are the red, green, blue and alpha masks. With red in the third byte and blue in the
      // first, each texel lies in memory as B, G, R, A, hence B8G8R8A8.
      writer.Write(0x00FF0000);
      writer.Write(0x0000FF00);
      writer.Write(0x000000FF);
      writer.Write(unchecked((int)0xFF000000));
      writer.Write(new byte[5 * 4]); // caps, reserved
      // The mip sizes halve each way: 4x4, 2x2 and 1x1 texels at 4 bytes each make 64, 16 and 4
      // bytes.
      writer.Write(Enumerable.Repeat((byte)1, 64).ToArray());
      writer.Write(Enumerable.Repeat((byte)2, 16).ToArray());
      writer.Write(Enumerable.Repeat((byte)3, 4).ToArray());
      return stream.ToArray();
    }

    [Fact]
    public void DdsDataBecomesATextureWithEveryMipLevel()
    {
      TestRenderer renderer = TestRenderer.Create();
      try
      {
        Texture2D texture = null;
        ShaderResourceView view = null;

        Assert.True(renderer.LoadTexture(BuildDds(), ref texture, ref view));

        // The view must wrap the very texture that was handed back.
        Assert.Same(texture, view.Resource);
        Assert.Equal(Format.B8G8R8A8_UNorm, texture.Description.Format);
        Assert.Equal(3, texture.Description.MipLevels);
        Assert.Equal(Enumerable.Repeat((byte)1, 64), texture.SubresourceData[0]);
        Assert.Equal(Enumerable.Repeat((byte)2, 16), texture.SubresourceData[1]);
        Assert.Equal(Enumerable.Repeat((byte)3, 4), texture.SubresourceData[2]);
      }
      finally
      {
        renderer.Dispose();
      }
    }

    [Fact]
    public void DataThatIsNotADdsLeavesTheTextureAlone()
    {
      TestRenderer renderer = TestRenderer.Create();
      try
      {
        Texture2D texture = null;
        ShaderResourceView view = null;

        // Eight bytes cannot hold the 128 bytes of magic and header, so the load must fail and
        // leave both ref arguments as they were.
        Assert.False(renderer.LoadTexture(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, ref texture, ref view));

        Assert.Null(texture);
        Assert.Null(view);
      }
      finally
      {
        renderer.Dispose();
      }
    }
  }
}
