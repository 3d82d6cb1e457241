/*
 * A texture or surface header of the console's Direct3D 8 as it lies in memory (20 bytes):
 * Common, Data (physical address of the pixels), Lock, Format and Size. Format holds the cube map
 * bit (2), the dimension count (bits 4-7), the D3DFORMAT (bits 8-15), the mip map count (bits
 * 16-19) and log2 of width, height and depth (bits 20-23, 24-27, 28-31). Size is 0 for swizzled
 * textures; for linear ones it holds width - 1 (bits 0-11) and height - 1 (bits 12-23).
 */
using System.Collections.Generic;
using SharpDX.DXGI;

namespace Mutation.Halo.Native.DirectX
{
  public class D3DPixelContainer
  {
    public int Common;
    public uint Data;
    public int Lock;
    public uint Format;
    public int Size;

    /// <summary>
    /// The formats a Direct3D 11 texture holds as they are (after unswizzling).
    /// </summary>
    public static readonly Dictionary<D3DFORMAT, Format> D3D8FormatToD3D11FormatDictionary = new Dictionary<D3DFORMAT, Format>()
    {
      { D3DFORMAT.D3DFMT_A8R8G8B8, SharpDX.DXGI.Format.B8G8R8A8_UNorm },
      { D3DFORMAT.D3DFMT_LIN_A8R8G8B8, SharpDX.DXGI.Format.B8G8R8A8_UNorm },
      { D3DFORMAT.D3DFMT_X8R8G8B8, SharpDX.DXGI.Format.B8G8R8X8_UNorm },
      { D3DFORMAT.D3DFMT_LIN_X8R8G8B8, SharpDX.DXGI.Format.B8G8R8X8_UNorm },
      { D3DFORMAT.D3DFMT_LIN_A8B8G8R8, SharpDX.DXGI.Format.R8G8B8A8_UNorm },
      { D3DFORMAT.D3DFMT_DXT1, SharpDX.DXGI.Format.BC1_UNorm },
      { D3DFORMAT.D3DFMT_DXT2, SharpDX.DXGI.Format.BC2_UNorm },
      { D3DFORMAT.D3DFMT_DXT4, SharpDX.DXGI.Format.BC3_UNorm },
    };

    public byte[] PixelData { get; set; }

    public D3DFORMAT TextureFormat => (D3DFORMAT)((Format >> 8) & 0xFF);

    public bool IsCubeMap => (Format & 4) != 0;

    public bool IsVolumeTexture => ((Format >> 4) & 0xF) == 3;

    public int MipMapCount => (int)((Format >> 16) & 0xF);

    public int Width => Size != 0 ? (Size & 0xFFF) + 1 : 1 << (int)((Format >> 20) & 0xF);

    public int Height => Size != 0 ? ((Size >> 12) & 0xFFF) + 1 : 1 << (int)((Format >> 24) & 0xF);

    public int Depth => Size != 0 ? 1 : 1 << (int)((Format >> 28) & 0xF);

    /// <summary>
    /// The address the CPU reads the pixels at (the physical address mapped cached).
    /// </summary>
    public uint GetCPUAddress()
    {
      return Data | 0x80000000;
    }

    /// <summary>
    /// The byte size of mip map level mip: bytesPerRow x numberOfBlocks (rows, or rows of 4x4 blocks).
    /// </summary>
    public int GetMipMapDataSize(int mip, out int bytesPerRow, out int numberOfBlocks)
    {
      D3DTexture.CalculateMipMapPitch(Width, Height, mip, TextureFormat, out bytesPerRow, out numberOfBlocks);
      return bytesPerRow * numberOfBlocks;
    }

    public static bool IsSwizzledFormat(D3DFORMAT format)
    {
      switch (format)
      {
        case D3DFORMAT.D3DFMT_L8:
        case D3DFORMAT.D3DFMT_AL8:
        case D3DFORMAT.D3DFMT_A4R4G4B4:
        case D3DFORMAT.D3DFMT_R5G6B5:
        case D3DFORMAT.D3DFMT_A8R8G8B8:
        case D3DFORMAT.D3DFMT_X8R8G8B8:
        case D3DFORMAT.D3DFMT_P8:
        case D3DFORMAT.D3DFMT_A8L8:
        case D3DFORMAT.D3DFMT_G8B8:
          return true;
        default:
          return false;
      }
    }

    public static int GetBitsPerPixel(D3DFORMAT format)
    {
      switch (format)
      {
        case D3DFORMAT.D3DFMT_DXT1:
          return 4;
        case D3DFORMAT.D3DFMT_L8:
        case D3DFORMAT.D3DFMT_AL8:
        case D3DFORMAT.D3DFMT_P8:
        case D3DFORMAT.D3DFMT_LIN_L8:
        case D3DFORMAT.D3DFMT_LIN_AL8:
        case D3DFORMAT.D3DFMT_DXT2:
        case D3DFORMAT.D3DFMT_DXT4:
          return 8;
        case D3DFORMAT.D3DFMT_A4R4G4B4:
        case D3DFORMAT.D3DFMT_R5G6B5:
        case D3DFORMAT.D3DFMT_A8L8:
        case D3DFORMAT.D3DFMT_G8B8:
        case D3DFORMAT.D3DFMT_LIN_R5G6B5:
        case D3DFORMAT.D3DFMT_LIN_G8B8:
        case D3DFORMAT.D3DFMT_LIN_A4R4G4B4:
        case D3DFORMAT.D3DFMT_LIN_A8L8:
          return 16;
        default:
          return 32;
      }
    }
  }
}
