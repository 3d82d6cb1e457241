/*
 * Turns one bitmap's stored pixel data into a Direct3D 11 texture and shader resource view, and
 * declares the block's serialized fields and enums. InitializeGraphics fetches the first LOD's
 * bytes through ResourceMapCache. It walks every face and mip level, unswizzles them when the
 * swizzled flag is set, copies them into one DataStream and creates a 2D, 3D or cube texture; when
 * the device does not report Texture2D support for the mapped format, DecodeTexture instead
 * expands the pixels to 32-bit BGRA. Both paths leave subResources pointing into pixelStream and
 * set bitmapDataStale, and the pixels reach the GPU only when GetShaderResourceView runs later on
 * the immediate-context thread. TagRenderState, built in the constructor, guards initialization,
 * and CleanupGraphics releases the stream, texture and view and resets that state.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;

using SharpDX;
using SharpDX.Mathematics.Interop;
using SharpDX.Direct3D11;
using SharpDX.DXGI;

using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.Interfaces;

using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.Debugging;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups.Tags;
using Mutation.HEK;
using Mutation.Halo.Cache.Map;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Implements IRenderable, but only InitializeGraphics and CleanupGraphics do work; DrawFrame,
    /// DoClippingTest and DrawObjectPropertiesUI throw NotSupportedException.
    /// </summary>
    [TagBlockDefinition(0x74, 0x8C, 0x8C, 0x02, 0x04, 0x00010000)]
    public class bitmap_data_block : IRenderable
    {
        /// <summary>
        /// Runtime-only state marked NonTagField: the GPU texture created by InitializeGraphics or
        /// DecodeTexture and disposed in CleanupGraphics.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        private SharpDX.Direct3D11.Resource texture = null;

        /// <summary>
        /// Holds every face and mip level back to back; the boxes in subResources point into it, so
        /// it has to stay alive until GetShaderResourceView has uploaded them.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        private DataStream pixelStream;

        /// <summary>
        /// One DataBox per face and mip, indexed face * realMipMapCount + mip, which is Direct3D
        /// 11's subresource order for arrays (array slice times mip levels plus mip).
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        private SharpDX.DataBox[] subResources;

        /// <summary>
        /// Derived in both load paths as mipmap_count - 1 with a floor of 1: a stored count of 5
        /// gives 4 levels, and a count of 0 or 1 gives 1.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        private int realMipMapCount = 0;

        /// <summary>
        /// 1 for 2D and 3D textures and 6 for cube maps, taken from FaceCountFromTextureType.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        private int faceCount;

        /// <summary>
        /// May hold the manager's shared checkerboard view on the fallback path, which
        /// CleanupGraphics does not dispose.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        private ShaderResourceView shaderResourceView;

        /// <summary>
        /// Starts as the shared bitmap_block.H2ColorPalette until SetColorPalette replaces it; only
        /// p8 and p8_bump decoding reads it.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        private ColorArgb[] colorPalette = bitmap_block.H2ColorPalette;

        /// <summary>
        /// Created in the constructor; both load paths end through it, and GetShaderResourceView
        /// asks it whether resources are ready.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        private TagRenderState renderState = null;

        /// <summary>
        /// Set once pixels are staged in pixelStream, and cleared only after GetShaderResourceView
        /// has uploaded every subresource.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        private bool bitmapDataStale = false;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "signature")]
        [TagFieldFlags(TagFieldFlags.NonHEKField)]
        public GroupTag signature;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "width", "pixels")]
        public short width;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "height", "pixels")]
        public short height;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "depth", "pixels", "depth is 1 for 2D textures and cube maps")]
        public byte depth;

        [EditorMarkUp(EditorMarkUpFlags.None, "more flags")]
        public b_more_flags more_flags;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "type", "", "determines bitmap 'geometry'")]
        public e_type type;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "format", "", "determines how pixels are represented internally")]
        public e_format format;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "flags")]
        public b_flags flags;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "registration point")]
        public Point2d registration_point;

        /// <summary>
        /// The stored count; the texture is created with realMipMapCount levels derived from it.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "mipmap count")]
        public short mipmap_count;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "lod adjust", "postprocessed!")]
        public byte lod_adjust;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "cache usage", "postprocessed!")]
        public e_cache_usage cache_usage;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "pixels offset")]
        public int pixels_offset;

        /// <summary>
        /// Each LOD offset and size is passed with that LOD's pixel data to
        /// ResourceMapCache.GetRawData; only the LOD 1 bytes fill the texture in either load path.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "LOD 1 Texture Data Offset")]
        public int lod_1_texture_data_offset;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "LOD 2 Texture Data Offset")]
        public int lod_2_texture_data_offset;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "LOD 3 Texture Data Offset")]
        public int lod_3_texture_data_offset;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "LOD 1 runtime cache datum")]
        [TagFieldFlags(TagFieldFlags.NonHEKField)]
        public int lod_1_runtime_cache_datum;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "LOD 2 runtime cache datum")]
        [TagFieldFlags(TagFieldFlags.NonHEKField)]
        public int lod_2_runtime_cache_datum;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "LOD 3 runtime cache datum")]
        [TagFieldFlags(TagFieldFlags.NonHEKField)]
        public int lod_3_runtime_cache_datum;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "LOD 1 Texture Data Size")]
        public int lod_1_texture_data_size;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "LOD 2 Texture Data Size")]
        public int lod_2_texture_data_size;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "LOD 3 Texture Data Size")]
        public int lod_3_texture_data_size;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "runtime d3d texture")]
        public int runtime_d3d_texture;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "")]
        public int _noNameField0;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "")]
        public float _noNameField1;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "low detail bitmap initialized")]
        public int low_detail_bitmap_initialized;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "low detail bitmap offset")]
        public int low_detail_bitmap_offset;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "low detail bitmap size")]
        public int low_detail_bitmap_size;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "low detail bitmap format")]
        public e_format low_detail_bitmap_format;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "low detail bitmap width")]
        public short low_detail_bitmap_width;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "low detail bitmap height")]
        public short low_detail_bitmap_height;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "low detail bitmap depth")]
        public short low_detail_bitmap_depth;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "low detail cache datum")]
        public int low_detail_cache_datum;

        /// <summary>
        /// Flagged HEKTagOnly, as are native_bitmap_info and _padding1; the 12-byte _padding2 after
        /// them carries NonHEKField instead.
        /// </summary>
        [Padding(PaddingType.Skip, 0x04)]
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        public byte[] _padding0 = new byte[0x04];

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "native bitmap info")]
        [TagStruct("nbmi")]
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        public bitmap_native_info_struct_block native_bitmap_info = new bitmap_native_info_struct_block();

        [Padding(PaddingType.Skip, 0x0C)]
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        public byte[] _padding1 = new byte[0x0C];

        [Padding(PaddingType.Padding, 0x0C)]
        [TagFieldFlags(TagFieldFlags.NonHEKField)]
        public byte[] _padding2 = new byte[0x0C];

        /// <summary>
        /// TagFileOnly pixel bytes, handed to GetRawData as its last argument next to this LOD's
        /// offset and size.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "LOD 1 pixel data")]
        [Attributes.TagData(0, 0x04, "")]
        [TagFieldFlags(TagFieldFlags.TagFileOnly)]
        public FieldTypes.TagData lod_1_pixel_data = new FieldTypes.TagData();

        [EditorMarkUp(EditorMarkUpFlags.None, "LOD 2 pixel data")]
        [Attributes.TagData(0, 0x04, "")]
        [TagFieldFlags(TagFieldFlags.TagFileOnly)]
        public FieldTypes.TagData lod_2_pixel_data = new FieldTypes.TagData();

        [EditorMarkUp(EditorMarkUpFlags.None, "LOD 3 pixel data")]
        [Attributes.TagData(0, 0x04, "")]
        [TagFieldFlags(TagFieldFlags.TagFileOnly)]
        public FieldTypes.TagData lod_3_pixel_data = new FieldTypes.TagData();

        /// <summary>
        /// Defaults to all bits set.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Owner")]
        public datum_index owner = (datum_index)0xFFFFFFFF;

        /// <summary>
        /// Builds the render state up front; it is assigned nowhere else in this class, so every
        /// IRenderable call finds it already in place.
        /// </summary>
        public bitmap_data_block()
        {
						renderState = new Rendering.TagRenderState(this);
        }
        /// <summary>
        /// Returns the view to bind for this bitmap. When renderState.EnsureResourcesAreInitialized
        /// reports false, the shared checkerboard view is returned instead. If the caller does not
        /// own the immediate context, the checkerboard is returned as well, and bitmapDataStale
        /// stays set so a later call retries the upload.
        /// </summary>
        public ShaderResourceView GetShaderResourceView(RenderManager manager)
        {
            if (!renderState.EnsureResourcesAreInitialized(manager))
            {
                return manager.CheckerboardTextureResource;
            }

            // If the bitmap data is stale for this device, update the subresources
            if (bitmapDataStale)
            {
                // Ensure given context is immediate context to the device
                if (!manager.CheckImmediateContextThreadOwnership())
                {
                    return manager.CheckerboardTextureResource;
                }

                // Not a cubemap
                if (type != bitmap_data_block.e_type.cube_map)
                {
                    // 2D and 3D textures have a faceCount of 1, so the subresource index is simply
                    // the mip level.
                    for (int i = 0; i < realMipMapCount; i++)
                    {
                        manager.Device.ImmediateContext.UpdateSubresource(subResources[i], texture, i);
                    }
                }
                // Is a cubemap
                else
                {
                    for (int i = 0; i < faceCount; i++)
                    {
                        for (int j = 0; j < realMipMapCount;j++ )
                        {
                            // Face-major index: with 4 mips, face 2 mip 1 is subresource 2 * 4 + 1
                            // = 9, the same slot that DecodeTexture or InitializeGraphics filled.
                            manager.Device.ImmediateContext.UpdateSubresource(subResources[i * realMipMapCount + j], texture, i * realMipMapCount + j);
                        }
                    }
                }
                // Cleared only after every subresource is sent, so an early return above leaves
                // the upload pending.
                bitmapDataStale = false;
            }

            return shaderResourceView;
        }
        /// <summary>
        /// Rebuilds the palette from packed 4-byte entries, passing bytes 3, 2, 1 and 0 of each
        /// entry to ColorArgb in that order. A trailing group of fewer than 4 bytes is dropped, so
        /// 10 bytes give 2 entries. It has to run before decoding for the new palette to affect p8
        /// pixels.
        /// </summary>
        public void SetColorPalette(byte[] colorData)
        {
            colorPalette = new ColorArgb[colorData.Length / 4];

            // Create color palette
            for (int i = 0; i < colorData.Length / 4; i++)
            {
                colorPalette[i] = new ColorArgb(colorData[(i * 4) + 3], colorData[(i * 4) + 2], colorData[(i * 4) + 1], colorData[(i * 4) + 0]);
            }
        }

        /// <summary>
        /// Fallback for when the device cannot sample the stored format. It expands each face and
        /// mip to 4 bytes per pixel in B, G, R, A order and builds a B8G8R8A8 texture from them. It
        /// returns false without creating a texture for unsupported formats, missing data, short
        /// data or a failed unswizzle.
        /// </summary>
        private bool DecodeTexture(RenderManager manager, string tagPath)
        {
            // Only formats that have a decode case below are accepted; any other format returns
            // false before data is read.
            switch (format)
            {
                case bitmap_data_block.e_format.y8:
                case bitmap_data_block.e_format.ay8:
                case bitmap_data_block.e_format.a8y8:
                case bitmap_data_block.e_format.r5g6b5:
                case bitmap_data_block.e_format.a4r4g4b4:
                case bitmap_data_block.e_format.p8_bump:
                case bitmap_data_block.e_format.p8:
                case bitmap_data_block.e_format.v8u8:
                case bitmap_data_block.e_format.g8b8:
                    break;
                default:
                    DebugLog.WriteLine(DebugLogLevel.Warning, $"Texture format {format} not supported");
                    return false;
            }
            bool swizzled = flags.HasFlag(b_flags.swizzled);

            // GetRawData takes the engine version, the LOD's offset and size and the tag's own
            // pixel data, and may return null.
            byte[] data = ResourceMapCache.GetRawData(Mutation.Halo.TagGroups.Attributes.EngineVersion.Halo2Xbox,lod_1_texture_data_offset, lod_1_texture_data_size, lod_1_pixel_data.Data);
            byte[] data2 = ResourceMapCache.GetRawData(Mutation.Halo.TagGroups.Attributes.EngineVersion.Halo2Xbox,lod_2_texture_data_offset, lod_2_texture_data_size, lod_2_pixel_data.Data);
            byte[] data3 = ResourceMapCache.GetRawData(Mutation.Halo.TagGroups.Attributes.EngineVersion.Halo2Xbox,lod_3_texture_data_offset, lod_3_texture_data_size, lod_3_pixel_data.Data);

            // A null result fails here unless the offset maps to the build cache; that case passes
            // this check and is rejected by the per-mip bounds check instead.
            if (data == null && ResourceMapCache.GetCacheFileLocationForOffset(lod_1_texture_data_offset) != GameToolsDotNet.IO.IndexableExternally.CacheFileLocation.BuildCache)
            {
                RenderIssuesLog.ReportIssue(new ResourceInitializationFailedIssue()
                {
                    IssueType = RenderIssueType.ResourceInitializationFailed,
                    Description = "Failed to load bitmap data from resource map",
                    Source = tagPath,
                    RenderState = renderState,
                    Manager = manager
                });
                return false;
            }

            // Same derivation as in InitializeGraphics: mipmap_count 3 gives 2 levels.
            realMipMapCount = Math.Max(mipmap_count - 1, 1);
            faceCount = FaceCountFromTextureType(type);

            int totalPixelStreamSize = 0;

            // Calculate the sum of all mipmap sizes and array elements
            for (int i = 0; i < realMipMapCount; i++)
            {
                for (int j = 0; j < faceCount; j++)
                {
                    // Sizes the output in decoded 32-bit pixels rather than the source format: a
                    // 64x64 y8 face at mip 0 needs 64 * 4 * 64 = 16384 bytes, not 4096.
                    CalculateMipMapPitch(width, height, i, bitmap_data_block.e_format.a8r8g8b8, out int bytesPerRow, out int numberOfBlocks);
                    // Depth halves per mip but never drops below 1, so a 3D texture of depth 4
                    // contributes 4, 2, 1 and 1 slices at mips 0 to 3.
                    totalPixelStreamSize += bytesPerRow * numberOfBlocks * Math.Max(depth >> i, 1);
                }
            }

            Debug.Assert(totalPixelStreamSize > 0);

            // Allocated once at the full decoded size, so each Write lands after the previous mip
            // and PositionPointer marks where the next subresource begins.
            pixelStream = new DataStream(totalPixelStreamSize, canRead: true, canWrite: true);
            pixelStream.Seek(0, System.IO.SeekOrigin.Begin);

            subResources = new DataBox[faceCount * realMipMapCount];

            // The unswizzler needs the source format's bits per pixel. The count is computed only
            // when the flag is set, because BitCountFromTextureFormat throws for formats it does
            // not list.
            int bitsX = swizzled ? BitCountFromTextureFormat(format) : 0;

            // Read cursor into the source bytes, advanced by each mip's source size and rounded up
            // to 128 bytes between cube faces.
            int offset = 0;

            for (int i = 0; i < faceCount; i++)
            {
                for (int j = 0; j < realMipMapCount; j++)
                {
                    // Pitch in the stored format, used for the bounds check and for advancing the
                    // read cursor.
                    CalculateMipMapPitch(width, height, j, format, out int bytesPerRow, out int numberOfBlocks);
                    int mipDepth = Math.Max(depth >> j, 1);

                    byte[] deswizzledData = null;

                    // Rejects the mip before reading if the source cannot hold bytesPerRow *
                    // numberOfBlocks * mipDepth bytes from offset; the product is computed as
                    // long, so it cannot wrap.
                    if (data == null || offset < 0 || offset > data.Length || (long)bytesPerRow * numberOfBlocks * mipDepth > data.Length - offset)
                    {
                        RenderIssuesLog.ReportIssue(new ResourceInitializationFailedIssue()
                        {
                            IssueType = RenderIssueType.ResourceInitializationFailed,
                            Description = "Bitmap data is smaller than its dimensions require",
                            Source = tagPath,
                            RenderState = renderState,
                            Manager = manager
                        });
                        return false;
                    }

                    if (swizzled)
                    {
                        // Unswizzles this mip starting at offset, using the mip's own width and
                        // height, each halved per level with a floor of 1.
                        deswizzledData = GameToolsDotNet.Bitmaps.Swizzling.XboxSwizzle.Swizzle(data, offset, Math.Max(width >> j, 1), Math.Max(height >> j, 1), mipDepth, bitsX, true);
                    } else
                    {
                        // Data that is not swizzled is copied as stored, one mip's source size.
                        deswizzledData = new byte[bytesPerRow * numberOfBlocks * mipDepth];
                        Array.Copy(data, offset, deswizzledData, 0, deswizzledData.Length);
                    }
                    // A null result from the unswizzler abandons the decode without reporting an
                    // issue.
                    if (deswizzledData == null)
                        return false;

                    // Advances by the source size before the pitch values are overwritten for the
                    // output.
                    offset += bytesPerRow * numberOfBlocks * mipDepth;

                    // From here on bytesPerRow and numberOfBlocks describe the 32-bit output:
                    // width 64 at mip 1 gives 32 * 4 = 128 bytes per row.
                    CalculateMipMapPitch(width, height, j, bitmap_data_block.e_format.a8r8g8b8, out bytesPerRow, out numberOfBlocks);

                    // Captures the stream position before writing, so the box points at the start
                    // of this mip's decoded bytes; the slice pitch covers one depth slice.
                    subResources[(i * realMipMapCount) + j] = new DataBox(pixelStream.PositionPointer, bytesPerRow, bytesPerRow * numberOfBlocks);
                    byte[] decodedData = new byte[bytesPerRow * numberOfBlocks * mipDepth];

                    // Each case writes four bytes per pixel in B, G, R, A order to match the
                    // B8G8R8A8 texture; one-byte formats loop over every byte and two-byte formats
                    // over every pair.
                    switch (format)
                    {
                        // The gray level is copied into all three color bytes, with full alpha.
                        case bitmap_data_block.e_format.y8:
                            for (int k = 0; k < deswizzledData.Length; k++)
                            {
                                decodedData[(k * 4) + 0] = deswizzledData[k];
                                decodedData[(k * 4) + 1] = deswizzledData[k];
                                decodedData[(k * 4) + 2] = deswizzledData[k];
                                decodedData[(k * 4) + 3] = 255;
                            }
                            break;
                        // White, with the source byte as alpha.
                        case bitmap_data_block.e_format.ay8:
                            for (int k = 0; k < deswizzledData.Length; k++)
                            {
                                decodedData[(k * 4) + 0] = 255;
                                decodedData[(k * 4) + 1] = 255;
                                decodedData[(k * 4) + 2] = 255;
                                decodedData[(k * 4) + 3] = deswizzledData[k];
                            }
                            break;
                        // The first byte of each pair is the gray level and the second is the
                        // alpha.
                        case bitmap_data_block.e_format.a8y8:
                            for (int k = 0; k < deswizzledData.Length / 2; k++)
                            {
                                decodedData[(k * 4) + 0] = deswizzledData[(k * 2) + 0];
                                decodedData[(k * 4) + 1] = deswizzledData[(k * 2) + 0];
                                decodedData[(k * 4) + 2] = deswizzledData[(k * 2) + 0];
                                decodedData[(k * 4) + 3] = deswizzledData[(k * 2) + 1];
                            }
                            break;
                        case bitmap_data_block.e_format.r5g6b5:
                            for (int k = 0; k < deswizzledData.Length / 2; k++)
                            {
                                // Little-endian 16-bit pixel: bits 0-4 become blue, 5-10 green and
                                // 11-15 red, each scaled to 0-255. A 5-bit 31 becomes 31 * 255 /
                                // 31 = 255 and a 6-bit 32 becomes 32 * 255 / 63 = 129; the masks
                                // drop any sign bits that shifting a negative short brings in.
                                short color = (short)((deswizzledData[(k * 2) + 1] << 8) | (deswizzledData[(k * 2) + 0]));
                                decodedData[(k * 4) + 0] = (byte)((((color >> 0) & 0x1F) * 255) / 31);
                                decodedData[(k * 4) + 1] = (byte)((((color >> 5) & 0x3F) * 255) / 63);
                                decodedData[(k * 4) + 2] = (byte)((((color >> 11) & 0x1F) * 255) / 31);
                                decodedData[(k * 4) + 3] = 255;
                            }
                            break;
                        case bitmap_data_block.e_format.a4r4g4b4:
                            for (int k = 0; k < deswizzledData.Length /2; k++)
                            {
                                // Each nibble is scaled by 255 / 15, so 0xF gives 255 and 0x8
                                // gives 136; the first byte's low and high nibbles become blue and
                                // green, and the second byte's become red and alpha.
                                decodedData[(k * 4) + 0] = (byte)((((deswizzledData[(k * 2) + 0] >> 0) & 0xF) * 255) / 15);
                                decodedData[(k * 4) + 1] = (byte)((((deswizzledData[(k * 2) + 0] >> 4) & 0xF) * 255) / 15);
                                decodedData[(k * 4) + 2] = (byte)((((deswizzledData[(k * 2) + 1] >> 0) & 0xF) * 255) / 15);
                                decodedData[(k * 4) + 3] = (byte)((((deswizzledData[(k * 2) + 1] >> 4) & 0xF) * 255) / 15);
                            }
                            break;
                        case bitmap_data_block.e_format.p8_bump:
                        case bitmap_data_block.e_format.p8:
                            for (int k = 0; k < deswizzledData.Length; k++)
                            {
                                // Each source byte indexes colorPalette, so the palette needs an
                                // entry for every value the pixels use.
                                decodedData[(k * 4) + 0] = colorPalette[deswizzledData[k]].b;
                                decodedData[(k * 4) + 1] = colorPalette[deswizzledData[k]].g;
                                decodedData[(k * 4) + 2] = colorPalette[deswizzledData[k]].r;
                                decodedData[(k * 4) + 3] = colorPalette[deswizzledData[k]].a;
                            }
                            break;
                        case bitmap_data_block.e_format.v8u8:
                            for (int k = 0; k < deswizzledData.Length / 2; k++)
                            {
                                // The output bytes are blue 255, green from the first source byte,
                                // red from the second, and alpha 0.
                                decodedData[(k * 4) + 0] = 255;
                                decodedData[(k * 4) + 1] = deswizzledData[(k * 2) + 0];
                                decodedData[(k * 4) + 2] = deswizzledData[(k * 2) + 1];
                                decodedData[(k * 4) + 3] = 0;
                            }
                            break;
                        case bitmap_data_block.e_format.g8b8:
                            for (int k = 0; k < deswizzledData.Length / 2; k++)
                            {
                                // The output bytes are blue 255, green 0, red from the first
                                // source byte, and alpha from the second.
                                decodedData[(k * 4) + 0] = 255;
                                decodedData[(k * 4) + 1] = 0;
                                decodedData[(k * 4) + 2] = deswizzledData[(k * 2) + 0];
                                decodedData[(k * 4) + 3] = deswizzledData[(k * 2) + 1];
                            }
                            break;
                        default:
                            DebugLog.WriteLine(DebugLogLevel.Warning, $"Texture format {format} not supported for decoding");
                            return false;
                    }

                    // Appends after the previous mip, moving PositionPointer to where the next box
                    // will start.
                    pixelStream.Write(decodedData, 0, decodedData.Length);
                }
                // align cubemap faces to 128-byte boundaries
                if (type == e_type.cube_map)
                {
                    // Rounds the read cursor up to a multiple of 128 before the next face: 0x1234
                    // becomes 0x1280. 2D and 3D data is read without gaps.
                    offset = (offset + 0x7F) & ~0x7F;
                }
            }

            // All three kinds use B8G8R8A8 to match the decoded bytes. No initial data is passed,
            // so the pixels arrive only through the upload in GetShaderResourceView.
            switch (type)
            {
                case e_type._2d_texture:
                    texture = new SharpDX.Direct3D11.Texture2D(manager.Device, new Texture2DDescription()
                    {
                        Width = width,
                        Height = height,
                        MipLevels = realMipMapCount,
                        Format = SharpDX.DXGI.Format.B8G8R8A8_UNorm,
                        Usage = ResourceUsage.Default,
                        BindFlags = BindFlags.ShaderResource,
                        SampleDescription = new SampleDescription() { Count = 1 },
                        ArraySize = faceCount
                    });
                    shaderResourceView = new ShaderResourceView(manager.Device, texture);
                    break;
                case e_type._3d_texture:
                    // The 3D texture takes depth directly and has no array size.
                    texture = new SharpDX.Direct3D11.Texture3D(manager.Device, new Texture3DDescription()
                    {
                        Width = width,
                        Height = height,
                        Depth = depth,
                        MipLevels = realMipMapCount,
                        Format = SharpDX.DXGI.Format.B8G8R8A8_UNorm,
                        Usage = ResourceUsage.Default,
                        BindFlags = BindFlags.ShaderResource,
                    });
                    shaderResourceView = new ShaderResourceView(manager.Device, texture);
                    break;
                case e_type.cube_map:
                    // A cube map is a six-slice 2D array marked TextureCube.
                    texture = new SharpDX.Direct3D11.Texture2D(manager.Device, new Texture2DDescription()
                    {
                        Width = width,
                        Height = height,
                        MipLevels = realMipMapCount,
                        Format = SharpDX.DXGI.Format.B8G8R8A8_UNorm,
                        Usage = ResourceUsage.Default,
                        BindFlags = BindFlags.ShaderResource,
                        SampleDescription = new SampleDescription() { Count = 1 },
                        ArraySize = faceCount,
                        OptionFlags = ResourceOptionFlags.TextureCube
                    });
                    shaderResourceView = new ShaderResourceView(manager.Device, texture);
                    break;
            }

            // Marks the staged pixels for upload on the next GetShaderResourceView call.
            bitmapDataStale = true;

            return true;
        }
        #region IRenderable Members
        /// <summary>
        /// Returns true at once when the state is already initialized. When it is uninitialized,
        /// the call starts EnsureResourcesAreInitializeAsync and returns true. It also returns true
        /// without loading when BeginInitialization returns false. Past these checks it stages the
        /// LOD 1 pixels itself and returns what EndInitialization reports.
        /// </summary>
        public bool InitializeGraphics(RenderManager manager, params object[] args)
        {
            if (renderState.State == RenderState.Initialized)
            {
                return true;
            }else if (renderState.State == RenderState.Uninitialized)
            {
                renderState.EnsureResourcesAreInitializeAsync(manager, args);
                return true;
            }else if (!renderState.BeginInitialization())
            {
                return true;
            }

            // The optional first argument is the tag path, used in issue reports and as the
            // texture's debug name; a non-string argument would fail the cast.
            string tagPath = args.Length > 0 ? (string)args[0] : null;

            // When the device does not report Texture2D support for the DXGI format mapped from
            // the stored format, the pixels go through DecodeTexture instead.
            if (!manager.Device.CheckFormatSupport(DXGIFromTextureFormat(format)).HasFlag(FormatSupport.Texture2D))
            {
                // try to decode it anyways
                if (DecodeTexture(manager, tagPath))
                {
                    // After a successful decode, the texture is named after the tag path and
                    // initialization ends as a success.
                    texture.DebugName = tagPath;
					return renderState.EndInitialization(true);
                }

                // No decoding method. Checkerboard texture is our fallback
                shaderResourceView = manager.CheckerboardTextureResource;
                // With the shared checkerboard view assigned, initialization still ends as a
                // success, so this warning is the only sign that the bitmap did not load.
                DebugLog.WriteLine(DebugLogLevel.Warning, $"Texture format {format} not supported by graphics card or could not be decoded");
				return renderState.EndInitialization(true);
            }

            // Derived here as well, since this path does not run DecodeTexture, which sets them on
            // its own path.
            realMipMapCount = Math.Max(mipmap_count - 1, 1);
            faceCount = FaceCountFromTextureType(type);

            byte[] lod1Data = ResourceMapCache.GetRawData(Mutation.Halo.TagGroups.Attributes.EngineVersion.Halo2Xbox, lod_1_texture_data_offset, lod_1_texture_data_size, lod_1_pixel_data.Data);

            // could not find data for bitmap
            if (lod1Data == null && ResourceMapCache.GetCacheFileLocationForOffset(lod_1_texture_data_offset) != GameToolsDotNet.IO.IndexableExternally.CacheFileLocation.BuildCache)
            {
                RenderIssuesLog.ReportIssue(new ResourceInitializationFailedIssue()
                {
                    IssueType = RenderIssueType.ResourceInitializationFailed,
                    Description = "Failed to load bitmap data from resource map",
                    Source = tagPath,
                    RenderState = renderState,
                    Manager = manager
                });
				// Ends as a failure, unlike the decode fallback above, which ends as a success.
				return renderState.EndInitialization(false);
            }

            // The stream is sized from the raw LOD 1 bytes, and the per-mip checks keep every
            // write within its remaining length; a null result from the build-cache case gives an
            // empty stream, which the first mip's check rejects.
            int bytesToAllocate = lod1Data != null ? lod1Data.Length : 0;

            pixelStream = new DataStream(bytesToAllocate, canRead: true, canWrite: true);
            pixelStream.Seek(0, System.IO.SeekOrigin.Begin);

            subResources = new DataBox[faceCount * realMipMapCount];

            bool swizzled = flags.HasFlag(b_flags.swizzled);

            // Same rule as in DecodeTexture: the bit count is needed, and computed, only for
            // swizzled data.
            int bitsX = swizzled ? BitCountFromTextureFormat(format) : 0;
            int offset = 0;

            for (int i = 0; i < faceCount; i++)
            {
                for (int j = 0; j < realMipMapCount; j++)
                {
                    // On this path source and texture share the format, so one pitch serves the
                    // read, the box and the upload.
                    CalculateMipMapPitch(width, height, j, format, out int bytesPerRow, out int numberOfBlocks);
                    int mipDepth = Math.Max(depth >> j, 1);

                    // Computed as long so the product is compared without wrapping: a 512x512 dxt1
                    // mip is 128 block rows of 1024 bytes, 131072 bytes.
                    long mipSize = (long)bytesPerRow * numberOfBlocks * mipDepth;
                    // Rejects a mip whose bytes would run past the end of the source or past the
                    // stream's remaining space.
                    if (lod1Data == null || offset < 0 || offset > lod1Data.Length || mipSize > lod1Data.Length - offset || mipSize > pixelStream.RemainingLength)
                    {
                        RenderIssuesLog.ReportIssue(new ResourceInitializationFailedIssue()
                        {
                            IssueType = RenderIssueType.ResourceInitializationFailed,
                            Description = "Bitmap data is smaller than its dimensions require",
                            Source = tagPath,
                            RenderState = renderState,
                            Manager = manager
                        });
                        return renderState.EndInitialization(false);
                    }

                    // Taken before the write, so the box starts at this mip; the row pitch is one
                    // row of pixels, or of 4x4 blocks for compressed formats, and the slice pitch
                    // is one depth slice.
                    subResources[i * realMipMapCount + j] = new DataBox(pixelStream.PositionPointer, bytesPerRow, bytesPerRow * numberOfBlocks);

                    if (swizzled)
                    {
                        int mipmapWidth = Math.Max(width >> j, 1);
                        int mipmapHeight = Math.Max(height >> j, 1);
                        // Unswizzles with the mip's own dimensions, halved per level with a floor
                        // of 1.
                        byte[] deswizzledData = GameToolsDotNet.Bitmaps.Swizzling.XboxSwizzle.Swizzle(lod1Data, offset, mipmapWidth, mipmapHeight, mipDepth, bitsX, true);
                        // A null or oversized result is reported the same way as short data.
                        if (deswizzledData == null || deswizzledData.Length > pixelStream.RemainingLength)
                        {
                            RenderIssuesLog.ReportIssue(new ResourceInitializationFailedIssue()
                            {
                                IssueType = RenderIssueType.ResourceInitializationFailed,
                                Description = "Bitmap data is smaller than its dimensions require",
                                Source = tagPath,
                                RenderState = renderState,
                                Manager = manager
                            });
                            return renderState.EndInitialization(false);
                        }
                        pixelStream.Write(deswizzledData, 0, deswizzledData.Length);
                        // In debug builds, checks that unswizzling kept the mip's size.
                        Debug.Assert(deswizzledData.Length == mipSize);
                    }
                    else
                    {
                        // Data that is not swizzled is copied straight from the source at the read
                        // cursor.
                        pixelStream.Write(lod1Data, offset, (int)mipSize);
                    }

                    // The cursor moves by the source size whether or not the mip was unswizzled.
                    offset += (int)mipSize;
                }
                // align cubemap faces to 128-byte boundaries
                if (type == e_type.cube_map)
                {
                    // Same 128-byte face alignment as in DecodeTexture.
                    offset = (offset + 0x7F) & ~0x7F;
                }
            }

            // The texture format comes from DXGIFromTextureFormat here, so the GPU reads the bytes
            // as stored, block-compressed data included.
            switch (type)
            {
                case e_type._2d_texture:
                    texture = new SharpDX.Direct3D11.Texture2D(manager.Device, new Texture2DDescription()
                    {
                        Width = width,
                        Height = height,
                        MipLevels = realMipMapCount,
                        Format = DXGIFromTextureFormat(format),
                        Usage = ResourceUsage.Default,
                        BindFlags = BindFlags.ShaderResource,
                        SampleDescription = new SampleDescription() { Count = 1 },
                        ArraySize = faceCount
                    });
                    shaderResourceView = new ShaderResourceView(manager.Device, texture);
                    break;
                case e_type._3d_texture:
                    texture = new SharpDX.Direct3D11.Texture3D(manager.Device, new Texture3DDescription()
                    {
                        Width = width,
                        Height = height,
                        Depth = depth,
                        MipLevels = realMipMapCount,
                        Format = DXGIFromTextureFormat(format),
                        Usage = ResourceUsage.Default,
                        BindFlags = BindFlags.ShaderResource,
                    });
                    shaderResourceView = new ShaderResourceView(manager.Device, texture);
                    break;
                case e_type.cube_map:
                    texture = new Texture2D(manager.Device, new Texture2DDescription()
                    {
                        Width = width,
                        Height = height,
                        MipLevels = realMipMapCount,
                        Format = DXGIFromTextureFormat(format),
                        Usage = ResourceUsage.Default,
                        BindFlags = BindFlags.ShaderResource,
                        SampleDescription = new SampleDescription() { Count = 1 },
                        ArraySize = faceCount,
                        OptionFlags = ResourceOptionFlags.TextureCube
                    });
                    shaderResourceView = new ShaderResourceView(manager.Device, texture);
                    break;
            }

            // Don't forget to set this after building all mip-map levels in graphics memory, so we know to update the subresources in subsequent render calls
            texture.DebugName = tagPath;

            bitmapDataStale = true;
		
            return renderState.EndInitialization(true);
        }

        public bool DrawFrame(RenderManager manager, params object[] args)
        {
            // This method is not valid for this object type
            throw new NotSupportedException();
        }

        /// <summary>
        /// Disposes the staged stream and the texture, then resets the render state; the
        /// null-conditional calls skip any field that was never created.
        /// </summary>
        public void CleanupGraphics(RenderManager manager, object context = null)
        {
            // Context isn't used for this method

            pixelStream?.Dispose();
            texture?.Dispose();
            // The checkerboard view belongs to the manager and may be assigned to several bitmaps
            // on the fallback path, so only a view this bitmap created is disposed.
            if (shaderResourceView != manager?.CheckerboardTextureResource)
                shaderResourceView?.Dispose();
            renderState?.ResetState();
        }

        public bool DoClippingTest(RenderManager manager, FastBoundingBox viewBox, object context = null)
        {
            // This method is not valid for this object type
            throw new NotSupportedException();
        }

        public void DrawObjectPropertiesUI(RenderManager manager, object context = null)
        {
            // This method is not valid for this object type
            throw new NotSupportedException();
        }
        /// <summary>
        /// Throws ArgumentOutOfRangeException for any value outside the three defined types.
        /// </summary>
        public static int FaceCountFromTextureType(e_type type)
        {
            switch (type)
            {
                case e_type._2d_texture:
                case e_type._3d_texture:
                    return 1;
                case e_type.cube_map:
                    return 6;
                default:
                    throw new ArgumentOutOfRangeException("Invalid texture type");
            }
        }

        /// <summary>
        /// Gives the DXGI format that InitializeGraphics checks and creates the texture with;
        /// luminance and palettized formats return Format.Unknown, and unlisted formats also log a
        /// warning.
        /// </summary>
        public static Format DXGIFromTextureFormat(e_format format)
        {
            switch (format)
            {
                case bitmap_data_block.e_format.a4r4g4b4:
                    return Format.B4G4R4A4_UNorm;
                case bitmap_data_block.e_format.a8r8g8b8:
                    return Format.B8G8R8A8_UNorm;
                case bitmap_data_block.e_format.dxt1:
                    return Format.BC1_UNorm;
                case bitmap_data_block.e_format.dxt3:
                    return Format.BC2_UNorm;
                case bitmap_data_block.e_format.dxt5:
                    return Format.BC3_UNorm;
                case bitmap_data_block.e_format.x8r8g8b8:
                    return Format.B8G8R8X8_UNorm;
                case bitmap_data_block.e_format.r5g6b5:
                    return Format.B5G6R5_UNorm;
                case bitmap_data_block.e_format.v8u8:
                case bitmap_data_block.e_format.g8b8:
                    return Format.R8G8_SNorm;
                case bitmap_data_block.e_format.y8:
                case bitmap_data_block.e_format.ay8:
                case bitmap_data_block.e_format.a8y8:
                case bitmap_data_block.e_format.p8_bump:
                case bitmap_data_block.e_format.p8:
                    return Format.Unknown;
                default:
                    DebugLog.WriteLine(DebugLogLevel.Warning, $"Texture format {format} not supported");
                    return Format.Unknown;
            }
        }

        /// <summary>
        /// Maps each texture type to the FormatSupport flag for that resource kind; any other value
        /// throws a plain Exception.
        /// </summary>
        public static FormatSupport FormatSupportFromTextureType(e_type type)
        {
            switch (type)
            {
                case e_type._2d_texture:
                    return FormatSupport.Texture2D;
                case e_type._3d_texture:
                    return FormatSupport.Texture3D;
                case e_type.cube_map:
                    return FormatSupport.TextureCube;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Bits per pixel passed to the unswizzler; block-compressed, floating-point and other
        /// unlisted formats throw.
        /// </summary>
        public static int BitCountFromTextureFormat(e_format format)
        {
            switch (format)
            {
                case e_format.p8:
                case e_format.p8_bump:
                case e_format.y8:
                case e_format.ay8:
                    return 8;
                case e_format.a8y8:
                case e_format.r5g6b5:
                case e_format.a4r4g4b4:
                case e_format.v8u8:
                case e_format.g8b8:
                    return 16;
                case e_format.x8r8g8b8:
                case e_format.a8r8g8b8:
                    return 32;
                default:
                    throw new Exception($"Texture format {format} not supported");
            }
        }
        /// <summary>
        /// Gives the row pitch and row count of one mip level, with each dimension shifted right by
        /// lod and floored at 1. Block-compressed formats count rows of 4x4 blocks: a 256-wide dxt1
        /// image at lod 2 is 64 pixels wide, so (64 + 3) / 4 = 16 blocks of 8 bytes make 128 bytes
        /// per row.
        /// </summary>
        public static void CalculateMipMapPitch(int width, int height, int lod, e_format format, out int bytesPerRow, out int numberOfBlocks)
        {
            int mipWidth = (width >> lod) > 1 ? (width >> lod) : 1;
            int mipHeight = (height >> lod) > 1 ? (height >> lod) : 1;

            switch (format)
            {
                case e_format.dxt1:
                    bytesPerRow = (mipWidth + 3) / 4 > 1 ? (mipWidth + 3) / 4 : 1;
                    bytesPerRow *= 8;
                    // Partial blocks round up, so even a 2x2 mip uses one whole block: 8 bytes for
                    // dxt1, and 16 for dxt3 and dxt5.
                    numberOfBlocks = ((mipHeight + 3) / 4) > 1 ? ((mipHeight + 3) / 4) : 1;
                    break;
                case e_format.dxt3:
                case e_format.dxt5:
                    bytesPerRow = (mipWidth + 3) / 4 > 1 ? (mipWidth + 3) / 4 : 1;
                    bytesPerRow *= 16;
                    numberOfBlocks = ((mipHeight + 3) / 4) > 1 ? ((mipHeight + 3) / 4) : 1;
                    break;
                case e_format.a8r8g8b8:
                    // Four bytes per pixel and one row per pixel row, the same as x8r8g8b8.
                    bytesPerRow = mipWidth * 4;
                    numberOfBlocks = mipHeight;
                    break;
                case e_format.a1r5g5b5:
                case e_format.a4r4g4b4:
                    // Rounds 16-bit rows up to a multiple of 4 bytes: a 3-pixel mip needs 6 bytes,
                    // padded to 8.
                    bytesPerRow = ((mipWidth * 16 / 8) + 3) & ~3;
                    numberOfBlocks = mipHeight;
                    break;
                case e_format.x8r8g8b8:
                    bytesPerRow = mipWidth * 4;
                    numberOfBlocks = mipHeight;
                    break;
                case e_format.a8y8:
                case e_format.r5g6b5:
                case e_format.v8u8:
                case e_format.g8b8:
                    // Two bytes per pixel with no row padding, unlike the a4r4g4b4 case.
                    bytesPerRow = mipWidth * 2;
                    numberOfBlocks = mipHeight;
                    break;
                case e_format.y8:
                case e_format.ay8:
                case e_format.p8_bump:
                case e_format.p8:
                    // One byte per pixel.
                    bytesPerRow = mipWidth;
                    numberOfBlocks = mipHeight;
                    break;
                default:
                    // Any other format, such as a8 or the floating-point formats, throws.
                    throw new NotSupportedException();
            }
        }
        #endregion

        /// <summary>
        /// Flag bits on a 2-byte short; swizzled is the only one read here, and it turns on the
        /// unswizzle step in both load paths.
        /// </summary>
        [Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "power of two dimensions")]
            power_of_two_dimensions = 0x0001,
            [EditorMarkUp(EditorMarkUpFlags.None, "compressed")]
            compressed = 0x0002,
            [EditorMarkUp(EditorMarkUpFlags.None, "palettized")]
            palettized = 0x0004,
            [EditorMarkUp(EditorMarkUpFlags.None, "swizzled")]
            swizzled = 0x0008,
            [EditorMarkUp(EditorMarkUpFlags.None, "linear")]
            linear = 0x0010,
            [EditorMarkUp(EditorMarkUpFlags.None, "v16u16")]
            v16u16 = 0x0020,
            [EditorMarkUp(EditorMarkUpFlags.None, "MIPmap debug level")]
            mipmap_debug_level = 0x0040,
            [EditorMarkUp(EditorMarkUpFlags.None, "prefer stutter (prefer low detail)!")]
            prefer_stutter__prefer_low_detail = 0x0080,
            [EditorMarkUp(EditorMarkUpFlags.None, "bitmap cached")]
            bitmap_cached = 0x0200,
            [EditorMarkUp(EditorMarkUpFlags.None, "written to cache")]
            written_to_cache = 0x1000,
        }

        [Flags]
        public enum b_more_flags : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "delete from cache file")]
            delete_from_cache_file = 0x01,
            [EditorMarkUp(EditorMarkUpFlags.None, "bitmap create attempted")]
            bitmap_create_attempted = 0x02,
        }

        /// <summary>
        /// Values run in order from default at 0 to rasterizer at 19.
        /// </summary>
        public enum e_cache_usage : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "default")]
            @default,
            [EditorMarkUp(EditorMarkUpFlags.None, "environment")]
            environment,
            [EditorMarkUp(EditorMarkUpFlags.None, "environment bump")]
            environment_bump,
            [EditorMarkUp(EditorMarkUpFlags.None, "environment lightmap")]
            environment_lightmap,
            [EditorMarkUp(EditorMarkUpFlags.None, "scenery")]
            scenery,
            [EditorMarkUp(EditorMarkUpFlags.None, "scenery bump")]
            scenery_bump,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon")]
            weapon,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon bump")]
            weapon_bump,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle")]
            vehicle,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle bump")]
            vehicle_bump,
            [EditorMarkUp(EditorMarkUpFlags.None, "biped")]
            biped,
            [EditorMarkUp(EditorMarkUpFlags.None, "biped bump")]
            biped_bump,
            [EditorMarkUp(EditorMarkUpFlags.None, "object")]
            @object,
            [EditorMarkUp(EditorMarkUpFlags.None, "object bump")]
            object_bump,
            [EditorMarkUp(EditorMarkUpFlags.None, "effect")]
            effect,
            [EditorMarkUp(EditorMarkUpFlags.None, "hud")]
            hud,
            [EditorMarkUp(EditorMarkUpFlags.None, "ui")]
            ui,
            [EditorMarkUp(EditorMarkUpFlags.None, "sky")]
            sky,
            [EditorMarkUp(EditorMarkUpFlags.None, "first person")]
            first_person,
            [EditorMarkUp(EditorMarkUpFlags.None, "rasterizer")]
            rasterizer,
        }

        /// <summary>
        /// Values run from a8 at 0 in declaration order, so dxt1 is 14; inserting or removing a
        /// member would shift every stored value after it.
        /// </summary>
        public enum e_format : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "a8")]
            a8,
            [EditorMarkUp(EditorMarkUpFlags.None, "y8")]
            y8,
            [EditorMarkUp(EditorMarkUpFlags.None, "ay8")]
            ay8,
            [EditorMarkUp(EditorMarkUpFlags.None, "a8y8")]
            a8y8,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused1")]
            unused1,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused2")]
            unused2,
            [EditorMarkUp(EditorMarkUpFlags.None, "r5g6b5")]
            r5g6b5,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused3")]
            unused3,
            [EditorMarkUp(EditorMarkUpFlags.None, "a1r5g5b5")]
            a1r5g5b5,
            [EditorMarkUp(EditorMarkUpFlags.None, "a4r4g4b4")]
            a4r4g4b4,
            [EditorMarkUp(EditorMarkUpFlags.None, "x8r8g8b8")]
            x8r8g8b8,
            [EditorMarkUp(EditorMarkUpFlags.None, "a8r8g8b8")]
            a8r8g8b8,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused4")]
            unused4,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused5")]
            unused5,
            [EditorMarkUp(EditorMarkUpFlags.None, "dxt1")]
            dxt1,
            [EditorMarkUp(EditorMarkUpFlags.None, "dxt3")]
            dxt3,
            [EditorMarkUp(EditorMarkUpFlags.None, "dxt5")]
            dxt5,
            [EditorMarkUp(EditorMarkUpFlags.None, "p8-bump")]
            p8_bump,
            [EditorMarkUp(EditorMarkUpFlags.None, "p8")]
            p8,
            [EditorMarkUp(EditorMarkUpFlags.None, "argbfp32")]
            argbfp32,
            [EditorMarkUp(EditorMarkUpFlags.None, "rgbfp32")]
            rgbfp32,
            [EditorMarkUp(EditorMarkUpFlags.None, "rgbfp16")]
            rgbfp16,
            [EditorMarkUp(EditorMarkUpFlags.None, "v8u8")]
            v8u8,
            [EditorMarkUp(EditorMarkUpFlags.None, "g8b8")]
            g8b8,
            /// <summary>
            /// An alias with the value of a8r8g8b8, not a new member, so the two names compare
            /// equal and fall into the same switch cases.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "a8r8g8b8")]
            A8R8G8B8 = a8r8g8b8,
            /// <summary>
            /// Likewise an alias that shares its value with p8.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "p8")]
            P8 = p8,
        }

        /// <summary>
        /// Values 0, 1 and 2; FaceCountFromTextureType and the texture-creation switches handle
        /// exactly these.
        /// </summary>
        public enum e_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "2D texture")]
            _2d_texture,
            [EditorMarkUp(EditorMarkUpFlags.None, "3D texture")]
            _3d_texture,
            [EditorMarkUp(EditorMarkUpFlags.None, "cube map")]
            cube_map,
        }
    }
}
