using System;
using System.IO;

namespace GameToolsDotNet.Bitmaps.Formats
{
  /// <summary>A DirectDraw surface (.dds) image: 32-bit RGB(A) or DXT1/3/5 block compressed, with its mip maps.</summary>
  public class DirectDrawSurface
  {
    private const int Magic = 0x20534444; // "DDS "
    private const int HeaderSize = 124;
    private const int PixelFormatFourCC = 0x4;
    private const int PixelFormatRgb = 0x40;

    public int Width { get; private set; }

    public int Height { get; private set; }

    public int MipMapCount { get; private set; }

    public DxgiFormat Format { get; private set; }

    /// <summary>The pixels of every mip map, largest first, each with rows of the pitch CalculateMipMapPitch gives.</summary>
    public byte[] PixelBuffer { get; private set; }

    public static DirectDrawSurface FromBuffer(byte[] buffer)
    {
      using (BinaryReader reader = new BinaryReader(new MemoryStream(buffer)))
      {
        if (reader.ReadInt32() != Magic || reader.ReadInt32() != HeaderSize)
          throw new InvalidDataException("Not a DirectDraw surface");

        DirectDrawSurface surface = new DirectDrawSurface();
        reader.ReadInt32(); // flags
        surface.Height = reader.ReadInt32();
        surface.Width = reader.ReadInt32();
        reader.ReadInt32(); // pitch or linear size
        reader.ReadInt32(); // depth
        surface.MipMapCount = Math.Max(1, reader.ReadInt32());
        reader.BaseStream.Position += 11 * 4 + 4; // reserved, pixel format size

        int pixelFlags = reader.ReadInt32();
        string fourCC = new string(reader.ReadChars(4));
        int bitCount = reader.ReadInt32();
        uint redMask = reader.ReadUInt32();
        reader.ReadUInt32(); // green mask
        reader.ReadUInt32(); // blue mask
        uint alphaMask = reader.ReadUInt32();
        reader.BaseStream.Position = 4 + HeaderSize;

        if ((pixelFlags & PixelFormatFourCC) != 0)
        {
          switch (fourCC)
          {
            case "DXT1":
              surface.Format = DxgiFormat.BC1_UNorm;
              break;
            case "DXT2":
            case "DXT3":
              surface.Format = DxgiFormat.BC2_UNorm;
              break;
            case "DXT4":
            case "DXT5":
              surface.Format = DxgiFormat.BC3_UNorm;
              break;
            case "DX10":
              surface.Format = (DxgiFormat)reader.ReadInt32();
              reader.BaseStream.Position += 16;
              break;
          }
        }
        else if ((pixelFlags & PixelFormatRgb) != 0 && bitCount == 32)
        {
          if (redMask == 0x00FF0000)
            surface.Format = alphaMask != 0 ? DxgiFormat.B8G8R8A8_UNorm : DxgiFormat.B8G8R8X8_UNorm;
          else if (redMask == 0x000000FF)
            surface.Format = DxgiFormat.R8G8B8A8_UNorm;
        }

        if (!Enum.IsDefined(typeof(DxgiFormat), surface.Format) || surface.Format == DxgiFormat.Unknown)
          throw new NotSupportedException("Unsupported DirectDraw surface pixel format");

        int size = 0;
        for (int i = 0; i < surface.MipMapCount; i++)
        {
          CalculateMipMapPitch(surface.Width, surface.Height, i, surface.Format, out int pitch, out int slicePitch);
          size += slicePitch;
        }

        surface.PixelBuffer = reader.ReadBytes(size);
        if (surface.PixelBuffer.Length != size)
          throw new EndOfStreamException("DirectDraw surface pixel data is truncated");

        return surface;
      }
    }

    /// <summary>The bytes per row (of pixels, or of 4x4 blocks) and per image of a mip map level.</summary>
    public static void CalculateMipMapPitch(int width, int height, int mipLevel, DxgiFormat format, out int pitch, out int slicePitch)
    {
      width = Math.Max(1, width >> mipLevel);
      height = Math.Max(1, height >> mipLevel);

      switch (format)
      {
        case DxgiFormat.BC1_UNorm:
        case DxgiFormat.BC2_UNorm:
        case DxgiFormat.BC3_UNorm:
          pitch = Math.Max(1, (width + 3) / 4) * (format == DxgiFormat.BC1_UNorm ? 8 : 16);
          slicePitch = pitch * Math.Max(1, (height + 3) / 4);
          break;
        default:
          pitch = width * 4;
          slicePitch = pitch * height;
          break;
      }
    }
  }
}
