// Stand-in for SharpDX.Direct3D11's buffers and textures (no Direct3D 11 here): each keeps its description and, per
// subresource, the bytes it was created with or last given by UpdateSubresource.
using System;
using System.Runtime.InteropServices;
using SharpDX.DXGI;

namespace SharpDX.Direct3D11
{
  /// <summary>
  /// Nothing goes to a GPU: a resource is a counter pointer plus byte arrays per subresource,
  /// counted through MipCount. Creation does not check sizes, formats or flags.
  /// </summary>
  public abstract class Resource : DeviceChild
  {
    /// <summary>The bytes of each subresource (index = arraySlice * MipLevels + mip); null until given.</summary>
    public byte[][] SubresourceData { get; }

    protected Resource(Device device, int subresourceCount)
      : base(device)
    {
      SubresourceData = new byte[subresourceCount][];
    }

    /// <summary>The back buffer of a swap chain made by Device.CreateWithSwapChain, as a render target texture.</summary>
    public static T FromSwapChain<T>(SwapChain swapChain, int index) where T : Resource
    {
      // The index is ignored and each call makes a new texture with a new pointer, whereas the
      // library hands back the same back buffer each time.
      var mode = swapChain.Description.ModeDescription;
      var description = new Texture2DDescription { Width = mode.Width, Height = mode.Height, MipLevels = 1, ArraySize = 1, Format = mode.Format, SampleDescription = swapChain.Description.SampleDescription, BindFlags = BindFlags.RenderTarget };
      return (T)(Resource)new Texture2D((Device)swapChain.Device, description);
    }

    /// <summary>Row pitch and row count of a subresource, for data given without a pitch.</summary>
    internal abstract void GetLayout(int subresource, out int rowPitch, out int rows, out int depth);

    internal void Write(int subresource, IntPtr data, int size)
    {
      var bytes = new byte[size];
      Marshal.Copy(data, bytes, 0, size);
      SubresourceData[subresource] = bytes;
    }

    /// <summary>0 mip levels means the full chain down to 1x1, as in Direct3D 11.</summary>
    internal static int MipCount(int mipLevels, int width, int height)
    {
      if (mipLevels > 0)
        return mipLevels;
      int count = 1;
      for (int size = Math.Max(width, height); size > 1; size >>= 1)
        count++;
      return count;
    }

    internal static void GetTextureLayout(Format format, int width, int height, out int rowPitch, out int rows)
    {
      bool block = format == Format.BC1_UNorm || format == Format.BC2_UNorm || format == Format.BC3_UNorm;
      int bytes;
      switch (format)
      {
        case Format.R32G32B32A32_Float: bytes = 16; break;
        case Format.R32G32B32_Float: bytes = 12; break;
        case Format.R32G32_Float: case Format.D32_Float_S8X24_UInt: case Format.BC1_UNorm: bytes = 8; break;
        case Format.R8G8_SNorm: case Format.R16_UInt: case Format.B5G6R5_UNorm: case Format.B4G4R4A4_UNorm: bytes = 2; break;
        case Format.BC2_UNorm: case Format.BC3_UNorm: bytes = 16; break;
        default: bytes = 4; break;
      }
      rowPitch = (block ? (width + 3) / 4 : width) * bytes;
      rows = block ? (height + 3) / 4 : height;
    }
  }

  public class Buffer : Resource
  {
    public BufferDescription Description { get; }

    public Buffer(Device device, BufferDescription description)
      : base(device, 1)
    {
      Description = description;
    }

    public Buffer(Device device, DataStream data, BufferDescription description)
      : this(device, description)
    {
      Write(0, data.DataPointer, description.SizeInBytes);
    }

    /// <summary>A size of 0 takes the size of the data.</summary>
    public static Buffer Create<T>(Device device, BindFlags bindFlags, T[] data, int sizeInBytes = 0, ResourceUsage usage = ResourceUsage.Default, CpuAccessFlags accessFlags = CpuAccessFlags.None, ResourceOptionFlags optionFlags = ResourceOptionFlags.None, int structureByteStride = 0) where T : struct
    {
      // The whole array is stored even when sizeInBytes is smaller, or short of it when larger;
      // Direct3D 11 reads exactly sizeInBytes bytes.
      var buffer = new Buffer(device, new BufferDescription(sizeInBytes == 0 ? Utilities.SizeOf(data) : sizeInBytes, usage, bindFlags, accessFlags, optionFlags, structureByteStride));
      buffer.SubresourceData[0] = DeviceContext.ToBytes(data);
      return buffer;
    }

    public static Buffer Create<T>(Device device, BindFlags bindFlags, ref T data, int sizeInBytes = 0, ResourceUsage usage = ResourceUsage.Default, CpuAccessFlags accessFlags = CpuAccessFlags.None, ResourceOptionFlags optionFlags = ResourceOptionFlags.None, int structureByteStride = 0) where T : struct
    {
      return Create(device, bindFlags, new[] { data }, sizeInBytes, usage, accessFlags, optionFlags, structureByteStride);
    }

    internal override void GetLayout(int subresource, out int rowPitch, out int rows, out int depth)
    {
      rowPitch = Description.SizeInBytes;
      rows = 1;
      depth = 1;
    }
  }

  public class Texture2D : Resource
  {
    public Texture2DDescription Description { get; }

    /// <summary>Each DataRectangle is one subresource (arraySlice * MipLevels + mip); its bytes are copied.</summary>
    public Texture2D(Device device, Texture2DDescription description, params DataRectangle[] data)
      : base(device, Math.Max(1, description.ArraySize) * MipCount(description.MipLevels, description.Width, description.Height))
    {
      Description = description;
      for (int i = 0; i < data.Length; i++)
      {
        GetLayout(i, out _, out int rows, out _);
        Write(i, data[i].DataPointer, data[i].Pitch * rows);
      }
    }

    internal override void GetLayout(int subresource, out int rowPitch, out int rows, out int depth)
    {
      int mip = subresource % MipCount(Description.MipLevels, Description.Width, Description.Height);
      GetTextureLayout(Description.Format, Math.Max(1, Description.Width >> mip), Math.Max(1, Description.Height >> mip), out rowPitch, out rows);
      depth = 1;
    }
  }

  public class Texture3D : Resource
  {
    public Texture3DDescription Description { get; }

    public Texture3D(Device device, Texture3DDescription description)
      : base(device, MipCount(description.MipLevels, Math.Max(description.Width, description.Depth), description.Height))
    {
      Description = description;
    }

    internal override void GetLayout(int subresource, out int rowPitch, out int rows, out int depth)
    {
      GetTextureLayout(Description.Format, Math.Max(1, Description.Width >> subresource), Math.Max(1, Description.Height >> subresource), out rowPitch, out rows);
      depth = Math.Max(1, Description.Depth >> subresource);
    }
  }
}
