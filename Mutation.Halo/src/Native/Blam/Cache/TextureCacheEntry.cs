/*
 * Copies one texture's pixel data out of Xbox memory and uploads it to a Direct3D 11 texture for
 * rendering. The full constructor sizes the image from the faces and mip levels described by the
 * datum and reads that many bytes at the texture's CPU address. InitializeGraphics then walks the
 * same faces and mip levels in the same order, unswizzling where the format needs it. It packs
 * them into one stream with a DataBox per subresource, creates the texture and shader view, and
 * uploads each subresource. An entry built from the datum alone has no pixel data and gets the
 * renderer's checkerboard texture instead.
 */
using GameToolsDotNet.Bitmaps.Swizzling;
using GameToolsDotNet.Rendering.DirectX;
using Mutation.Halo.Native.DirectX;
using Mutation.Halo.TagGroups.Tags;
using SharpDX;
using SharpDX.Direct3D11;
using System;

namespace Mutation.Halo.Native.Blam.Cache
{
    public class TextureCacheEntry
    {
        public texture_datum Datum { get; protected set; }
        public bitmap_data_block BitmapDataBlock { get; protected set; }
        public byte[] PixelData { get; protected set; }
        public ShaderResourceView shaderResourceView { get; protected set; } = null;
        /// <summary>
        /// Set by InitializeGraphics and uploaded to there, except when the checkerboard fallback
        /// is used.
        /// </summary>
        protected Resource texture = null;
        /// <summary>
        /// Holds the unswizzled pixels that subResources point into, so it must outlive the
        /// UpdateSubresource calls and is disposed right after them.
        /// </summary>
        protected DataStream pixelStream;
        protected DataBox[] subResources;

        /// <summary>
        /// Leaves PixelData and BitmapDataBlock null, which makes InitializeGraphics fall back to
        /// the checkerboard texture.
        /// </summary>
        public TextureCacheEntry(texture_datum datum)
        {
            Datum = datum;
        }

        public TextureCacheEntry(ViridiX.Linguist.Xbox xbox, texture_datum datum, bitmap_data_block bitmapDataBlock)
        {
            Datum = datum;
            BitmapDataBlock = bitmapDataBlock;

            // Calculate the size of the image in memory
            int imageSize = 0;
            // The size must follow the same face and mip order and the same padding as the offset
            // walk in InitializeGraphics, or the read would be too short for the later slices.
            int faceCount = Datum.d3d_texture.IsCubeMap ? 6 : 1;
            for (int face = 0; face < faceCount; face++)
            {
                for (int mipMap = 0; mipMap < Datum.d3d_texture.MipMapCount; mipMap++)
                {
                    imageSize += Datum.d3d_texture.GetMipMapDataSize(mipMap, out _, out _);
                }
                // For cube maps the running total is rounded up to a multiple of 128 after each
                // face, e.g. 1000 becomes (1000 + 127) & ~127 = 1024.
                if (Datum.d3d_texture.IsCubeMap)
                    imageSize = (imageSize + 0x7F) & ~0x7F;
            }

            System.Diagnostics.Debug.Assert(Datum.d3d_texture.Depth == BitmapDataBlock.depth);
            System.Diagnostics.Debug.Assert(Datum.d3d_texture.IsCubeMap == (BitmapDataBlock.type == bitmap_data_block.e_type.cube_map));
            // Only the base level is checked for matching dimensions.
            if (Datum.lod == 0)
            {
                System.Diagnostics.Debug.Assert(Datum.d3d_texture.Width == BitmapDataBlock.width);
                System.Diagnostics.Debug.Assert(Datum.d3d_texture.Height == BitmapDataBlock.height);
            }

            PixelData = xbox.Memory.ReadBytes(Datum.d3d_texture.GetCPUAddress(), imageSize);
        }

