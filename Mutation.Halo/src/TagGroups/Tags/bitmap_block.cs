/*
 * Defines the bitmap tag group: editor import settings, the stored color plate and processed
 * pixels, and a block of per-bitmap entries, plus the steps that move pixel data between tag form,
 * cache form and graphics textures. PostprocessForImport gives each entry its own copy of its
 * slice of processed_pixel_data, picks a cache usage from the tag path, looks up a LOD adjust for
 * it, and then clears the shared source buffers. CacheRawData works the other way when reading: it
 * pulls each entry's three LOD buffers out of raw data through the serialization context and
 * inflates them for Halo2Vista. InitializeGraphics and CleanupGraphics share a reference count, so
 * only the last cleanup releases the textures.
 */
using System;
using System.Linq;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.Cache;
using Mutation.Halo.Cache.Map;
using Ionic.Zlib;
using System.Drawing;
using GameToolsDotNet.Bitmaps.Swizzling;
using Mutation.Halo.Debugging;
using GameToolsDotNet.Rendering.Interfaces;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Tag class for the bitmap group. It implements IRawDataOwner through CacheRawData and
    /// IRenderable through the graphics methods. Only InitializeGraphics and CleanupGraphics do
    /// work; DrawFrame, DoClippingTest and DrawObjectPropertiesUI all throw NotSupportedException.
    /// </summary>
    [TagGroupDefinition(76, 80, 112, 0, "bitm", "", "bitmap")]
    [TagBlockDefinition(76, 80, 112, 0, 4, 1)]
    public class bitmap_block : TagInstance, IRawDataOwner, IRenderable
    {
        /// <summary>
        /// Geometry selector; _explanationField0 describes in prose what each e_type value
        /// produces.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
        public e_type type;
        /// <summary>
        /// Storage format chosen at import; the e_format values are implicit, numbered from 0 in
        /// declaration order.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "format", "", "", "")]
        public e_format format;
        [EditorMarkUp(EditorMarkUpFlags.None, "usage", "", "", "")]
        public e_usage usage;
        /// <summary>
        /// Any combination of b_flags bits; each bit is independent.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "detail fade factor", "[0,1]", "0 means fade to gray by last mipmap, 1 means fade to gray by first mipmap", "")]
        public float detail_fade_factor;
        [EditorMarkUp(EditorMarkUpFlags.None, "sharpen amount", "[0,1]", "sharpens mipmap after downsampling", "")]
        public float sharpen_amount;
        [EditorMarkUp(EditorMarkUpFlags.None, "bump height", "repeats", "the apparent height of the bump map above the triangle it is textured onto, in texture repeats (i.e., 1.0 would be as high as the texture is wide)", "")]
        public float bump_height;
        [EditorMarkUp(EditorMarkUpFlags.None, "Sprite Size", "", "", "")]
        public e_sprite_size sprite_size;
        /// <summary>
        /// Unnamed short with no editor markup, declared between sprite_size and color_plate_width.
        /// </summary>
        public short _noNameField1;
        /// <summary>
        /// This field and color_plate_height are marked read-only for the editor.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "color plate width", "pixels", "", "")]
        public short color_plate_width;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "color plate height", "pixels", "", "")]
        public short color_plate_height;
        [EditorMarkUp(EditorMarkUpFlags.None, "blur filter size", "[0,10] pixels", "blurs the bitmap before generating mipmaps", "")]
        public float blur_filter_size;
        [EditorMarkUp(EditorMarkUpFlags.None, "alpha bias", "[-1,1]", "affects alpha mipmap generation", "")]
        public float alpha_bias;
        /// <summary>
        /// Group-wide import setting. It is separate from the per-entry mipmap_count on
        /// bitmap_data_block that PostprocessForImport loops over.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "mipmap count", "levels", "0 defaults to all levels", "")]
        public short mipmap_count;
        [EditorMarkUp(EditorMarkUpFlags.None, "sprite usage", "", "", "")]
        public e_sprite_usage sprite_usage;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sprite spacing", "", "", "")]
        public short sprite_spacing;
        [EditorMarkUp(EditorMarkUpFlags.None, "force format", "", "", "")]
        public e_force_format force_format;
        /// <summary>
        /// This field and the next three carry an EngineVersion attribute that combines only
        /// Halo2Vista and Halo2MCC as flags.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "color compression quality", "[1,127]", "1 means lossless, 127 means crappy", "")]
        [EngineVersion(EngineVersion.Halo2Vista | EngineVersion.Halo2MCC)]
        public byte color_compression_quality;
        [EditorMarkUp(EditorMarkUpFlags.None, "alpha compression quality", "[1,127]", "1 means lossless, 127 means crappy", "")]
        [EngineVersion(EngineVersion.Halo2Vista | EngineVersion.Halo2MCC)]
        public byte alpha_compression_quality;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "overlap", "", "", "")]
        [EngineVersion(EngineVersion.Halo2Vista | EngineVersion.Halo2MCC)]
        public byte overlap;
        /// <summary>
        /// Typed as the byte-backed e_color_subsampling, so it takes one byte, unlike the
        /// short-backed enums above.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "color subsampling", "", "", "")]
        [EngineVersion(EngineVersion.Halo2Vista | EngineVersion.Halo2MCC)]
        public e_color_subsampling color_subsampling;

        /// <summary>
        /// Short-backed flag set; each member is a distinct power of two from 1 to 0x1000, so
        /// members combine with | and can be tested with HasFlag.
        /// </summary>
        [Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "enable diffusion dithering", "", "", "")]
            enable_diffusion_dithering = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "disable height map compression", "", "", "")]
            disable_height_map_compression = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "uniform sprite sequences", "", "", "")]
            uniform_sprite_sequences = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "filthy sprite bug fix", "", "", "")]
            filthy_sprite_bug_fix = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "use sharp bump filter", "", "", "")]
            use_sharp_bump_filter = 0x10,
            [EditorMarkUp(EditorMarkUpFlags.None, "WDP compression", "", "", "")]
            wdp_compression = 0x20,
            [EditorMarkUp(EditorMarkUpFlags.None, "use clamped/mirrored bump filter", "", "", "")]
            use_clamped_mirrored_bump_filter = 0x40,
            [EditorMarkUp(EditorMarkUpFlags.None, "invert detail fade", "", "", "")]
            invert_detail_fade = 0x80,
            [EditorMarkUp(EditorMarkUpFlags.None, "swap x-y vector components", "", "", "")]
            swap_x_y_vector_components = 0x100,
            [EditorMarkUp(EditorMarkUpFlags.None, "convert from signed", "", "", "")]
            convert_from_signed = 0x200,
            [EditorMarkUp(EditorMarkUpFlags.None, "convert to signed", "", "", "")]
            convert_to_signed = 0x400,
            [EditorMarkUp(EditorMarkUpFlags.None, "import mipmap chains", "", "", "")]
            import_mipmap_chains = 0x800,
            [EditorMarkUp(EditorMarkUpFlags.None, "intentionally true color", "", "", "")]
            intentionally_true_color = 0x1000,
        }

        /// <summary>
        /// Implicit values 0 to 4 in declaration order; inserting or reordering members would
        /// change the numbers stored for existing tags.
        /// </summary>
        public enum e_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "2D textures", "", "", "")]
            _2d_textures,
            [EditorMarkUp(EditorMarkUpFlags.None, "3D textures", "", "", "")]
            _3d_textures,
            [EditorMarkUp(EditorMarkUpFlags.None, "cube maps", "", "", "")]
            cube_maps,
            [EditorMarkUp(EditorMarkUpFlags.None, "sprites", "", "", "")]
            sprites,
            [EditorMarkUp(EditorMarkUpFlags.None, "interface bitmaps", "", "", "")]
            interface_bitmaps,
        }

        /// <summary>
        /// Values 0 to 5 in declaration order; _explanationField1 describes the pixel storage each
        /// one selects.
        /// </summary>
        public enum e_format : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "compressed with color-key transparency", "", "", "")]
            compressed_with_color_key_transparency,
            [EditorMarkUp(EditorMarkUpFlags.None, "compressed with explicit alpha", "", "", "")]
            compressed_with_explicit_alpha,
            [EditorMarkUp(EditorMarkUpFlags.None, "compressed with interpolated alpha", "", "", "")]
            compressed_with_interpolated_alpha,
            [EditorMarkUp(EditorMarkUpFlags.None, "16-bit color", "", "", "")]
            _16_bit_color,
            [EditorMarkUp(EditorMarkUpFlags.None, "32-bit color", "", "", "")]
            _32_bit_color,
            [EditorMarkUp(EditorMarkUpFlags.None, "monochrome", "", "", "")]
            monochrome,
        }

        /// <summary>
        /// Values 0 to 5; each step doubles the side length named by the member, from 32 up to
        /// 1024.
        /// </summary>
        public enum e_sprite_size : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "32x32", "", "", "")]
            _32x32,
            [EditorMarkUp(EditorMarkUpFlags.None, "64x64", "", "", "")]
            _64x64,
            [EditorMarkUp(EditorMarkUpFlags.None, "128x128", "", "", "")]
            _128x128,
            [EditorMarkUp(EditorMarkUpFlags.None, "256x256", "", "", "")]
            _256x256,
            [EditorMarkUp(EditorMarkUpFlags.None, "512x512", "", "", "")]
            _512x512,
            [EditorMarkUp(EditorMarkUpFlags.None, "1024x1024", "", "", "")]
            _1024x1024,
        }

        /// <summary>
        /// Values 0 to 2; _explanationField7 links sprite usage to the background color of sprite
        /// plates.
        /// </summary>
        public enum e_sprite_usage : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "blend/add/subtract/max", "", "", "")]
            blend_add_subtract_max,
            [EditorMarkUp(EditorMarkUpFlags.None, "multiply/min", "", "", "")]
            multiply_min,
            [EditorMarkUp(EditorMarkUpFlags.None, "double multiply", "", "", "")]
            double_multiply,
        }

        public enum e_usage : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "alpha-blend", "", "", "")]
            alpha_blend,
            [EditorMarkUp(EditorMarkUpFlags.None, "default", "", "", "")]
            @default,
            [EditorMarkUp(EditorMarkUpFlags.None, "height map", "", "", "")]
            height_map,
            [EditorMarkUp(EditorMarkUpFlags.None, "detail map", "", "", "")]
            detail_map,
            [EditorMarkUp(EditorMarkUpFlags.None, "light map", "", "", "")]
            light_map,
            [EditorMarkUp(EditorMarkUpFlags.None, "vector map", "", "", "")]
            vector_map,
            [EditorMarkUp(EditorMarkUpFlags.None, "height map BLUE 255", "", "", "")]
            height_map_blue_255,
            [EditorMarkUp(EditorMarkUpFlags.None, "embm", "", "", "")]
            embm,
            [EditorMarkUp(EditorMarkUpFlags.None, "height map A8L8", "", "", "")]
            height_map_a8l8,
            [EditorMarkUp(EditorMarkUpFlags.None, "height map G8B8", "", "", "")]
            height_map_g8b8,
            [EditorMarkUp(EditorMarkUpFlags.None, "height map G8B8 w/ alpha", "", "", "")]
            height_map_g8b8_w__alpha,
        }

        public enum e_force_format : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "default", "", "", "")]
            @default,
            [EditorMarkUp(EditorMarkUpFlags.None, "force G8B8", "", "", "")]
            force_g8b8,
            [EditorMarkUp(EditorMarkUpFlags.None, "force DXT1", "", "", "")]
            force_dxt1,
            [EditorMarkUp(EditorMarkUpFlags.None, "force DXT3", "", "", "")]
            force_dxt3,
            [EditorMarkUp(EditorMarkUpFlags.None, "force DXT5", "", "", "")]
            force_dxt5,
            [EditorMarkUp(EditorMarkUpFlags.None, "force ALPHA-LUMINANCE8", "", "", "")]
            force_alpha_luminance8,
            [EditorMarkUp(EditorMarkUpFlags.None, "force A4R4G4B4", "", "", "")]
            force_a4r4g4b4,
        }

        /// <summary>
        /// Byte-backed with values 0 to 3, matching the one-byte color_subsampling field.
        /// </summary>
        public enum e_color_subsampling : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "4:0:0", "", "", "")]
            _4_0_0,
            [EditorMarkUp(EditorMarkUpFlags.None, "4:2:0", "", "", "")]
            _4_2_0,
            [EditorMarkUp(EditorMarkUpFlags.None, "4:2:2", "", "", "")]
            _4_2_2,
            [EditorMarkUp(EditorMarkUpFlags.None, "4:4:4", "", "", "")]
            _4_4_4,
        }

        /// <summary>
        /// Turns freshly imported tag data into per-entry form. For each entry in bitmaps it
        /// assigns cache usage and LOD adjust, copies that entry's pixels out of the shared
        /// processed_pixel_data buffer into lod_1_pixel_data, re-swizzles the copy when the entry
        /// is flagged swizzled, and resets runtime and low-detail fields. Only after every entry is
        /// done are the shared buffers and sequences cleared. The method depends on
        /// processed_pixel_data still holding the tool output when it starts.
        /// </summary>
        public void PostprocessForImport()
        {
            // With an empty bitmaps block the loop does nothing, and the method just clears the
            // three shared fields.
            for (int i = 0; i < bitmaps.Count; i++)
            {
                // Must come before the next line, because the LOD adjust lookup is indexed by the
                // usage assigned here.
                bitmaps[i].cache_usage = GetBitmapUsageType();
                // Each table entry's first item equals its index, so indexing by the usage number
                // finds the matching pair. For example, usage 11 gives 28, which is stored as the
                // byte 28. A usage number above 19 would index past the 20-entry table and throw
                // IndexOutOfRangeException.
                bitmaps[i].lod_adjust = (byte)BitmapUsageLodAdjustTable[(int)bitmaps[i].cache_usage].Item2;

                // Running total of the product of the two values returned for each mip level; it
                // is used below both as the buffer length and as the copy count.
                int totalBitmapSize = 0;
                int pixelWidth;
                int pixelHeight;
                // The bound is inclusive, so mipmap_count + 1 levels are summed. For example,
                // mipmap_count 2 adds levels 0, 1 and 2.
                for (int j = 0; j <= bitmaps[i].mipmap_count; j++)
                {
                    // Both out values come from the entry's level-0 width and height, its format
                    // and the level index j.
                    bitmap_data_block.CalculateMipMapPitch((int)bitmaps[i].width, (int)bitmaps[i].height, j, bitmaps[i].format, out pixelWidth, out pixelHeight);
                    totalBitmapSize += pixelWidth * pixelHeight;
                }
                // Each entry gets a new array of exactly the summed length, so entries never share
                // a pixel buffer.
                bitmaps[i].lod_1_pixel_data.Data = new byte[totalBitmapSize];
                // The copy starts at the entry's pixels_offset in the shared buffer. Array.Copy
                // throws ArgumentException if pixels_offset plus the total runs past the end of
                // processed_pixel_data, and ArgumentOutOfRangeException if the offset is negative.
                Array.Copy(processed_pixel_data.Data, bitmaps[i].pixels_offset, bitmaps[i].lod_1_pixel_data.Data, 0, totalBitmapSize);

                // Entries without the swizzled flag keep the linear copy unchanged.
                if (bitmaps[i].flags.HasFlag(bitmap_data_block.b_flags.swizzled))
                {
                    // Bits per pixel for the entry's format, which Swizzle needs to step through
                    // the data.
                    int bits = bitmap_data_block.BitCountFromTextureFormat(bitmaps[i].format);
                    // Replaces the buffer with the swizzled output. It passes the entry's level-0
                    // width, height and depth once for the whole buffer rather than once per mip
                    // level.
                    bitmaps[i].lod_1_pixel_data.Data = XboxSwizzle.Swizzle(bitmaps[i].lod_1_pixel_data.Data, (int)bitmaps[i].width, (int)bitmaps[i].height, (int)bitmaps[i].depth, bits, false);
                }

                // All three runtime cache datums are set to -1 for every imported entry, whatever
                // values they held.
                bitmaps[i].lod_1_runtime_cache_datum = -1;
                bitmaps[i].lod_2_runtime_cache_datum = -1;
                bitmaps[i].lod_3_runtime_cache_datum = -1;

                // Casts TagCacheOwner through object to TagDependencyCache, which throws
                // InvalidCastException if the owner is of any other type. It then registers this
                // tag's full path and stores the returned reference as the entry's owner.
                bitmaps[i].owner = ((TagDependencyCache)(object)TagCacheOwner).ReferenceTag(GetFullTagPath());
                // OR-ing keeps every existing flag, including swizzled, and adds bitmap_cached.
                bitmaps[i].flags |= bitmap_data_block.b_flags.bitmap_cached;

                // The chained assignment zeroes five fields in one statement, assigning from right
                // to left starting with low_detail_bitmap_size.
                bitmaps[i].runtime_d3d_texture = bitmaps[i]._noNameField0 = bitmaps[i].low_detail_bitmap_initialized = bitmaps[i].low_detail_bitmap_offset = bitmaps[i].low_detail_bitmap_size = 0;
                // Paired with the zero dimensions on the next line, so the low-detail fields are
                // fully reset.
                bitmaps[i].low_detail_bitmap_format = bitmap_data_block.e_format.a8;
                bitmaps[i].low_detail_bitmap_width = bitmaps[i].low_detail_bitmap_height = bitmaps[i].low_detail_bitmap_depth = 0;
            }
            // Must stay after the loop, since every entry copies from processed_pixel_data inside
            // it; clearing earlier would leave later entries nothing to copy.
            processed_pixel_data.Clear();
            compressed_color_plate_data.Clear();
            // Sequences are cleared together with the two pixel buffers, leaving only the
            // per-entry data filled in above.
            sequences.Clear();
        }

        public bitmap_data_block.e_cache_usage GetBitmapUsageType()
        {
            // Any "_bump" anywhere in the path adds 1, but only in the four branches that build a
            // number (characters, weapons, scenario objects, objects) and the plain "scenarios"
            // branch. The named-value branches ignore it.
            byte bump_offset = (byte)(TagFilePath.Contains("_bump") ? 1 : 0);
            // Example: "objects\characters\x\x_bump" gives 10 + 1 = 11; without "_bump" it gives
            // 10. Likewise "scenarios\objects\..." gives 4 or 5, and a plain "scenarios\..." path
            // that matches no earlier test gives 1 or 2.
            if (TagFilePath.Contains(@"objects\characters")) return (bitmap_data_block.e_cache_usage)(10 + bump_offset);
            else if (TagFilePath.Contains(@"objects\weapons")) return (bitmap_data_block.e_cache_usage)(6 + bump_offset);
            else if (TagFilePath.Contains(@"scenarios\objects")) return (bitmap_data_block.e_cache_usage)(4 + bump_offset);
            else if (TagFilePath.Contains(@"objects")) return (bitmap_data_block.e_cache_usage)(12 + bump_offset);
            else if (TagFilePath.Contains(@"ui\hud")) return bitmap_data_block.e_cache_usage.hud;
            else if (TagFilePath.Contains(@"ui\")) return bitmap_data_block.e_cache_usage.ui;
            else if (TagFilePath.Contains(@"scenarios\skies")) return bitmap_data_block.e_cache_usage.sky;
            else if (TagFilePath.Contains(@"fp_arms")) return bitmap_data_block.e_cache_usage.first_person;
            else if (TagFilePath.Contains(@"rasterizer")) return bitmap_data_block.e_cache_usage.rasterizer;
            else if (TagFilePath.Contains(@"effects")) return bitmap_data_block.e_cache_usage.effect;
            else if (TagFilePath.Contains(@"lightmap_bitmaps") || TagFilePath.Contains(@"lightmap_truecolor_bitmaps")) return bitmap_data_block.e_cache_usage.environment_lightmap;
            else if (TagFilePath.Contains(@"scenarios")) return (bitmap_data_block.e_cache_usage)(1 + bump_offset);
            else return bitmap_data_block.e_cache_usage.@default;
        }

        public void CacheRawData(ISerializationContext context, EngineVersion version, SerializationFlags flags)
        {
            if (flags.HasFlag(SerializationFlags.Operation_Decompile))
            {
                // Each entry is handled on its own; a skipped entry keeps its offsets and gets no
                // pixel data.
                for (int i = 0; i < bitmaps.Count; i++)
                {
                    // Check if resource bitmap. if so, skip the raw data locating
                    if (version == EngineVersion.Halo2Xbox && ResourceMapCache.GetCacheFileLocationForOffset(bitmaps[i].lod_1_texture_data_offset) != GameToolsDotNet.IO.IndexableExternally.CacheFileLocation.BuildCache) continue;

                    // The buffer is read using the stored offset and size, so the reset on the
                    // lines below has to come after this call.
                    bitmaps[i].lod_1_pixel_data = new TagData(
                        context.LocateRawData(bitmaps[i].lod_1_texture_data_offset, bitmaps[i].lod_1_texture_data_size));
                    // Once the bytes are held in the tag, the offset and size are zeroed so the
                    // entry no longer refers to a position in the source.
                    bitmaps[i].lod_1_texture_data_offset = 0;
                    bitmaps[i].lod_1_texture_data_size = 0;

                    // Same read-then-zero pattern for the second LOD.
                    bitmaps[i].lod_2_pixel_data = new TagData(
                        context.LocateRawData(bitmaps[i].lod_2_texture_data_offset, bitmaps[i].lod_2_texture_data_size));
                    bitmaps[i].lod_2_texture_data_offset = 0;
                    bitmaps[i].lod_2_texture_data_size = 0;

                    // Same read-then-zero pattern for the third LOD.
                    bitmaps[i].lod_3_pixel_data = new TagData(
                        context.LocateRawData(bitmaps[i].lod_3_texture_data_offset, bitmaps[i].lod_3_texture_data_size));
                    bitmaps[i].lod_3_texture_data_offset = 0;
                    bitmaps[i].lod_3_texture_data_size = 0;
                }
            }
            else
            {
                for (int i = 0; i < bitmaps.Count; i++)
                {
                    // Only lod 1's size is checked; if it already holds data, lod 2 and lod 3 are
                    // left untouched as well.
                    if (bitmaps[i].lod_1_pixel_data.Size == 0)
                    {
                        // All three LODs are read together, each with its own stored offset and
                        // size.
                        bitmaps[i].lod_1_pixel_data = new TagData(
                            context.LocateRawData(bitmaps[i].lod_1_texture_data_offset, bitmaps[i].lod_1_texture_data_size));
                        bitmaps[i].lod_2_pixel_data = new TagData(
                            context.LocateRawData(bitmaps[i].lod_2_texture_data_offset, bitmaps[i].lod_2_texture_data_size));
                        bitmaps[i].lod_3_pixel_data = new TagData(
                            context.LocateRawData(bitmaps[i].lod_3_texture_data_offset, bitmaps[i].lod_3_texture_data_size));
                    }
                }
            }

            // Runs after either branch, so it applies to buffers filled by either path.
            if (version == EngineVersion.Halo2Vista)
            {
                // Each LOD is inflated on its own; empty ones are skipped so no zero-length buffer
                // is passed to the zlib decoder.
                for (int i = 0; i < bitmaps.Count; i++)
                {
                    // UncompressBuffer returns a new array, which replaces the compressed bytes in
                    // place.
                    if (bitmaps[i].lod_1_pixel_data.Size > 0)
                        bitmaps[i].lod_1_pixel_data.Data = ZlibStream.UncompressBuffer(bitmaps[i].lod_1_pixel_data.Data);
                    if (bitmaps[i].lod_2_pixel_data.Size > 0)
                        bitmaps[i].lod_2_pixel_data.Data = ZlibStream.UncompressBuffer(bitmaps[i].lod_2_pixel_data.Data);
                    if (bitmaps[i].lod_3_pixel_data.Size > 0)
                        bitmaps[i].lod_3_pixel_data.Data = ZlibStream.UncompressBuffer(bitmaps[i].lod_3_pixel_data.Data);
                }
            }
        }

        /// <summary>
        /// Counts outstanding InitializeGraphics calls; the NonTagField flag keeps it out of the
        /// tag's serialized fields.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        private int refCount = 0;

        /// <summary>
        /// Creates the graphics resources for every entry, passing this tag's full path. It returns
        /// false as soon as one entry fails, leaving earlier entries initialized and later ones
        /// untouched.
        /// </summary>
        public bool InitializeGraphics(RenderManager manager, params object[] args)
        {
            // Incremented before the loop, so a failed call still raises the count and still needs
            // a matching CleanupGraphics to bring it back down.
            refCount++;
            for (int i = 0; i < bitmaps.Count; i++)
            {
                // Each entry creates its own texture; the tag-level count only decides when all of
                // them are released together.
                if (!bitmaps[i].InitializeGraphics(manager, GetFullTagPath()))
                {
                    // The failing index and tag path go to the debug log before the early return,
                    // since the bool result does not say which entry failed.
                    DebugLog.WriteLine(DebugLogLevel.Debug, $"Failed to create directx texture for bitmap {i} in tag {TagFilePath}");
                    return false;
                }
            }
            // Reached only when every entry succeeded, which includes the case of an empty bitmaps
            // block.
            return true;
        }

        /// <summary>
        /// Bitmap tags cannot be drawn directly through IRenderable; this call always throws.
        /// </summary>
        public bool DrawFrame(RenderManager manager, params object[] args)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Releases the entries' graphics resources only when the count drops to zero or below.
        /// </summary>
        public void CleanupGraphics(RenderManager manager, object context = null)
        {
            // Pre-decrement: after two InitializeGraphics calls the count is 2, so the first
            // cleanup leaves 1 and returns, and the second reaches 0 and releases.
            if (--refCount > 0) return;
            // The optional context is passed unchanged to each entry's cleanup.
            for (int i = 0; i < bitmaps.Count; i++)
                bitmaps[i].CleanupGraphics(manager, context);
        }

        /// <summary>
        /// Clipping is not supported for this tag type; always throws.
        /// </summary>
        public bool DoClippingTest(RenderManager manager, FastBoundingBox viewBox, object context = null) { throw new NotSupportedException(); }

        /// <summary>
        /// No properties UI for this tag type; always throws.
        /// </summary>
        public void DrawObjectPropertiesUI(RenderManager manager, object context = null) { throw new NotSupportedException(); }

        /// <summary>
        /// Explanation entries carry editor headings and help text; this one and the next two
        /// describe the type, format and usage values in prose.
        /// </summary>
        public Explanation _explanationField0 = new("type", "Type controls bitmap 'geometry'. All dimensions must be a power of two except for SPRITES and INTERFACE BITMAPS:\n\n* 2D TEXTURES: Ordinary, 2D textures will be generated.\n* 3D TEXTURES: Volume textures will be generated from each sequence of 2D texture 'slices'.\n* CUBE MAPS: Cube maps will be generated from each consecutive set of six 2D textures in each sequence, all faces of a cube map must be square and the same size.\n* SPRITES: Sprite texture pages will be generated.\n* INTERFACE BITMAPS: Similar to 2D TEXTURES, but without mipmaps and without the power of two restriction.");
        public Explanation _explanationField1 = new("format", "Format controls how pixels will be stored internally:\n\n* COMPRESSED WITH COLOR-KEY TRANSPARENCY: DXT1 compression, uses 4 bits per pixel. 4x4 blocks of pixels are reduced to 2 colors and interpolated, alpha channel uses color-key transparency instead of alpha from the plate (all zero-alpha pixels also have zero-color).\n* COMPRESSED WITH EXPLICIT ALPHA: DXT2/3 compression, uses 8 bits per pixel. Same as DXT1 without the color key transparency, alpha channel uses alpha from plate quantized down to 4 bits per pixel.\n* COMPRESSED WITH INTERPOLATED ALPHA: DXT4/5 compression, uses 8 bits per pixel. Same as DXT2/3, except alpha is smoother. Better for smooth alpha gradients, worse for noisy alpha.\n* 16-BIT COLOR: Uses 16 bits per pixel. Depending on the alpha channel, bitmaps are quantized to either r5g6b5 (no alpha), a1r5g5b5 (1-bit alpha), or a4r4g4b4 (>1-bit alpha).\n* 32-BIT COLOR: Uses 32 bits per pixel. Very high quality, can have alpha at no added cost. This format takes up the most memory, however. Bitmap formats are x8r8g8b8 and a8r8g8b.\n* MONOCHROME: Uses either 8 or 16 bits per pixel. Bitmap formats are a8 (alpha), y8 (intensity), ay8 (combined alpha-intensity) and a8y8 (separate alpha-intensity).\n\nNote: Height maps (a.k.a. bump maps) should use 32-bit color; this is internally converted to a palettized format which takes less memory.");
        public Explanation _explanationField2 = new("usage", "Usage controls how mipmaps are generated:\n\n* ALPHA BLEND: Pixels with zero alpha are ignored in mipmaps, to prevent bleeding the transparent color. If the edges are zero alpha, the dimensions will in turn get cropped in this process.\n* DEFAULT: Downsampling works normally, as in Photoshop.\n* HEIGHT MAP: The bitmap (normally grayscale) is a height map which gets converted to a bump map. Uses <bump height> below. Alpha is passed through unmodified.\n* DETAIL MAP: Mipmap color fades to gray, controlled by <detail fade factor> below. Alpha fades to white.\n* LIGHT MAP: Generates no mipmaps. Do not use!\n* VECTOR MAP: Used mostly for special effects; pixels are treated as XYZ vectors and normalized after downsampling. Alpha is passed through unmodified.");
        public Explanation _explanationField3 = new("post-processing", "These properties control how mipmaps are post-processed.");
        public Explanation _explanationField4 = new("color plate", "The original TIFF file used to import the bitmap group.");
        /// <summary>
        /// Kept as read-only in the editor; PostprocessForImport clears it after the per-entry
        /// copies are made.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "compressed color plate data", "", "", "")]
        [TagData(1073741824, 4, "MAXIMUM_BITMAP_PIXELS_SIZE")]
        public TagData compressed_color_plate_data = new();
        public Explanation _explanationField5 = new("processed pixel data", "Pixel data after being processed by the tool.");
        /// <summary>
        /// Shared source buffer for PostprocessForImport, which slices it using each entry's
        /// pixels_offset; that method clears it once every entry holds its own copy.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "processed pixel data", "", "", "")]
        [TagData(1073741824, 4, "MAXIMUM_BITMAP_PIXELS_SIZE")]
        public TagData processed_pixel_data = new();
        public Explanation _explanationField6 = new("miscellaneous", "");
        public Explanation _explanationField7 = new("...more sprite processing", "Sprite usage controls the background color of sprite plates.");
        public Explanation _explanationField8 = new("...more stuff", "");
        /// <summary>
        /// Cleared by PostprocessForImport along with the two pixel buffers.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sequences", "", "", "")]
        public tag_block<bitmap_group_sequence_block> sequences = new();
        /// <summary>
        /// Per-bitmap entries; the import, raw-data and graphics methods all loop over this block
        /// by index.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bitmaps", "", "", "")]
        public tag_block<bitmap_data_block> bitmaps = new();

        /// <summary>
        /// Like the compression fields above, limited to Halo2Vista and Halo2MCC.
        /// </summary>
        [EngineVersion(EngineVersion.Halo2Vista | EngineVersion.Halo2MCC)]
        public Explanation _explanationField9 = new("WDP fields", "");

        /// <summary>
        /// Maps cache usage number to LOD adjust, 20 entries for usages 0 to 19. Each first item
        /// equals its array index, which is what makes the direct indexing in PostprocessForImport
        /// return the right pair. Keep that equality if the table is edited.
        /// </summary>
        public static readonly (bitmap_data_block.e_cache_usage, int)[] BitmapUsageLodAdjustTable =
        {
            ((bitmap_data_block.e_cache_usage)0, 48),
            ((bitmap_data_block.e_cache_usage)1, 5),
            ((bitmap_data_block.e_cache_usage)2, 15),
            ((bitmap_data_block.e_cache_usage)3, 3),
            ((bitmap_data_block.e_cache_usage)4, 32),
            ((bitmap_data_block.e_cache_usage)5, 34),
            ((bitmap_data_block.e_cache_usage)6, 46),
            ((bitmap_data_block.e_cache_usage)7, 42),
            ((bitmap_data_block.e_cache_usage)8, 25),
            ((bitmap_data_block.e_cache_usage)9, 35),
            ((bitmap_data_block.e_cache_usage)10, 22),
            ((bitmap_data_block.e_cache_usage)11, 28),
            ((bitmap_data_block.e_cache_usage)12, 38),
            ((bitmap_data_block.e_cache_usage)13, 35),
            ((bitmap_data_block.e_cache_usage)14, 36),
            ((bitmap_data_block.e_cache_usage)15, 0),
            ((bitmap_data_block.e_cache_usage)16, 11),
            ((bitmap_data_block.e_cache_usage)17, 14),
            ((bitmap_data_block.e_cache_usage)18, 12),
            ((bitmap_data_block.e_cache_usage)19, 0),
        };

        /// <summary>
        /// Static table of 256 ColorArgb entries shared by all instances. readonly fixes only the
        /// array reference, so individual elements can still be replaced.
        /// </summary>
        public static readonly ColorArgb[] H2ColorPalette = new ColorArgb[256]
        {
            new ColorArgb(0xFF, 0x7E, 0x7E, 0xFF), new ColorArgb(0xFF, 0x7E, 0x7F, 0xFF), new ColorArgb(0xFF, 0x7E, 0x80, 0xFF), new ColorArgb(0xFF, 0x7E, 0x81, 0xFF), new ColorArgb(0xFF, 0x7F, 0x7E, 0xFF), new ColorArgb(0xFF, 0x7F, 0x7F, 0xFF), new ColorArgb(0xFF, 0x7F, 0x80, 0xFF), new ColorArgb(0xFF, 0x7F, 0x81, 0xFF), new ColorArgb(0xFF, 0x80, 0x7E, 0xFF), new ColorArgb(0xFF, 0x80, 0x7F, 0xFF), new ColorArgb(0xFF, 0x80, 0x80, 0xFF), new ColorArgb(0xFF, 0x80, 0x81, 0xFF), new ColorArgb(0xFF, 0x81, 0x7E, 0xFF), new ColorArgb(0xFF, 0x81, 0x7F, 0xFF), new ColorArgb(0xFF, 0x81, 0x80, 0xFF), new ColorArgb(0xFF, 0x81, 0x81, 0xFF),
            new ColorArgb(0xFF, 0x7F, 0x82, 0xFF), new ColorArgb(0xFF, 0x83, 0x7F, 0xFF), new ColorArgb(0xFF, 0x7D, 0x7F, 0xFF), new ColorArgb(0xFF, 0x81, 0x83, 0xFF), new ColorArgb(0xFF, 0x81, 0x7C, 0xFF), new ColorArgb(0xFF, 0x7C, 0x82, 0xFF), new ColorArgb(0xFF, 0x84, 0x81, 0xFF), new ColorArgb(0xFF, 0x7D, 0x7C, 0xFF), new ColorArgb(0xFF, 0x7F, 0x85, 0xFF), new ColorArgb(0xFF, 0x84, 0x7D, 0xFF), new ColorArgb(0xFF, 0x7A, 0x80, 0xFF), new ColorArgb(0xFF, 0x84, 0x84, 0xFF), new ColorArgb(0xFF, 0x80, 0x7A, 0xFF), new ColorArgb(0xFF, 0x7C, 0x85, 0xFF), new ColorArgb(0xFF, 0x87, 0x7F, 0xFF), new ColorArgb(0xFF, 0x7A, 0x7C, 0xFF),
            new ColorArgb(0xFF, 0x82, 0x88, 0xFF), new ColorArgb(0xFF, 0x84, 0x79, 0xFF), new ColorArgb(0xFF, 0x78, 0x83, 0xFF), new ColorArgb(0xFF, 0x88, 0x84, 0xFF), new ColorArgb(0xFF, 0x7C, 0x77, 0xFF), new ColorArgb(0xFF, 0x7D, 0x89, 0xFF), new ColorArgb(0xFF, 0x89, 0x7B, 0xFF), new ColorArgb(0xFF, 0x76, 0x7D, 0xFF), new ColorArgb(0xFF, 0x86, 0x89, 0xFF), new ColorArgb(0xFF, 0x82, 0x75, 0xFF), new ColorArgb(0xFF, 0x77, 0x87, 0xFF), new ColorArgb(0xFF, 0x8C, 0x81, 0xFF), new ColorArgb(0xFF, 0x78, 0x77, 0xFF), new ColorArgb(0xFF, 0x80, 0x8D, 0xFF), new ColorArgb(0xFF, 0x89, 0x77, 0xFF), new ColorArgb(0xFF, 0x73, 0x81, 0xFF),
            new ColorArgb(0xFF, 0x8B, 0x88, 0xFF), new ColorArgb(0xFF, 0x7E, 0x72, 0xFF), new ColorArgb(0xFF, 0x78, 0x8C, 0xFF), new ColorArgb(0xFF, 0x8E, 0x7C, 0xFF), new ColorArgb(0xFF, 0x73, 0x79, 0xFF), new ColorArgb(0xFF, 0x85, 0x8E, 0xFF), new ColorArgb(0xFF, 0x86, 0x71, 0xFF), new ColorArgb(0xFF, 0x71, 0x87, 0xFE), new ColorArgb(0xFF, 0x90, 0x85, 0xFE), new ColorArgb(0xFF, 0x78, 0x71, 0xFE), new ColorArgb(0xFF, 0x7C, 0x91, 0xFE), new ColorArgb(0xFF, 0x8E, 0x76, 0xFE), new ColorArgb(0xFF, 0x6E, 0x7E, 0xFE), new ColorArgb(0xFF, 0x8C, 0x8E, 0xFE), new ColorArgb(0xFF, 0x81, 0x6D, 0xFE), new ColorArgb(0xFF, 0x72, 0x8E, 0xFE),
            new ColorArgb(0xFF, 0x93, 0x7F, 0xFE), new ColorArgb(0xFF, 0x71, 0x73, 0xFE), new ColorArgb(0xFF, 0x83, 0x94, 0xFE), new ColorArgb(0xFF, 0x8C, 0x6F, 0xFE), new ColorArgb(0xFF, 0x6B, 0x85, 0xFE), new ColorArgb(0xFF, 0x93, 0x8B, 0xFE), new ColorArgb(0xFF, 0x79, 0x6B, 0xFE), new ColorArgb(0xFF, 0x77, 0x94, 0xFE), new ColorArgb(0xFF, 0x95, 0x77, 0xFD), new ColorArgb(0xFF, 0x6A, 0x78, 0xFD), new ColorArgb(0xFF, 0x8B, 0x95, 0xFD), new ColorArgb(0xFF, 0x86, 0x69, 0xFD), new ColorArgb(0xFF, 0x6C, 0x8D, 0xFD), new ColorArgb(0xFF, 0x98, 0x84, 0xFD), new ColorArgb(0xFF, 0x71, 0x6C, 0xFD), new ColorArgb(0xFF, 0x7E, 0x99, 0xFD),
            new ColorArgb(0xFF, 0x93, 0x6F, 0xFD), new ColorArgb(0xFF, 0x66, 0x80, 0xFD), new ColorArgb(0xFF, 0x93, 0x92, 0xFD), new ColorArgb(0xFF, 0x7E, 0x65, 0xFD), new ColorArgb(0xFF, 0x6F, 0x96, 0xFD), new ColorArgb(0xFF, 0x9B, 0x7B, 0xFC), new ColorArgb(0xFF, 0x68, 0x71, 0xFC), new ColorArgb(0xFF, 0x87, 0x9B, 0xFC), new ColorArgb(0xFF, 0x8D, 0x67, 0xFC), new ColorArgb(0xFF, 0x65, 0x8A, 0xFC), new ColorArgb(0xFF, 0x9B, 0x8B, 0xFC), new ColorArgb(0xFF, 0x73, 0x65, 0xFC), new ColorArgb(0xFF, 0x77, 0x9D, 0xFC), new ColorArgb(0xFF, 0x9B, 0x71, 0xFC), new ColorArgb(0xFF, 0x62, 0x79, 0xFC), new ColorArgb(0xFF, 0x92, 0x9A, 0xFC),
            new ColorArgb(0xFF, 0x84, 0x60, 0xFB), new ColorArgb(0xFF, 0x67, 0x95, 0xFB), new ColorArgb(0xFF, 0xA1, 0x81, 0xFB), new ColorArgb(0xFF, 0x69, 0x69, 0xFB), new ColorArgb(0xFF, 0x81, 0xA1, 0xFB), new ColorArgb(0xFF, 0x96, 0x66, 0xFB), new ColorArgb(0xFF, 0x5E, 0x84, 0xFB), new ColorArgb(0xFF, 0x9C, 0x94, 0xFB), new ColorArgb(0xFF, 0x78, 0x5E, 0xFB), new ColorArgb(0xFF, 0x6E, 0x9F, 0xFB), new ColorArgb(0xFF, 0xA2, 0x75, 0xFA), new ColorArgb(0xFF, 0x5F, 0x71, 0xFA), new ColorArgb(0xFF, 0x8E, 0xA2, 0xFA), new ColorArgb(0xFF, 0x8D, 0x5D, 0xFA), new ColorArgb(0xFF, 0x5F, 0x91, 0xFA), new ColorArgb(0xFF, 0xA4, 0x8A, 0xFA),
            new ColorArgb(0xFF, 0x6C, 0x60, 0xFA), new ColorArgb(0xFF, 0x79, 0xA6, 0xFA), new ColorArgb(0xFF, 0x9F, 0x68, 0xF9), new ColorArgb(0xFF, 0x59, 0x7D, 0xF9), new ColorArgb(0xFF, 0x9B, 0x9D, 0xF9), new ColorArgb(0xFF, 0x80, 0x58, 0xF9), new ColorArgb(0xFF, 0x65, 0x9E, 0xF9), new ColorArgb(0xFF, 0xA9, 0x7C, 0xF9), new ColorArgb(0xFF, 0x5F, 0x67, 0xF9), new ColorArgb(0xFF, 0x87, 0xA9, 0xF8), new ColorArgb(0xFF, 0x97, 0x5C, 0xF8), new ColorArgb(0xFF, 0x57, 0x8B, 0xF8), new ColorArgb(0xFF, 0xA6, 0x94, 0xF8), new ColorArgb(0xFF, 0x71, 0x57, 0xF8), new ColorArgb(0xFF, 0x6F, 0xA8, 0xF8), new ColorArgb(0xFF, 0xA8, 0x6D, 0xF8),
            new ColorArgb(0xFF, 0x56, 0x73, 0xF7), new ColorArgb(0xFF, 0x96, 0xA7, 0xF7), new ColorArgb(0xFF, 0x8A, 0x54, 0xF7), new ColorArgb(0xFF, 0x5B, 0x9A, 0xF7), new ColorArgb(0xFF, 0xAE, 0x86, 0xF7), new ColorArgb(0xFF, 0x62, 0x5C, 0xF7), new ColorArgb(0xFF, 0x7E, 0xAF, 0xF7), new ColorArgb(0xFF, 0xA2, 0x5E, 0xF6), new ColorArgb(0xFF, 0x50, 0x82, 0xF6), new ColorArgb(0xFF, 0xA5, 0x9F, 0xF6), new ColorArgb(0xFF, 0x7A, 0x50, 0xF6), new ColorArgb(0xFF, 0x64, 0xA8, 0xF6), new ColorArgb(0xFF, 0xB0, 0x75, 0xF6), new ColorArgb(0xFF, 0x55, 0x67, 0xF5), new ColorArgb(0xFF, 0x8F, 0xB0, 0xF5), new ColorArgb(0xFF, 0x95, 0x52, 0xF5),
            new ColorArgb(0xFF, 0x51, 0x94, 0xF5), new ColorArgb(0xFF, 0xB0, 0x92, 0xF5), new ColorArgb(0xFF, 0x68, 0x52, 0xF4), new ColorArgb(0xFF, 0x72, 0xB2, 0xF4), new ColorArgb(0xFF, 0xAC, 0x64, 0xF4), new ColorArgb(0xFF, 0x4C, 0x77, 0xF4), new ColorArgb(0xFF, 0xA1, 0xAA, 0xF4), new ColorArgb(0xFF, 0x85, 0x4A, 0xF4), new ColorArgb(0xFF, 0x58, 0xA5, 0xF3), new ColorArgb(0xFF, 0xB7, 0x80, 0xF3), new ColorArgb(0xFF, 0x57, 0x5B, 0xF3), new ColorArgb(0xFF, 0x85, 0xB7, 0xF3), new ColorArgb(0xFF, 0xA2, 0x54, 0xF3), new ColorArgb(0xFF, 0x49, 0x8A, 0xF2), new ColorArgb(0xFF, 0xB0, 0x9E, 0xF2), new ColorArgb(0xFF, 0x71, 0x49, 0xF2),
            new ColorArgb(0xFF, 0x65, 0xB3, 0xF2), new ColorArgb(0xFF, 0xB6, 0x6C, 0xF2), new ColorArgb(0xFF, 0x4A, 0x6A, 0xF1), new ColorArgb(0xFF, 0x99, 0xB5, 0xF1), new ColorArgb(0xFF, 0x92, 0x48, 0xF1), new ColorArgb(0xFF, 0x4C, 0x9E, 0xF1), new ColorArgb(0xFF, 0xBB, 0x8D, 0xF0), new ColorArgb(0xFF, 0x5D, 0x4F, 0xF0), new ColorArgb(0xFF, 0x78, 0xBC, 0xF0), new ColorArgb(0xFF, 0xAF, 0x59, 0xF0), new ColorArgb(0xFF, 0x42, 0x7D, 0xF0), new ColorArgb(0xFF, 0xAC, 0xAC, 0xEF), new ColorArgb(0xFF, 0x7D, 0x42, 0xEF), new ColorArgb(0xFF, 0x58, 0xB0, 0xEF), new ColorArgb(0xFF, 0xBF, 0x78, 0xEF), new ColorArgb(0xFF, 0x4C, 0x5C, 0xEE),
            new ColorArgb(0xFF, 0x8E, 0xBF, 0xEE), new ColorArgb(0xFF, 0xA0, 0x48, 0xEE), new ColorArgb(0xFF, 0x42, 0x94, 0xEE), new ColorArgb(0xFF, 0xBB, 0x9C, 0xED), new ColorArgb(0xFF, 0x67, 0x43, 0xED), new ColorArgb(0xFF, 0x69, 0xBE, 0xED), new ColorArgb(0xFF, 0xBB, 0x61, 0xED), new ColorArgb(0xFF, 0x3F, 0x6F, 0xED), new ColorArgb(0xFF, 0xA4, 0xB9, 0xEC), new ColorArgb(0xFF, 0x8C, 0x3D, 0xEC), new ColorArgb(0xFF, 0x4A, 0xAA, 0xEC), new ColorArgb(0xFF, 0xC4, 0x86, 0xEB), new ColorArgb(0xFF, 0x51, 0x4D, 0xEB), new ColorArgb(0xFF, 0x80, 0xC5, 0xEB), new ColorArgb(0xFF, 0xAF, 0x4D, 0xEB), new ColorArgb(0xFF, 0x3A, 0x86, 0xEA),
            new ColorArgb(0xFF, 0xB8, 0xAB, 0xEA), new ColorArgb(0xFF, 0x74, 0x3A, 0xEA), new ColorArgb(0xFF, 0x5A, 0xBC, 0xEA), new ColorArgb(0xFF, 0xC5, 0x6D, 0xE9), new ColorArgb(0xFF, 0x40, 0x5F, 0xE9), new ColorArgb(0xFF, 0x99, 0xC4, 0xE9), new ColorArgb(0xFF, 0x9C, 0x3D, 0xE9), new ColorArgb(0xFF, 0x3E, 0x9F, 0xE8), new ColorArgb(0xFF, 0xC6, 0x96, 0xE8), new ColorArgb(0xFF, 0x5B, 0x40, 0xE8), new ColorArgb(0xFF, 0x70, 0xC9, 0xE7), new ColorArgb(0xFF, 0xBD, 0x55, 0xE7), new ColorArgb(0xFF, 0x35, 0x76, 0xE7), new ColorArgb(0xFF, 0xB1, 0xBA, 0xE7), new ColorArgb(0xFF, 0x83, 0x34, 0xE6), new ColorArgb(0xFF, 0x4A, 0xB6, 0xE6),
            new ColorArgb(0xFF, 0xCD, 0x7D, 0xE6), new ColorArgb(0xFF, 0x45, 0x4E, 0xE5), new ColorArgb(0xFF, 0x8A, 0xCD, 0xE5), new ColorArgb(0xFF, 0xAD, 0x40, 0xE5), new ColorArgb(0xFF, 0x33, 0x91, 0xE4), new ColorArgb(0xFF, 0xC4, 0xA7, 0xE4), new ColorArgb(0xFF, 0x68, 0x34, 0xE4), new ColorArgb(0xFF, 0x5E, 0xC8, 0xE3), new ColorArgb(0xFF, 0xCA, 0x61, 0xE3), new ColorArgb(0xFF, 0x34, 0x65, 0xE3), new ColorArgb(0xFF, 0xA5, 0xC8, 0xE3), new ColorArgb(0xFF, 0x95, 0x31, 0xE2), new ColorArgb(0xFF, 0x3B, 0xAC, 0xE2), new ColorArgb(0xFF, 0xD1, 0x8E, 0xE2), new ColorArgb(0xFF, 0x4E, 0x3F, 0xE1), new ColorArgb(0xFF, 0x79, 0xD3, 0xE1),
            new ColorArgb(0xFF, 0xBD, 0x48, 0xE1), new ColorArgb(0xFF, 0x2C, 0x80, 0xE0), new ColorArgb(0xFF, 0xBE, 0xB9, 0xE0), new ColorArgb(0xFF, 0x79, 0x2C, 0xE0), new ColorArgb(0xFF, 0x4C, 0xC3, 0xDF), new ColorArgb(0xFF, 0xD4, 0x71, 0xDF), new ColorArgb(0xFF, 0x38, 0x52, 0xDF), new ColorArgb(0xFF, 0x96, 0xD3, 0xDE), new ColorArgb(0xFF, 0xA8, 0x33, 0xDE), new ColorArgb(0xFF, 0x2F, 0x9E, 0xDD), new ColorArgb(0xFF, 0xD1, 0xA1, 0xDD), new ColorArgb(0xFF, 0x5B, 0x31, 0xDD), new ColorArgb(0xFF, 0x66, 0xD4, 0xDC), new ColorArgb(0xFF, 0xCC, 0x54, 0xDC), new ColorArgb(0xFF, 0x29, 0x6D, 0xDC), new ColorArgb(0xFF, 0xB3, 0xC9, 0xDB),
            new ColorArgb(0xFF, 0x8C, 0x27, 0xDB), new ColorArgb(0xFF, 0x3B, 0xBA, 0xDB), new ColorArgb(0xFF, 0xDA, 0x84, 0xDA), new ColorArgb(0xFF, 0x40, 0x40, 0xDA), new ColorArgb(0xFF, 0x84, 0xDB, 0xD9), new ColorArgb(0xFF, 0xBB, 0x3A, 0xD9), new ColorArgb(0xFF, 0x25, 0x8C, 0xD9), new ColorArgb(0xFF, 0xCB, 0xB5, 0xD8), new ColorArgb(0xFF, 0x6C, 0x26, 0xD8), new ColorArgb(0xFF, 0x52, 0xD0, 0xD8), new ColorArgb(0xFF, 0xD9, 0x64, 0xD7), new ColorArgb(0xFF, 0x2B, 0x59, 0xD7), new ColorArgb(0xFF, 0xA4, 0xD7, 0xD6), new ColorArgb(0xFF, 0xA0, 0x27, 0xD6), new ColorArgb(0xFF, 0x2C, 0xAC, 0xD6), new ColorArgb(0x00, 0x80, 0x80, 0xFF),
        };
    }
}
