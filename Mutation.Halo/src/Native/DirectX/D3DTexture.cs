/*
 * Uploads an Xbox Direct3D pixel container to a Direct3D 11 device and exposes it as a shader
 * resource view. InitializeGraphics handles formats that have a Direct3D 11 equivalent the device
 * supports as Texture2D: it copies each face's mip levels into one DataStream and unswizzles where
 * the format needs it. Other formats go to ConvertTexture, which first decodes the supported
 * 16-bit, paletted and two-channel formats into 32-bit BGRA. Both paths create a Texture2D with
 * six cube slices or a single slice, then upload one subresource per face and mip.
 * CalculateMipMapPitch supplies the row pitch and row count for each mip.
 */
using GameToolsDotNet.Bitmaps.Swizzling;
using Mutation.Halo.Debugging;
using SharpDX;
using SharpDX.Direct3D11;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Mutation.Halo.Native.DirectX
{
	public class D3DTexture : D3DPixelContainer
	{
		/// <summary>
		/// Non-null once either path has succeeded, after which InitializeGraphics returns true
		/// without doing anything.
		/// </summary>
		public ShaderResourceView ShaderResourceView { get; protected set; } = null;
		protected DataStream pixelStream;
		protected DataBox[] subResources;
		protected Resource texture = null;

		public byte[]? ColorPalette { get; set; }

		public bool InitializeGraphics(Device device)
		{
			// A format with no Direct3D 11 mapping, or one the device cannot sample as Texture2D,
			// goes to ConvertTexture, and its result is returned as is.
			if (ShaderResourceView != null)
				return true;
			else if (!D3D8FormatToD3D11FormatDictionary.ContainsKey(TextureFormat) ||
				!device.CheckFormatSupport(D3D8FormatToD3D11FormatDictionary[TextureFormat]).HasFlag(FormatSupport.Texture2D))
				return ConvertTexture(device);

			// Cube maps store six faces one after another, each with the full mip chain.
			var arraySize = (IsCubeMap) ? 6 : 1;

			// Create a data stream out of the pixel data 
			pixelStream = new DataStream(PixelData.Length, canRead: true, canWrite: true);
			subResources = new DataBox[MipMapCount * arraySize];
			var needsSwizzle = IsSwizzledFormat(TextureFormat);
			int bpp = GetBitsPerPixel(TextureFormat);

			int currentDataOffset = 0;
			for (int i = 0; i < arraySize; i++)
			{
				for (int m = 0; m < MipMapCount; m++)
				{
					int mipSize = GetMipMapDataSize(m, out int bytesPerRow, out int blocksPerColumn);
					// The DataBox takes the stream's current pointer before the mip is written, so
					// it points at the start of that mip. Its row pitch is bytesPerRow and its
					// slice pitch is one full mip.
					subResources[i*MipMapCount+m] = new DataBox(pixelStream.PositionPointer, bytesPerRow, bytesPerRow * blocksPerColumn);

					Debug.Assert(currentDataOffset + mipSize <= PixelData.Length);
					if (needsSwizzle)
					{
						// Dimensions halve per level but never drop below 1: a 256-wide texture is
						// 32 wide at mip 3, and a 4-wide one is 1 wide.
						int width = Math.Max(Width >> m, 1);
						int height = Math.Max(Height >> m, 1);

						byte[] data = XboxSwizzle.Swizzle(PixelData, currentDataOffset, width, height, Depth, bpp, true);
						pixelStream.Write(data, 0, data.Length);
					}
					else
						pixelStream.Write(PixelData, currentDataOffset, mipSize);

					// The source offset advances by the stored mip size, whatever was written to
					// the stream.
					currentDataOffset += mipSize;
				}

				// Faces start on 128-byte boundaries in PixelData: an offset of 200 rounds to 256,
				// while 256 stays 256. The padding is skipped in the source and never written to
				// the stream.
				if (IsCubeMap)
				{
					// Align to block size
					currentDataOffset = (currentDataOffset + 127) & ~127;
				}
			}

			// Both branches use the mapped Direct3D 11 format and differ only in the TextureCube
			// flag. A volume texture that is not a cube map throws NotSupportedException after the
			// pixel stream has been filled.
			if (IsCubeMap)
			{
				var textureDescription = new Texture2DDescription
				{
					Width = Width,
					Height = Height,
					MipLevels = MipMapCount,
					Format = D3D8FormatToD3D11FormatDictionary[TextureFormat],
					Usage = ResourceUsage.Default,
					BindFlags = BindFlags.ShaderResource,
					SampleDescription = new SharpDX.DXGI.SampleDescription()
					{
						Count = 1,
					},
					ArraySize = arraySize,
					OptionFlags = ResourceOptionFlags.TextureCube
				};

				this.texture = new Texture2D(device, textureDescription);
				ShaderResourceView = new ShaderResourceView(device, texture);
			}
			else
			{
				if (IsVolumeTexture)
					throw new NotSupportedException();

				var textureDescription = new Texture2DDescription
				{
					Width = Width,
					Height = Height,
					MipLevels = MipMapCount,
					Format = D3D8FormatToD3D11FormatDictionary[TextureFormat],
					Usage = ResourceUsage.Default,
					BindFlags = BindFlags.ShaderResource,
					SampleDescription = new SharpDX.DXGI.SampleDescription()
					{
						Count = 1,
					},
					ArraySize = arraySize,
				};

				this.texture = new Texture2D(device, textureDescription);
				ShaderResourceView = new ShaderResourceView(device, texture);
			}

			// The subresource index for slice i and mip m is i × MipMapCount + m, the Direct3D 11
			// ordering in which subResources was filled.
			for (int i = 0; i < arraySize; i++)
			{
				for (int m = 0; m < MipMapCount; m++)
					device.ImmediateContext.UpdateSubresource(subResources[i * MipMapCount + m], texture, i * MipMapCount + m);
			}

			return true;
		}

		/// <summary>
		/// Fallback for formats with no usable Direct3D 11 equivalent: each mip is decoded to
		/// 32-bit BGRA and uploaded as B8G8R8A8_UNorm. Formats outside the list log a warning and
		/// return false without creating a texture.
		/// </summary>
		bool ConvertTexture(Device device)
		{
			switch (TextureFormat)
			{
				case D3DFORMAT.D3DFMT_A4R4G4B4:
				case D3DFORMAT.D3DFMT_LIN_A4R4G4B4:
				case D3DFORMAT.D3DFMT_R5G6B5:
				case D3DFORMAT.D3DFMT_LIN_R5G6B5:
				case D3DFORMAT.D3DFMT_P8:
				case D3DFORMAT.D3DFMT_LIN_G8B8:
				case D3DFORMAT.D3DFMT_G8B8:
					break;
				default:
					DebugLog.WriteLine(DebugLogLevel.Warning, $"Texture format {TextureFormat} not supported");
					return false;
			}

			var arraySize = (IsCubeMap) ? 6 : 1;

			// Calculate size for both cube faces and mipmaps
			int requiredSize = 0;
			for (int i = 0; i < arraySize; i++)
			{
				for (int m = 0; m < MipMapCount; m++)
				{
					// Destination sizes use the 32-bit linear pitch, whose rows are padded to 64
					// bytes: width 10 gives 40 bytes, rounded up to 64 per row.
					CalculateMipMapPitch(Width, Height, m, D3DFORMAT.D3DFMT_LIN_A8B8G8R8, out int bytesPerRow, out int blocksPerColumn);
					requiredSize += bytesPerRow * blocksPerColumn;
				}
			}

			Debug.Assert(requiredSize > 0);
			pixelStream = new DataStream(requiredSize, canRead: true, canWrite: true);
			pixelStream.Seek(0, SeekOrigin.Begin);
			subResources = new DataBox[arraySize * MipMapCount];

			// Sizes and formats
			bool needsSwizzle = IsSwizzledFormat(TextureFormat);
			// bpp is needed only for unswizzling, so linear formats skip the lookup.
			int bpp = needsSwizzle ? GetBitsPerPixel(TextureFormat) : 0;

			int currentDataOffset = 0;
			for (int i = 0; i < arraySize; i++)
			{
				for (int m = 0; m < MipMapCount; m++)
				{
					// Gives the source mip's stored size, which slices PixelData and advances the
					// offset.
					GetMipMapDataSize(m, out int bytesPerRow, out int blocksPerColumn);

					// Unpack and unswizzle mip map
					byte[] mipMap = null;
					if (needsSwizzle)
					{
						int width = Math.Max(Width >> m, 1);
						int height = Math.Max(Height >> m, 1);
						mipMap = XboxSwizzle.Swizzle(PixelData, currentDataOffset, width, height, Depth, bpp, true);
					}
					else
					{
						mipMap = new byte[bytesPerRow * blocksPerColumn];
						Array.Copy(PixelData, currentDataOffset, mipMap, 0, mipMap.Length);
					}

					currentDataOffset += bytesPerRow * blocksPerColumn;
					// bytesPerRow and blocksPerColumn are now reused for the destination's padded
					// 32-bit pitch, which also sizes bTexture.
					CalculateMipMapPitch(Width, Height, m, D3DFORMAT.D3DFMT_LIN_A8B8G8R8, out bytesPerRow, out blocksPerColumn);

					// Create new mip map to copy into the d3d texture
					subResources[i * MipMapCount + m] = new DataBox(pixelStream.PositionPointer, bytesPerRow, bytesPerRow * blocksPerColumn);

					// This is bgra
					byte[] bTexture = new byte[bytesPerRow * blocksPerColumn];

					switch (TextureFormat)
					{
						case D3DFORMAT.D3DFMT_R5G6B5:
						case D3DFORMAT.D3DFMT_LIN_R5G6B5:
							for (int p = 0; p < mipMap.Length / 2; p++)
							{
								// Two bytes, read little-endian, form one pixel: blue in bits 0-4,
								// green in 5-10 and red in 11-15. The mask after each shift drops
								// the sign bits carried by the short.
								short color = (short)((mipMap[p * 2 + 1] << 8) | (mipMap[p * 2]));

								// Each channel is scaled to 0-255: 31 maps to 255, and 16 maps to
								// 131 (16 × 255 / 31, truncated).
								bTexture[p * 4 + 0] = (byte)(((color & 0x1F) * 255) / 31);
								bTexture[p * 4 + 1] = (byte)((((color >> 5) & 0x3f) * 255) / 63);
								bTexture[p * 4 + 2] = (byte)((((color >> 0xB) & 0x1F) * 255) / 31);
								bTexture[p * 4 + 3] = 0xFF;
							}
							break;

						case D3DFORMAT.D3DFMT_A4R4G4B4:
						case D3DFORMAT.D3DFMT_LIN_A4R4G4B4:
							for (int p = 0; p < mipMap.Length / 2; p++)
							{
								// The first byte holds blue in its low nibble and green in its
								// high nibble, the second byte red and alpha; a nibble of 8
								// becomes 136 (8 × 255 / 15).
								bTexture[p * 4 + 0] = (byte)(((mipMap[p * 2 + 0] & 0xF) * 255) / 15);
								bTexture[p * 4 + 1] = (byte)((((mipMap[p * 2 + 0] & 0xF0) >> 4) * 255) / 15);
								bTexture[p * 4 + 2] = (byte)(((mipMap[p * 2 + 1] & 0xF) * 255) / 15);
								bTexture[p * 4 + 3] = (byte)((((mipMap[p * 2 + 1] & 0xF0) >> 4) * 255) / 15);
							}
							break;

						case D3DFORMAT.D3DFMT_P8:
							for (int p = 0; p < mipMap.Length; p++)
							{
								// Each source byte indexes a four-byte palette entry, copied in
								// stored order: index 5 reads ColorPalette bytes 20 to 23.
								// ColorPalette must be set before a P8 texture is converted.
								bTexture[p * 4 + 0] = ColorPalette[mipMap[p] * 4 + 0];
								bTexture[p * 4 + 1] = ColorPalette[mipMap[p] * 4 + 1];
								bTexture[p * 4 + 2] = ColorPalette[mipMap[p] * 4 + 2];
								bTexture[p * 4 + 3] = ColorPalette[mipMap[p] * 4 + 3];
							}
							break;

						case D3DFORMAT.D3DFMT_LIN_G8B8:
						case D3DFORMAT.D3DFMT_G8B8:
							for (int p = 0; p < mipMap.Length / 2; p++)
							{
								// Blue is forced to 255 and alpha to 0; the first source byte
								// becomes green and the second becomes red.
								bTexture[p * 4 + 0] = 0xFF;
								bTexture[p * 4 + 1] = mipMap[p * 2 + 0];
								bTexture[p * 4 + 2] = mipMap[p * 2 + 1];
								bTexture[p * 4 + 3] = 0;
							}
							break;

						default:
							DebugLog.WriteLine(DebugLogLevel.Warning, $"Texture format {TextureFormat} not supported for decoding");
							return false;
					}

					// Writes are sequential, so the stream position after each write becomes the
					// pointer for the next DataBox.
					pixelStream.Write(bTexture, 0, bTexture.Length);
				}

				if (IsCubeMap)
				{
					// Align to block size
					currentDataOffset = (currentDataOffset + 127) & ~127;
				}
			}

			// Creation and upload match InitializeGraphics, except the format is always
			// B8G8R8A8_UNorm, matching the bytes written above.
			if (IsCubeMap)
			{
				var textureDescription = new Texture2DDescription
				{
					Width = Width,
					Height = Height,
					MipLevels = MipMapCount,
					Format = SharpDX.DXGI.Format.B8G8R8A8_UNorm,
					Usage = ResourceUsage.Default,
					BindFlags = BindFlags.ShaderResource,
					SampleDescription = new SharpDX.DXGI.SampleDescription()
					{
						Count = 1,
					},
					ArraySize = arraySize,
					OptionFlags = ResourceOptionFlags.TextureCube
				};

				texture = new Texture2D(device, textureDescription);
				ShaderResourceView = new ShaderResourceView(device, texture);
			}
			else
			{
				if (IsVolumeTexture)
					throw new NotSupportedException();

				var textureDescription = new Texture2DDescription
				{
					Width = Width,
					Height = Height,
					MipLevels = MipMapCount,
					Format = SharpDX.DXGI.Format.B8G8R8A8_UNorm,
					Usage = ResourceUsage.Default,
					BindFlags = BindFlags.ShaderResource,
					SampleDescription = new SharpDX.DXGI.SampleDescription()
					{
						Count = 1,
					},
					ArraySize = arraySize,
				};

				texture = new Texture2D(device, textureDescription);
				ShaderResourceView = new ShaderResourceView(device, texture);
			}

			for (int i = 0; i < arraySize; i++)
			{
				for (int m = 0; m < MipMapCount; m++)
					device.ImmediateContext.UpdateSubresource(subResources[i * MipMapCount + m], texture, i * MipMapCount + m);
			}

			return true;
		}

		/// <summary>
		/// For mip lod, computes the bytes in one row (of pixels, or of 4×4 blocks for DXT) and the
		/// number of such rows. Width and height halve per level, with a floor of 1.
		/// </summary>
		public static void CalculateMipMapPitch(int width, int height, int lod, D3DFORMAT format, out int bytesPerRow, out int numberOfBlocks)
		{
			int w = (width >> lod) > 1 ? (width >> lod) : 1;
			int h = (height >> lod) > 1 ? (height >> lod) : 1;

			switch (format)
			{
				case D3DFORMAT.D3DFMT_DXT1:
					// DXT1 packs each 4×4 pixel block into 8 bytes: width 10 gives 3 blocks, so 24
					// bytes per row, and height 10 gives 3 block rows.
					bytesPerRow = ((w + 3) / 4) > 1 ? ((w + 3) / 4) : 1;
					bytesPerRow *= 8;
					numberOfBlocks = ((h + 3) / 4) > 1 ? ((h + 3) / 4) : 1;
					break;

				case D3DFORMAT.D3DFMT_DXT2:
				case D3DFORMAT.D3DFMT_DXT4:
					bytesPerRow = ((w + 3) / 4) > 1 ? ((w + 3) / 4) : 1;
					// DXT2 and DXT4 use 16-byte blocks laid out the same way.
					bytesPerRow *= 16;
					numberOfBlocks = ((h + 3) / 4) > 1 ? ((h + 3) / 4) : 1;
					break;

				// These formats use 4, 2 or 1 bytes per pixel with no row padding and one row per
				// pixel row.
				case D3DFORMAT.D3DFMT_X8R8G8B8:
					bytesPerRow = w * 4;
					numberOfBlocks = h;
					break;

				case D3DFORMAT.D3DFMT_R5G6B5:
				case D3DFORMAT.D3DFMT_LIN_G8B8:
				case D3DFORMAT.D3DFMT_G8B8:
				case D3DFORMAT.D3DFMT_A8L8:
				case D3DFORMAT.D3DFMT_LIN_A8L8:
					bytesPerRow = w * 2;
					numberOfBlocks = h;
					break;

				case D3DFORMAT.D3DFMT_P8:
				case D3DFORMAT.D3DFMT_L8:
				case D3DFORMAT.D3DFMT_AL8:
				case D3DFORMAT.D3DFMT_LIN_L8:
				case D3DFORMAT.D3DFMT_LIN_AL8:
					bytesPerRow = w;
					numberOfBlocks = h;
					break;

				// Assume default
				default:
					// Remaining formats choose their bits per pixel here, then round each row up
					// to a multiple of 64 bytes; any format not listed throws
					// NotSupportedException.
					switch (format)
					{
						case D3DFORMAT.D3DFMT_A4R4G4B4:
						case D3DFORMAT.D3DFMT_LIN_A4R4G4B4:
							bytesPerRow = 16;
							break;

						case D3DFORMAT.D3DFMT_A8R8G8B8:
						case D3DFORMAT.D3DFMT_LIN_A8B8G8R8:
							bytesPerRow = 32;
							break;

						default:
							throw new NotSupportedException();
					}
					// Converts bits to bytes, then rounds up to 64: a 16-bit row of width 10 is 20
					// bytes, stored as 64, and a 32-bit row of width 256 is exactly 1024.
					bytesPerRow = (((bytesPerRow * w) / 8) + 0x3F) & ~0x3F;
					numberOfBlocks = h;
					break;
			}
		}
	}
}