        public bool InitializeGraphics(RenderManager manager)
        {
            // The checkerboard view is used when there are no pixels, when the D3D8 format has no
            // D3D11 mapping, or when the device cannot use the mapped format for 2D textures, and
            // this still counts as success.
            if (this.PixelData == null || !D3DPixelContainer.D3D8FormatToD3D11FormatDictionary.ContainsKey(Datum.d3d_texture.TextureFormat) ||
                !((manager.Device.CheckFormatSupport(D3DPixelContainer.D3D8FormatToD3D11FormatDictionary[Datum.d3d_texture.TextureFormat])).HasFlag(SharpDX.Direct3D11.FormatSupport.Texture2D)))
            {
                this.shaderResourceView = manager.CheckerboardTextureResource;
                return true;
            }

            int faceCount = Datum.d3d_texture.IsCubeMap ? 6 : 1;

            // Create the pixel data stream
            pixelStream = new DataStream(this.PixelData.Length, canRead: true, canWrite: true);
            subResources = new DataBox[Datum.d3d_texture.MipMapCount * faceCount];

            bool swizzle = D3DPixelContainer.IsSwizzledFormat(Datum.d3d_texture.TextureFormat);
            int bpp = D3DPixelContainer.GetBitsPerPixel(Datum.d3d_texture.TextureFormat);

            int offset = 0;
            for (int i = 0; i < faceCount; i++)
            {
                for (int j = 0; j < Datum.d3d_texture.MipMapCount; j++)
                {
                    int size = Datum.d3d_texture.GetMipMapDataSize(j, out int pitch, out int rows);
                    // The box points at the stream's current write position, so it must be built
                    // before the slice is written, and each slice must be written in subresource
                    // order.
                    subResources[i * Datum.d3d_texture.MipMapCount + j] = new DataBox(pixelStream.DataPointer + (int)pixelStream.Position, pitch, pitch * rows);
                    System.Diagnostics.Debug.Assert(offset + size <= PixelData.Length);
                    if (swizzle)
                    {
                        // Swizzle it back!
                        int uBlocks = Math.Max(Datum.d3d_texture.Width >> j, 1);
                        int vBlocks = Math.Max(Datum.d3d_texture.Height >> j, 1);
                        byte[] data = XboxSwizzle.Swizzle(this.PixelData, offset, uBlocks, vBlocks, Datum.d3d_texture.Depth, bpp, swizzle);
                        pixelStream.Write(data, 0, data.Length);
                    }
                    else
                    {
                        // Write the pixel data to the stream
                        pixelStream.Write(PixelData, offset, size);
                    }

                    // Advances by the mip's size in the source data even when the swizzle path
                    // wrote a differently sized array to the stream.
                    offset += size;
                }
                // Applies the same 128-byte face padding as the constructor so the next face
                // starts where it was read.
                if (Datum.d3d_texture.IsCubeMap)
                    offset = (offset + 0x7F) & ~0x7F;
            }

            // Cube maps become six array slices flagged as TextureCube, with the six faces packed
            // into the same stream.
            if (Datum.d3d_texture.IsCubeMap) 
            {
                // Create the cube texture
                var texture2DDesc = new Texture2DDescription()
                {
                    Width = Datum.d3d_texture.Width,
                    Height = Datum.d3d_texture.Height,
                    MipLevels = Datum.d3d_texture.MipMapCount,
                    Format = D3DPixelContainer.D3D8FormatToD3D11FormatDictionary[Datum.d3d_texture.TextureFormat],
                    Usage = ResourceUsage.Default,
                    BindFlags = BindFlags.ShaderResource,
                    SampleDescription = new SharpDX.DXGI.SampleDescription(1, 0),
                    ArraySize = faceCount,
                    OptionFlags = ResourceOptionFlags.TextureCube
                };
                this.texture = new Texture2D(manager.Device, texture2DDesc);
                this.shaderResourceView = new ShaderResourceView(manager.Device, this.texture);
            }
            else
            {
                // Volume textures are rejected after the stream has been filled.
                if (Datum.d3d_texture.IsVolumeTexture)
                    throw new NotSupportedException();

                // Create the normal texture
                var texture2DDesc = new Texture2DDescription()
                {
                    Width = Datum.d3d_texture.Width,
                    Height = Datum.d3d_texture.Height,
                    MipLevels = Datum.d3d_texture.MipMapCount,
                    Format = D3DPixelContainer.D3D8FormatToD3D11FormatDictionary[Datum.d3d_texture.TextureFormat],
                    Usage = ResourceUsage.Default,
                    BindFlags = BindFlags.ShaderResource,
                    SampleDescription = new SharpDX.DXGI.SampleDescription(1, 0),
                    ArraySize = faceCount,
                };
                this.texture = new Texture2D(manager.Device, texture2DDesc);
                this.shaderResourceView = new ShaderResourceView(manager.Device, this.texture);
            }

            // Subresource index is mip + slice * MipLevels, matching how subResources was filled
            // above.
            for (int i = 0; i < faceCount; i++)
            {
                for (int j = 0; j < Datum.d3d_texture.MipMapCount; j++)
                    manager.Device.ImmediateContext.UpdateSubresource(subResources[i * Datum.d3d_texture.MipMapCount + j], this.texture, (i * Datum.d3d_texture.MipMapCount + j));
            }

            // The upload calls have copied the data by now, so the stream and its pointers are
            // released.
            pixelStream.Dispose();
            pixelStream = null;

            return true;
        }

    }
}
