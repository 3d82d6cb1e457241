/*
 * Reads Xbox Direct3D resource headers from console memory, then fetches the data each header
 * describes. Textures and surfaces size their pixel data with the same loop over faces and mips,
 * and palettes read a fixed SizeInBytes. A surface with a non-zero parent pointer also pulls in
 * that parent as a full texture.
 */
using Mutation.Halo.TagGroups.FieldTypes.Native;
using System;

namespace Mutation.Halo.Native.DirectX
{
	public static class D3DUtils
	{
		public static D3DTexture DeserializeTexture(ViridiX.Linguist.Xbox xbox, uint address)
		{
			const int kSizeOf = 20;

			// Header words are read at 4-byte offsets in the host's byte order: Common, Data,
			// Lock, Format and Size.
			var data = xbox.Memory.ReadBytes(address, kSizeOf);

			var texture = new D3DTexture()
			{
				Common = BitConverter.ToInt32(data, 0),
				Data = BitConverter.ToUInt32(data, 4),
				Lock = BitConverter.ToInt32(data, 8),
				Format = BitConverter.ToUInt32(data, 12),
				Size = BitConverter.ToInt32(data, 16), 
			};

			int dataSize = 0;
			// Sums every mip's stored size per face; for cube maps the running total is rounded up
			// to 128 bytes after each face, matching the offsets D3DTexture steps through in
			// PixelData.
			for (int i = 0; i < ((texture.IsCubeMap) ? 6 : 1); i++)
			{
				for (int mip = 0; mip < texture.MipMapCount; mip++)
				{
					dataSize += texture.GetMipMapDataSize(mip, out int b, out int nb);
				}
				if (texture.IsCubeMap)
				{
					// Cube faces are kept aligned to 128 bytes
					dataSize = (dataSize + 127) & ~127;
				}
			}

			// Pixel data is read from GetCPUAddress, not from the header address, which only
			// locates the 20-byte descriptor.
			texture.PixelData = xbox.Memory.ReadBytes(texture.GetCPUAddress(), dataSize);
			return texture;
		}

		public static D3DPalette DeserializePalette(ViridiX.Linguist.Xbox xbox, uint address)
		{
			const int kSizeOf = 12;

			// Palette headers carry only Common, Data and Lock; the byte count of the color data
			// comes from SizeInBytes.
			var data = xbox.Memory.ReadBytes(address, kSizeOf);

			var palette = new D3DPalette()
			{
				Common = BitConverter.ToInt32(data, 0),
				Data = BitConverter.ToUInt32(data, 4),
				Lock = BitConverter.ToInt32(data, 8),
			};

			palette.ColorData = xbox.Memory.ReadBytes(palette.GetCPUAddress(), palette.SizeInBytes);

			return palette;
		}

		public static D3DSurface DeserializeSurface(ViridiX.Linguist.Xbox xbox, uint address)
		{
			const int kSizeOf = 24;

			var data = xbox.Memory.ReadBytes(address, kSizeOf);

			var surface = new D3DSurface()
			{
				Common = BitConverter.ToInt32(data, 0),
				Data = BitConverter.ToUInt32(data, 4),
				Lock = BitConverter.ToInt32(data, 8),
				Format = BitConverter.ToUInt32(data, 12),
				Size = BitConverter.ToInt32(data, 16),
				Parent = new Pointer<D3DPixelContainer>()
				{
					Address = BitConverter.ToUInt32(data, 20)
				}
			};

			// A zero parent address means no parent; otherwise the parent is read as a texture,
			// including its own pixel data.
			if (surface.Parent.Address != 0)
				surface.Parent.Value = DeserializeTexture(xbox, surface.Parent.Address);

			int dataSize = 0;
			for (int i = 0; i < ((surface.IsCubeMap) ? 6 : 1); i++)
			{
				for (int mip = 0; mip < surface.MipMapCount; mip++)
				{
					dataSize += surface.GetMipMapDataSize(mip, out int b, out int nb);
				}
				if (surface.IsCubeMap)
				{
					// Cube faces are kept aligned to 128 bytes
					dataSize = (dataSize + 127) & ~127;
				}
			}

			// Surface pixel data is sized and read the same way as texture pixel data.
			surface.PixelData = xbox.Memory.ReadBytes(surface.GetCPUAddress(), dataSize);

			return surface;
		}
	}
}
