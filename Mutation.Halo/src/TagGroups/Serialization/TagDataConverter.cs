using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;


using Mutation;
using Mutation.Halo;
using Mutation.Halo.Cache;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Tags;
using Mutation.Halo.Geometry;
using Mutation.Halo.Debugging;

using GameToolsDotNet.IO;
using GameToolsDotNet.Rendering.Vertex;
using GameToolsDotNet.Bitmaps;
using GameToolsDotNet.Bitmaps.Swizzling;

using SharpDX;

namespace Mutation.Halo.TagGroups.Serialization
{
    /// <summary>
    /// Only the writing half of ISerializationContext works. The reading members throw
    /// NotSupportedException, so an instance can write cached tags to files but can't load them
    /// back.
    /// </summary>
    public class TagDataConverter : ISerializationContext
    {
        private List<String> tagReferences = new List<String>();
        /// <summary>
        /// Kept in step with tagReferences: entry n here is the cache datum whose path is entry n
        /// there. Callers can use it to map the written indices back to cache tags.
        /// </summary>
        private List<datum_index> datumsReferenced = new List<datum_index>();
 
        private TagFileHeader tagHeader;
        /// <summary>
        /// Serializes the whole tag file and calls back into this object through
        /// ISerializationContext while it does so.
        /// </summary>
        private TagDataSerializer serializer = new TagDataSerializer(Attributes.EngineVersion.None);
        private BinaryWriter writer = null;
        /// <summary>
        /// The tag being written. Both the preprocess and postprocess switches pick their branch
        /// from its group tag, and EndSerialization copies that group tag into the file header.
        /// </summary>
        private TagInstance tagInstance = null;

        /// <summary>
        /// Root folder of the tag files on disk. Shader templates and bitmaps are read from under
        /// it, and converted lightmap bitmaps are written beneath it.
        /// </summary>
        private string tagFileDirectory;

        /// <summary>
        /// Loaded once in the constructor. The 'snd!' branch passes one of these two to each sound
        /// tag, depending on whether that tag is external.
        /// </summary>
        private sound_cache_file_gestalt_block soundGestalt = null;
        private sound_cache_file_gestalt_block externalSoundGestalt = null;

        /// <summary>
        /// Declared dynamic, so lookups such as TagCache and StringIdCache are bound at run time
        /// rather than checked when compiling.
        /// </summary>
        public dynamic CacheMap { get; private set; }

        /// <summary>
        /// Each read returns a new array copied from the list, so a caller can't change the
        /// converter's list through the result.
        /// </summary>
        public String[] TagsReferenced => tagReferences.ToArray();
        public datum_index[] DatumsReferenced => datumsReferenced.ToArray();

        public TagDataConverter(dynamic cacheMap, String tagFileDirectory)
        {
            this.CacheMap = cacheMap;
            this.tagFileDirectory = tagFileDirectory;

            this.soundGestalt = CacheMap.TagCache.GetTagInstance<sound_cache_file_gestalt_block>("ugh!", "i've got custom multiplayer coconuts, and i don't know why!", SerializationFlags.Operation_Decompile);
            this.externalSoundGestalt = CacheMap.TagCache.GetTagInstance<sound_cache_file_gestalt_block>("ugh!", "i've got a lovely bunch of coconuts", SerializationFlags.Operation_Decompile);
        }

        /// <summary>
        /// Loads the tag from the cache by datum, serializes it into memory, and writes all the
        /// bytes to filePath in one call, replacing any file already there.
        /// </summary>
        public void DecompileTag(datum_index datum, String filePath, SerializationFlags flags = SerializationFlags.None)
        {
            // Both lists start empty for each tag, so the indices handed out by ResolveReference
            // count from zero in every output file.
            tagReferences.Clear();
            datumsReferenced.Clear();

            tagInstance = CacheMap.TagCache.GetTagInstance(datum, flags: flags | SerializationFlags.Operation_Decompile);

            using (MemoryStream stream = new MemoryStream())
            {
                // The writer field must point at this stream before SerializeTag runs. The context
                // callbacks write through the field rather than through a parameter.
                writer = new BinaryWriter(stream);
                // Passing this object as the context is what makes the serializer reach
                // BeginSerialiation, ResolveReference and EndSerialization. The flags choose the
                // tag-file layout with swapped byte order.
                serializer.SerializeTag(this, SerializationFlags.FileType_TagFile | SerializationFlags.Endian_Swap, tagInstance);

                // Creates any missing parent folders, so WriteAllBytes doesn't fail on a new path.
                // The file is only written after the whole tag has been built in memory.
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                File.WriteAllBytes(filePath, stream.ToArray());

                writer.Close();
            }
        }

        /// <summary>
        /// Same steps as the datum overload, but takes an instance that is already loaded and does
        /// no cache lookup. The lightmap branch uses it to write a bitmap tag it has changed in
        /// memory.
        /// </summary>
        public void DecompileTag(TagInstance tagInstance, String filePath, SerializationFlags flags = SerializationFlags.None)
        {
            tagReferences.Clear();
            datumsReferenced.Clear();

            this.tagInstance = tagInstance;

            using (MemoryStream stream = new MemoryStream())
            {
                writer = new BinaryWriter(stream);
                serializer.SerializeTag(this, SerializationFlags.FileType_TagFile | SerializationFlags.Endian_Swap, tagInstance);

                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                File.WriteAllBytes(filePath, stream.ToArray());

                writer.Close();
            }
        }

        /// <summary>
        /// Rewrites the current tag in memory before any of it is serialized, choosing the work by
        /// group tag. Groups with no case, and 'DECR' and 'PRTM', pass through unchanged. Each
        /// branch changes tagInstance or blocks it owns, so the changes end up in the written file.
        /// </summary>
        private void TagDataPreProcess()
        {
            // The group tag is cast to a string and compared as four characters, including case;
            // 'shad' and 'SHAD' would not match the same case.
            switch ((string)tagInstance.TagGroupTag)
            {
                case "DECR":
                    {
                        return;
                    }
                case "sbsp":
                    {
                        // Each cluster, instanced geometry definition, water definition and
                        // decorator cache block carries its own geometry raw data. Each of these
                        // is repacked in place by the helpers below.
                        scenario_structure_bsp_block bspTag = (scenario_structure_bsp_block)tagInstance;

                        // Fixup all the bsp terrain geometry
                        for (int i = 0; i < bspTag.clusters.Count; i++)
                        {
                            // Bsp geometry is given no compression info and no rescaling. Only
                            // each section's own compression flags decide whether positions and
                            // texcoords are packed.
                            DebugLog.WriteLine(DebugLogLevel.Debug, $"### Fixing bsp clustor {i}: flags={bspTag.clusters[i].section_info.geometry_compression_flags}");

                            // The three booleans come from this cluster's compression flags.
                            // Afterwards, an owner_tag that points at a scenario tag is replaced
                            // with this bsp's own datum. Null owners and owners of other groups
                            // keep their value.
                            FixUpGeometryBlock(bspTag.clusters[i].geometry_block_info, null, false,
                                bspTag.clusters[i].section_info.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_position),
                                bspTag.clusters[i].section_info.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_texcoord),
                                bspTag.clusters[i].section_info.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_secondary_texcoord));

                            // Fixup owning scenario globals
                            if (bspTag.clusters[i].geometry_block_info.owner_tag != datum_index.Null)
                                if (CacheMap.TagCache[bspTag.clusters[i].geometry_block_info.owner_tag].GroupTag == "scnr")
                                    bspTag.clusters[i].geometry_block_info.owner_tag = tagInstance.TagDatum;
                        }

                        // Fixup all the bsp instance geometry
                        for (int i = 0; i < bspTag.instanced_geometries_definitions.Count; i++)
                        {
                            // Instanced definitions keep their flags under
                            // render_info.section_info, so each one may be packed differently from
                            // the clusters. Scenario owners are redirected to this bsp just as for
                            // clusters.
                            DebugLog.WriteLine(DebugLogLevel.Debug, $"### Fixing bsp instance geometry definition {i}: flags={bspTag.instanced_geometries_definitions[i].render_info.section_info.geometry_compression_flags}");

                            FixUpGeometryBlock(bspTag.instanced_geometries_definitions[i].render_info.geometry_block_info, null, false,
                                bspTag.instanced_geometries_definitions[i].render_info.section_info.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_position),
                                bspTag.instanced_geometries_definitions[i].render_info.section_info.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_texcoord),
                                bspTag.instanced_geometries_definitions[i].render_info.section_info.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_secondary_texcoord));

                            // Fixup owning scenario globals
                            if (bspTag.instanced_geometries_definitions[i].render_info.geometry_block_info.owner_tag != datum_index.Null)
                                if (CacheMap.TagCache[bspTag.instanced_geometries_definitions[i].render_info.geometry_block_info.owner_tag].GroupTag == "scnr")
                                    bspTag.instanced_geometries_definitions[i].render_info.geometry_block_info.owner_tag = tagInstance.TagDatum;
                        }

                        // Fixup all the bsp water geometry
                        for (int i = 0; i < bspTag.water_definitions.Count; i++)
                        {
                            DebugLog.WriteLine(DebugLogLevel.Debug, $"### Fixing bsp water definition {i}");

                            // Water geometry is always passed with every compression flag off. Its
                            // positions and texcoords keep their full size, while normals,
                            // radiosity and lightmap color buffers are still repacked.
                            FixUpGeometryBlock(bspTag.water_definitions[i].geometry_block_info, null, false, false, false, false);
                        }

                        // Fixup all the bsp decorator geometry
                        for (int i = 0; i < bspTag.decorators1.Count; i++)
                        {
                            // Decorator data is nested: each decorator entry owns a list of cache
                            // blocks, and every cache block is repacked on its own.
                            for (int j = 0; j < bspTag.decorators1[i].cache_blocks.Count; j++)
                            {
                                DebugLog.WriteLine(DebugLogLevel.Debug, $"### Fixing bsp decorator {i}-{j}");

                                // A cache block whose block_offset is -1 is returned from
                                // unchanged inside the helper.
                                FixUpDecoratorGeometryBlock(bspTag.decorators1[i].cache_blocks[j].geometry_block_info);
                            }
                        }

                        break;
                    }
                case "ltmp":
                    {
                        // A separate converter is used for the bitmap. Writing it through this one
                        // would clear tagReferences and replace writer and tagInstance while this
                        // lightmap is still being serialized.
                        TagDataConverter bitmapSerializer = new TagDataConverter(CacheMap, tagFileDirectory);
                        scenario_structure_lightmap_block lightmapTag = (scenario_structure_lightmap_block)tagInstance;

                        // Only a single lightmap group is converted. A tag with zero groups skips
                        // the loop below entirely.
                        if (lightmapTag.lightmap_groups.Count > 1)
                            throw new NotSupportedException("More than 1 lightmap group block encountered");

                        for (int i = 0; i < lightmapTag.lightmap_groups.Count; i++)
                        {
                            // The group's bitmap tag is loaded once, and every
                            // PalatalizeLightmapBitmap call for this group changes that same
                            // in-memory object.
                            bitmap_block bitmapObj = CacheMap.TagCache.GetTagInstance<bitmap_block>(lightmapTag.lightmap_groups[i].bitmap_group.Datum, flags: SerializationFlags.Operation_Decompile);

                            // Decided once per group, before any entries are added. When the tag
                            // has no palette entries, every drawable cluster and instance below
                            // gets a fresh entry, numbered from zero in visiting order.
                            bool shouldGeneratePalettes = lightmapTag.lightmap_groups[i].section_palette.Count == 0;

                            for (int j = 0; j < lightmapTag.lightmap_groups[i].cluster_render_info.Count; j++)
                            {
                                // An entry with palette index 255 or bitmap index -1 has nothing
                                // to convert and is left untouched, including its palette index.
                                if (lightmapTag.lightmap_groups[i].cluster_render_info[j].palette_index == byte.MaxValue ||
                                    lightmapTag.lightmap_groups[i].cluster_render_info[j].bitmap_index == -1)
                                    continue;

                                if (lightmapTag.lightmap_groups[i].cluster_render_info[j].palette_index != byte.MaxValue && shouldGeneratePalettes)
                                {
                                    // Checked before adding: once MaxBlockCount entries exist,
                                    // another Add would go past the block's limit, so the
                                    // conversion stops instead.
                                    if (!(lightmapTag.lightmap_groups[i].section_palette.Count < lightmapTag.lightmap_groups[i].section_palette.MaxBlockCount))
                                        throw new NotSupportedException("Lightmap palette block count limit exceeded");

                                    // The new index is the count before Add. With three drawable
                                    // clusters and an empty palette, they get 0, 1 and 2.
                                    // Instances then continue from 3, since shouldGeneratePalettes
                                    // stays true for the whole group.
                                    lightmapTag.lightmap_groups[i].cluster_render_info[j].palette_index = (byte)lightmapTag.lightmap_groups[i].section_palette.Count;
                                    lightmapTag.lightmap_groups[i].section_palette.Add(new structure_lightmap_palette_color_block());
                                }

                                // When the palette already existed, the stored palette_index is
                                // used as is, and the colors built from this image overwrite that
                                // palette entry.
                                PalatalizeLightmapBitmap(lightmapTag.lightmap_groups[i], bitmapObj, lightmapTag.lightmap_groups[i].cluster_render_info[j].palette_index, lightmapTag.lightmap_groups[i].cluster_render_info[j].bitmap_index);
                            }

                            for (int j = 0; j < lightmapTag.lightmap_groups[i].instance_render_info.Count; j++)
                            {
                                // Instances follow the same skip and numbering rules as clusters,
                                // and share one counter with them through section_palette.Count.
                                if (lightmapTag.lightmap_groups[i].instance_render_info[j].palette_index == byte.MaxValue ||
                                   lightmapTag.lightmap_groups[i].instance_render_info[j].bitmap_index == -1)
                                    continue;

                                if (lightmapTag.lightmap_groups[i].instance_render_info[j].palette_index != byte.MaxValue && shouldGeneratePalettes)
                                {
                                    if (!(lightmapTag.lightmap_groups[i].section_palette.Count < lightmapTag.lightmap_groups[i].section_palette.MaxBlockCount))
                                        throw new NotSupportedException("Lightmap palette block count limit exceeded");

                                    lightmapTag.lightmap_groups[i].instance_render_info[j].palette_index = (byte)lightmapTag.lightmap_groups[i].section_palette.Count;
                                    lightmapTag.lightmap_groups[i].section_palette.Add(new structure_lightmap_palette_color_block());
                                }

                                PalatalizeLightmapBitmap(lightmapTag.lightmap_groups[i], bitmapObj, lightmapTag.lightmap_groups[i].instance_render_info[j].palette_index, lightmapTag.lightmap_groups[i].instance_render_info[j].bitmap_index);
                            }

                            // Only logs; the bitmap has already been changed by the calls above.
                            DebugLog.WriteLine(DebugLogLevel.Debug, $"Palatalizing bitmap {bitmapObj.GetFullTagPath()}");

                            // Written only after every cluster and instance has been processed, so
                            // the saved bitmap holds every converted image of the group. The file
                            // path is the tag directory joined with the bitmap's full tag path.
                            bitmapSerializer.DecompileTag(bitmapObj, tagFileDirectory + "\\" + bitmapObj.GetFullTagPath());

                            // Fixup all the lightmap terrain geometry
                            for (int j = 0; j < lightmapTag.lightmap_groups[i].clusters.Count; j++)
                            {
                                // Lightmap cluster geometry is expected to carry no raw block
                                // here, so only its owner is changed. A scenario owner becomes
                                // this lightmap's own datum.
                                Debug.Assert(lightmapTag.lightmap_groups[i].clusters[j].geometry_block_info.block_offset == -1);

                                // Fixup owning scenario globals
                                if (lightmapTag.lightmap_groups[i].clusters[j].geometry_block_info.owner_tag != datum_index.Null)
                                    if (CacheMap.TagCache[lightmapTag.lightmap_groups[i].clusters[j].geometry_block_info.owner_tag].GroupTag == "scnr")
                                        lightmapTag.lightmap_groups[i].clusters[j].geometry_block_info.owner_tag = tagInstance.TagDatum;
                            }

                            // Fixup all the lightmap poop geometry
                            for (int j = 0; j < lightmapTag.lightmap_groups[i].poop_definitions.Count; j++)
                            {
                                // Poop definitions get the same treatment as clusters: no raw
                                // block is expected, and only a scenario owner is redirected to
                                // this lightmap.
                                Debug.Assert(lightmapTag.lightmap_groups[i].poop_definitions[j].geometry_block_info.block_offset == -1);

                                // Fixup owning scenario globals
                                if (lightmapTag.lightmap_groups[i].poop_definitions[j].geometry_block_info.owner_tag != datum_index.Null)
                                    if (CacheMap.TagCache[lightmapTag.lightmap_groups[i].poop_definitions[j].geometry_block_info.owner_tag].GroupTag == "scnr")
                                        lightmapTag.lightmap_groups[i].poop_definitions[j].geometry_block_info.owner_tag = tagInstance.TagDatum;
                            }

                            // Fixup all the lightmap geometry buckets
                            for (int j = 0; j < lightmapTag.lightmap_groups[i].geometry_buckets.Count; j++)
                            {
                                // Unlike clusters and poop definitions, buckets carry raw vertex
                                // data. FixUpLightmapGeometryBlock repacks it before the owner fix
                                // runs.
                                DebugLog.WriteLine(DebugLogLevel.Debug, $"### Fixing lightmap geometry bucket {i}-{j}: flags={lightmapTag.lightmap_groups[i].geometry_buckets[j].flags}");

                                FixUpLightmapGeometryBlock(lightmapTag.lightmap_groups[i].geometry_buckets[j].geometry_block_info);

                                // Fixup owning scenario globals
                                if (lightmapTag.lightmap_groups[i].geometry_buckets[j].geometry_block_info.owner_tag != datum_index.Null)
                                    if (CacheMap.TagCache[lightmapTag.lightmap_groups[i].geometry_buckets[j].geometry_block_info.owner_tag].GroupTag == "scnr")
                                        lightmapTag.lightmap_groups[i].geometry_buckets[j].geometry_block_info.owner_tag = tagInstance.TagDatum;
                            }
                        }
                        break;
                    }
                case "mode":
                    {
                        render_model_block modeTag = (render_model_block)tagInstance;
                        // The flag returned here is passed on as rescaleVertices. Every section
                        // uses the first compression_info entry, so the tag must have at least
                        // one.
                        modeTag.PreprocessPcTagForImport(out bool useHalo4Format);

                        // Fixup all the render_model terrain geometry
                        for (int i = 0; i < modeTag.sections.Count; i++)
                        {
                            DebugLog.WriteLine(DebugLogLevel.Debug, $"### Fixing render model section {i}: flags={modeTag.sections[i].section_info.geometry_compression_flags}");

                            // Render model sections get the model's compression bounds, so
                            // compressed positions and texcoords are packed against real bounds
                            // rather than -1..1.
                            FixUpGeometryBlock(modeTag.sections[i].geometry_block_info, modeTag.compression_info[0], useHalo4Format,
                                modeTag.sections[i].section_info.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_position),
                                modeTag.sections[i].section_info.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_texcoord),
                                modeTag.sections[i].section_info.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_secondary_texcoord));
                        }

                        // Fixup all the render_model prt
                        for (int i = 0; i < modeTag.prt_info.Count; i++)
                        {
                            // This loop only logs; prt data is written unchanged.
                            DebugLog.WriteLine(DebugLogLevel.Debug, $"### Fixing render model prt data {i}");
                        }

                        break;
                    }
                case "PRTM":
                    {
                        return;
                    }
                case "shad":
                    {
                        // Only the first postprocess_definition is read and edited. The template
                        // the shader uses decides which constant layout edits apply.
                        shader_block shaderTag = (shader_block)tagInstance;

                        // Three template paths are mapped: one gains a sky_ prefix, and the two
                        // clouds templates swap names with each other. TagDataPostProcess applies
                        // the same mapping to the written reference list, so the template read
                        // here matches the one the output file names.
                        string templatePath = CacheMap.TagCache[shaderTag.postprocess_definition[0].shader_template_index].GetFullTagPath();
                        switch (templatePath)
                        {
                            case @"shaders\shader_templates\transparent\one_add_two_plus_two.shader_template":
                                templatePath = @"shaders\shader_templates\transparent\sky_one_add_two_plus_two.shader_template";
                                break;
                            case @"shaders\shader_templates\transparent\sky_two_alpha_clouds.shader_template":
                                templatePath = @"shaders\shader_templates\transparent\two_alpha_clouds.shader_template";
                                break;
                            case @"shaders\shader_templates\transparent\two_alpha_clouds.shader_template":
                                templatePath = @"shaders\shader_templates\transparent\sky_two_alpha_clouds.shader_template";
                                break;
                            default:
                                break;
                        }

                        // With no template file on disk the branch stops here. No constant edits,
                        // bitmap sizes, layers or passes are changed, yet the shader is still
                        // written.
                        if (!File.Exists(tagFileDirectory + "\\" + templatePath))
                        {
                            DebugLog.WriteLine(DebugLogLevel.Debug, $"### WARNING: shader template '{templatePath}' was not found!");
                            return;
                        }

                        // The template tag read from disk supplies the layers and passes copied
                        // into the shader at the end of this branch.
                        TagFile templateFile = TagFile.ReadFromFile(tagFileDirectory, templatePath, null, TagFileLoadFlags.None);
                        shader_template_block templateTag = (shader_template_block)templateFile.TagInstance;

                        // The default detail bitmap's datum is found by group and path. Two
                        // template cases add it as an extra bitmap and predicted resource.
                        datum_index defaultDetailBitmap = CacheMap.TagCache[CacheMap.TagCache.IndexOf("bitm", @"shaders\default_bitmaps\bitmaps\default_detail")].Datum;

                        switch (templatePath)
                        {
                            // Only the last implementation entry is removed. An empty
                            // implementations list would make RemoveAt throw
                            // ArgumentOutOfRangeException.
                            case @"shaders\shader_templates\opaque\tex_bump_detail_keep.shader_template":
                                // Just truncate the LOD level implementations
                                shaderTag.postprocess_definition[0].implementations.RemoveAt(shaderTag.postprocess_definition[0].implementations.Count - 1);
                                break;
                            case @"shaders\shader_templates\opaque\tex_bump_detail_overlay.shader_template":
                                // Moves the first two constants to slots 2 and 3 in reverse order.
                                // Starting from c0..c7, removing two gives c2..c7. Inserting c0 at
                                // 2 gives c2 c3 c0 c4 and so on, and inserting c1 at 2 gives c2 c3
                                // c1 c0 c4 c5 c6 c7, still eight entries.
                                Debug.Assert(shaderTag.postprocess_definition[0].vertex_constants.Count == 8);
                                real_vector4d_block vcRock10 = shaderTag.postprocess_definition[0].vertex_constants[0]; 
                                real_vector4d_block vcRock11 = shaderTag.postprocess_definition[0].vertex_constants[1];

                                shaderTag.postprocess_definition[0].vertex_constants.RemoveAt(0);
                                shaderTag.postprocess_definition[0].vertex_constants.RemoveAt(0); 

                                shaderTag.postprocess_definition[0].vertex_constants.Insert(2, vcRock10);
                                shaderTag.postprocess_definition[0].vertex_constants.Insert(2, vcRock11);
                                break;
                            case @"shaders\shader_templates\opaque\tex_bump_detail_blend_detail.shader_template":
                                // Starting from nine constants c0..c8, the steps below give c2 c3
                                // c4 c1 c0 c7 c8 c5 c6, then append a (1,1,0,0) vector, ten
                                // entries in all. The first two move to slots 3 and 4 reversed,
                                // then the constants in slots 5 and 6 move to the end.
                                Debug.Assert(shaderTag.postprocess_definition[0].vertex_constants.Count == 9);
                                real_vector4d_block vcDetailRocks10 = shaderTag.postprocess_definition[0].vertex_constants[0]; 
                                real_vector4d_block vcDetailRocks11 = shaderTag.postprocess_definition[0].vertex_constants[1];

                                shaderTag.postprocess_definition[0].vertex_constants.RemoveAt(0);
                                shaderTag.postprocess_definition[0].vertex_constants.RemoveAt(0); 

                                shaderTag.postprocess_definition[0].vertex_constants.Insert(3, vcDetailRocks10);
                                shaderTag.postprocess_definition[0].vertex_constants.Insert(3, vcDetailRocks11);

                                // The two variables are reused for the constants now in slots 5
                                // and 6, which after the first move are c5 and c6.
                                vcDetailRocks10 = shaderTag.postprocess_definition[0].vertex_constants[5];
                                vcDetailRocks11 = shaderTag.postprocess_definition[0].vertex_constants[6];

                                shaderTag.postprocess_definition[0].vertex_constants.RemoveAt(5);
                                shaderTag.postprocess_definition[0].vertex_constants.RemoveAt(5);

                                shaderTag.postprocess_definition[0].vertex_constants.Add(vcDetailRocks10);
                                shaderTag.postprocess_definition[0].vertex_constants.Add(vcDetailRocks11);
                                shaderTag.postprocess_definition[0].vertex_constants.Add(new real_vector4d_block() { vector3 = new RealVector3d(1, 1, 0), w = 0 });

                                // An entry for the default detail bitmap is appended with a fixed
                                // log dimension. The sizing loop below replaces that value if the
                                // bitmap's file exists on disk.
                                shaderTag.postprocess_definition[0].bitmaps.Add(new shader_postprocess_bitmap_new_block() { bitmap_group = defaultDetailBitmap, bitmap_index = 0, log_bitmap_dimension = 0.960906f });

                                // The predicted resource is added only when the shader doesn't
                                // already predict the default detail bitmap, so it is never listed
                                // twice by this case.
                                bool detailBitmapPredicted = false;
                                for (int i = 0; i < shaderTag.predicted_resources.Count; i++)
                                {
                                    if (shaderTag.predicted_resources[i].tag_index == defaultDetailBitmap)
                                    {
                                        detailBitmapPredicted = true;
                                        break;
                                    }
                                }

                                if (!detailBitmapPredicted)
                                    shaderTag.predicted_resources.Add(new predicted_resource_block() { type = predicted_resource_block.e_type.bitmap, resource_index = 0, tag_index = defaultDetailBitmap });
                                break;
                            case @"shaders\shader_templates\opaque\tex_bump_env.shader_template":
                            case @"shaders\shader_templates\opaque\tex_bump_env_combined.shader_template":

                                // For both env templates, a color with alpha 0 and full red, green
                                // and blue becomes pixel constant 0, pushing the existing ones up
                                // by one slot.
                                shaderTag.postprocess_definition[0].pixel_constants.Insert(0, new pixel32_block() { color = new ColorArgb(0, 255, 255, 255) });

                                // Vertex constants 0 and 2 trade places; the list needs at least
                                // three entries.
                                shaderTag.postprocess_definition[0].vertex_constants.Swap(0, 2);

                                // One level-of-detail entry with fixed values is appended after
                                // any existing ones.
                                shaderTag.postprocess_definition[0].levels_of_detail.Add(new shader_postprocess_level_of_detail_new_block() { available_layer_flags = 0, layers = new tag_block_index_struct_block() { block_index_data = 12850 } });

                                // Pads implementations with empty blocks until there are 57. A
                                // list that already has 57 or more is left as it is.
                                for (int i = shaderTag.postprocess_definition[0].implementations.Count; i < 57; i++)
                                    shaderTag.postprocess_definition[0].implementations.Add(new shader_postprocess_implementation_new_block());
                                break;
                            case @"shaders\shader_templates\opaque\tex_bump_three_detail_blend.shader_template":
                                // Unlike the blend_detail case, the bitmap entry and its predicted
                                // resource are added without checking whether the shader already
                                // has them.
                                shaderTag.postprocess_definition[0].bitmaps.Add(new shader_postprocess_bitmap_new_block() { bitmap_group = defaultDetailBitmap, bitmap_index = 0, log_bitmap_dimension = 0.960906f });

                                // Moving c0 to slot 4, then swapping 5 with 7 and 6 with 8, turns
                                // c0..c8 into c1 c2 c3 c4 c0 c7 c8 c5 c6. A (1,1,0,0) vector is
                                // then appended, so at least nine constants are needed.
                                real_vector4d_block vcThreeDetail = shaderTag.postprocess_definition[0].vertex_constants[0];
                                shaderTag.postprocess_definition[0].vertex_constants.RemoveAt(0);
                                shaderTag.postprocess_definition[0].vertex_constants.Insert(4, vcThreeDetail);

                                shaderTag.postprocess_definition[0].vertex_constants.Swap(5, 7);
                                shaderTag.postprocess_definition[0].vertex_constants.Swap(6, 8);
                                shaderTag.postprocess_definition[0].vertex_constants.Add(new real_vector4d_block() { vector3 = new RealVector3d(1, 1, 0), w = 0 });

                                shaderTag.predicted_resources.Add(new predicted_resource_block() { type = predicted_resource_block.e_type.bitmap, resource_index = 0, tag_index = defaultDetailBitmap });
                                break;
                            case @"shaders\shader_templates\transparent\one_alpha_env.shader_template":
                                // Pixel constants 1 and 2 trade places; three or more entries are
                                // needed.
                                shaderTag.postprocess_definition[0].pixel_constants.Swap(1, 2);
                                break;
                            case @"shaders\shader_templates\opaque\tex_bump.shader_template":
                                // Same removal of the last implementation as the
                                // tex_bump_detail_keep case.
                                shaderTag.postprocess_definition[0].implementations.RemoveAt(shaderTag.postprocess_definition[0].implementations.Count - 1);
                                break;
                            case @"shaders\shader_templates\opaque\tex_bump_alpha_test.shader_template":
                                // Starting from c0..c7 the result is c2 c0 c1, the fixed
                                // (0,0,1,1), c3, a vector of c5's negated i, c6's negated j and
                                // c7's negated k with w 0, then c4. Seven entries remain. The
                                // negated vector is built before slots 6 and 7 change, so it reads
                                // the original c5, c6 and c7.
                                real_vector4d_block vcAlphaTest2 = shaderTag.postprocess_definition[0].vertex_constants[2];
                                shaderTag.postprocess_definition[0].vertex_constants.RemoveAt(2);
                                shaderTag.postprocess_definition[0].vertex_constants.Insert(0, vcAlphaTest2);

                                real_vector4d_block vcAlphaTest4 = shaderTag.postprocess_definition[0].vertex_constants[4];
                                shaderTag.postprocess_definition[0].vertex_constants[4] = shaderTag.postprocess_definition[0].vertex_constants[3];
                                shaderTag.postprocess_definition[0].vertex_constants[3] = new real_vector4d_block() { vector3 = new RealVector3d(0, 0, 1), w = 1 };
                                shaderTag.postprocess_definition[0].vertex_constants[5] = new real_vector4d_block()
                                {
                                    vector3 = new RealVector3d(-shaderTag.postprocess_definition[0].vertex_constants[5].vector3.i,
                                        -shaderTag.postprocess_definition[0].vertex_constants[6].vector3.j,
                                        -shaderTag.postprocess_definition[0].vertex_constants[7].vector3.k),
                                    w = 0
                                };
                                shaderTag.postprocess_definition[0].vertex_constants[6] = vcAlphaTest4;
                                shaderTag.postprocess_definition[0].vertex_constants.RemoveAt(7);

                                // Three empty implementation blocks are appended after the
                                // existing ones.
                                for (int i = 0; i < 3; i++)
                                    shaderTag.postprocess_definition[0].implementations.Add(new shader_postprocess_implementation_new_block());
                                break;
                            default:
                                break;
                        }

                        // Recomputes each bitmap's log dimension from the bitmap tag file on disk.
                        // Null references and bitmaps whose file is missing keep their current
                        // value.
                        for (int i = 0; i < shaderTag.postprocess_definition[0].bitmaps.Count; i++)
                        {
                            if (shaderTag.postprocess_definition[0].bitmaps[i].bitmap_group == datum_index.Null)
                                continue;

                            string bitmapFilePath = tagFileDirectory + "\\" + CacheMap.TagCache[shaderTag.postprocess_definition[0].bitmaps[i].bitmap_group].GetFullTagPath();
                            if (File.Exists(bitmapFilePath))
                            {
                                TagFile bitmapFile = TagFile.ReadFromFile(tagFileDirectory, CacheMap.TagCache[shaderTag.postprocess_definition[0].bitmaps[i].bitmap_group].GetFullTagPath());
                                bitmap_block bitmapTag = (bitmap_block)bitmapFile.TagInstance;
                                // bitmap_index picks the image inside the bitmap tag and has to
                                // fall within its bitmaps list.
                                bitmap_data_block bitmapData = bitmapTag.bitmaps[shaderTag.postprocess_definition[0].bitmaps[i].bitmap_index];

                                // Natural log of the larger side, times the natural log of 2. A
                                // 256 by 128 image gives ln 256 ≈ 5.545 times 0.693, about 3.84.
                                shaderTag.postprocess_definition[0].bitmaps[i].log_bitmap_dimension = (float)(Math.Log(Math.Max(bitmapData.width, bitmapData.height)) * Math.Log(2));
                            }
                        }

                        // The shader's layers are replaced wholesale by the template's layers,
                        // kept in template order.
                        shaderTag.postprocess_definition[0].layers.Clear();
                        for (int i = 0; i < templateTag.postprocess_definition[0].layers.Count; i++)
                            shaderTag.postprocess_definition[0].layers.Add(templateTag.postprocess_definition[0].layers[i]);

                        // Each template pass becomes one pass entry that takes that pass's
                        // implementations index data. The shader ends with as many passes as the
                        // template has.
                        shaderTag.postprocess_definition[0].passes.Clear();
                        for (int i = 0; i < templateTag.postprocess_definition[0].passes.Count; i++)
                        {
                            shaderTag.postprocess_definition[0].passes.Add(new tag_block_index_block()
                            {
                                indices = new tag_block_index_struct_block() { block_index_data = templateTag.postprocess_definition[0].passes[i].implementations.block_index_data }
                            });
                        }
                        break;
                    }
                case "snd!":
                    {
                        sound_block soundTag = (sound_block)tagInstance;
                        // External sound tags get the gestalt loaded second in the constructor,
                        // and the others get the first.
                        soundTag.PostProcessForDecompilation(tagInstance.IsExternal ? externalSoundGestalt : soundGestalt);
                        return;
                    }
            }
        }

        /// <summary>
        /// Rebuilds one geometry block's raw data with smaller vertex formats. The data is an
        /// 8-byte header, then section_data_size bytes of section data, then resources. Each
        /// resource follows a four-byte marker and is located by an offset from section_data_size +
        /// 8. Resources are copied or repacked one by one into a new stream, with their offsets and
        /// sizes updated. Then the total size is patched into the header and the vertex buffer
        /// table is rewritten with the new types and strides. Empty raw data is left untouched.
        /// </summary>
        private void FixUpGeometryBlock(global_geometry_block_info_struct_block geometryBlock, global_geometry_compression_info_block compressionInfo, bool rescaleVertices, bool compressedPosition, bool compressedTexcoords, bool compressedSecondaryTexcoords)
        {
            if (geometryBlock.raw_data.Size == 0)
                return;

            // The deserializer and serializer are set to different engine versions, so the vertex
            // buffer table is read in one layout and written back in the other.
            TagDataDeserializer deserializer = new TagDataDeserializer(Attributes.EngineVersion.Halo2Vista);
            TagDataSerializer serializer = new TagDataSerializer(Attributes.EngineVersion.Halo2Xbox);

            using (MemoryStream inputStream = new MemoryStream(geometryBlock.raw_data.Data))
            {
                TagDataReader reader = new TagDataReader(inputStream);

                using (MemoryStream outputStream = new MemoryStream())
                {
                    TagDataWriter writer = new TagDataWriter(outputStream);
                    // Skips the input's 8-byte header. The output gets a new header whose second
                    // field stays 0 until the final size is known.
                    reader.BaseStream.Position = 8;

                    writer.Write(0x626C6B68);
                    writer.Write(0);

                    // Section data is copied byte for byte, so input and output positions match up
                    // to the end of the section.
                    writer.Write(reader.ReadBytes(geometryBlock.section_data_size));

                    // The vertex buffer table is the tag_block resource with the vertex-buffer
                    // primary locator. It has to be read first, because each vertex_buffer
                    // resource names its buffer by an index into that table.
                    int vertexBufferResource = -1;
                    for (int i = 0; i < geometryBlock.resources.Count; i++)
                        if (geometryBlock.resources[i].type == global_geometry_block_resource_block.e_type.tag_block && geometryBlock.resources[i].primary_locator == (short)PrimaryLocatorBlockType.VertexBuffers)
                        {
                            vertexBufferResource = i;
                            break;
                        }

                    Debug.Assert(vertexBufferResource != -1);

                    // The four bytes just before the table's data must be the resource marker.
                    // Anything else stops the conversion with InvalidDataException.
                    reader.BaseStream.Position = geometryBlock.section_data_size + 8 + geometryBlock.resources[vertexBufferResource].resource_data_offset - 4;
                    if (reader.ReadInt32() != 0x72737263)
                    {
                        DebugLog.WriteLine(DebugLogLevel.Debug, $"FixUpGeometryBlock: vertex buffers resource has invalid section header!");
                        throw new InvalidDataException();
                    }

                    // For this resource secondary_locator serves as the size of one table entry,
                    // so 96 bytes with 32-byte entries gives three buffers. After the marker check
                    // the reader already sits on the first entry.
                    int bufferCount = geometryBlock.resources[vertexBufferResource].resource_data_size / geometryBlock.resources[vertexBufferResource].secondary_locator;
                    VertexBuffer[] buffers = MeshUtilities.DeserializeBlock<VertexBuffer>(reader, deserializer, bufferCount);

                    for (int i = 0; i < geometryBlock.resources.Count; i++)
                    {
                        // Each resource is read from its old offset, while the writer appends it
                        // at the output's current end.
                        reader.BaseStream.Position = geometryBlock.section_data_size + 8 + geometryBlock.resources[i].resource_data_offset;

                        writer.Write(0x72737263);
                        // The new offset uses the same base as the old one. With section_data_size
                        // 100 the base is 108; a marker written at 108 puts the data at 112, so
                        // the stored offset is 4.
                        geometryBlock.resources[i].resource_data_offset = (int)writer.BaseStream.Position - (geometryBlock.section_data_size + 8);

                        if (geometryBlock.resources[i].type == global_geometry_block_resource_block.e_type.tag_block ||
                            geometryBlock.resources[i].type == global_geometry_block_resource_block.e_type.tag_data)
                        {
                            // Table and data resources are copied unchanged. That includes the
                            // vertex buffer table, which is overwritten in place after the loop.
                            writer.Write(reader.ReadBytes(geometryBlock.resources[i].resource_data_size));
                        }
                        else if (geometryBlock.resources[i].type == global_geometry_block_resource_block.e_type.vertex_buffer)
                        {
                            DebugLog.WriteLine(DebugLogLevel.Debug, $"\tFixing vertex buffer {(PcVertexBufferType)buffers[geometryBlock.resources[i].secondary_locator].Type}");

                            // The reader yields positions and texcoords in -1..1. The rescale maps
                            // them into the compression bounds as (v + 1) * width / 2 + lower.
                            // With bounds -5..5 (width 10), -1 maps to -5, 0 to 0 and 1 to 5. The
                            // widths are 0 when no compression info was given.
                            float xyzScaleFactor = 2f;
                            float positionWidthtX = compressionInfo != null ? compressionInfo.position_bounds_x.upper - compressionInfo.position_bounds_x.lower : 0;
                            float positionWidthtY = compressionInfo != null ? compressionInfo.position_bounds_y.upper - compressionInfo.position_bounds_y.lower : 0;
                            float positionWidthtZ = compressionInfo != null ? compressionInfo.position_bounds_z.upper - compressionInfo.position_bounds_z.lower : 0;

                            float texcoordWidthtX = compressionInfo != null ? compressionInfo.texcoord_bounds_x.upper - compressionInfo.texcoord_bounds_x.lower : 0;
                            float texcoordWidthtY = compressionInfo != null ? compressionInfo.texcoord_bounds_y.upper - compressionInfo.texcoord_bounds_y.lower : 0;

                            float secondaryTexcoordWidthtX = compressionInfo != null ? compressionInfo.secondary_texcoord_bounds_x.upper - compressionInfo.secondary_texcoord_bounds_x.lower : 0;
                            float secondaryTexcoordWidthtY = compressionInfo != null ? compressionInfo.secondary_texcoord_bounds_y.upper - compressionInfo.secondary_texcoord_bounds_y.lower : 0;

                            // The vertex count comes from the old size and old stride: 1200 bytes
                            // at stride 12 gives 100 vertices.
                            int vertexCount = geometryBlock.resources[i].resource_data_size / buffers[geometryBlock.resources[i].secondary_locator].Stride;
                            switch ((PcVertexBufferType)buffers[geometryBlock.resources[i].secondary_locator].Type)
                            {
                                case PcVertexBufferType.Position_Uncompressed:
                                    {
                                        // Without the compression flag the buffer is copied
                                        // unchanged and keeps its type and stride.
                                        if (compressedPosition)
                                        {
                                            Debug.Assert(compressionInfo != null);

                                            for (int j = 0; j < vertexCount; j++)
                                            {
                                                Vector3 position = reader.DeserializePosition(false);

                                                if (rescaleVertices)
                                                {
                                                    position.X = ((position.X - -1) * positionWidthtX / xyzScaleFactor) + compressionInfo.position_bounds_x.lower;
                                                    position.Y = ((position.Y - -1) * positionWidthtY / xyzScaleFactor) + compressionInfo.position_bounds_y.lower;
                                                    position.Z = ((position.Z - -1) * positionWidthtZ / xyzScaleFactor) + compressionInfo.position_bounds_z.lower;
                                                }

                                                // Each component is compressed against its own axis
                                                // bounds. With three components the new stride is 6.
                                                writer.Write(MeshUtilities.CompressVertexComponent(position.X, compressionInfo.position_bounds_x.lower, compressionInfo.position_bounds_x.upper));
                                                writer.Write(MeshUtilities.CompressVertexComponent(position.Y, compressionInfo.position_bounds_y.lower, compressionInfo.position_bounds_y.upper));
                                                writer.Write(MeshUtilities.CompressVertexComponent(position.Z, compressionInfo.position_bounds_z.lower, compressionInfo.position_bounds_z.upper));
                                            }

                                            // The new type code and stride go into the table entry
                                            // this resource names. They reach the output only when
                                            // the table is serialized after the loop.
                                            buffers[geometryBlock.resources[i].secondary_locator].Type = 2;
                                            buffers[geometryBlock.resources[i].secondary_locator].Stride = 6;
                                        }
                                        else
                                        {
                                            Debug.Assert(buffers[geometryBlock.resources[i].secondary_locator].Type == 1);
                                            writer.Write(reader.ReadBytes(geometryBlock.resources[i].resource_data_size));
                                        }

                                        break;
                                    }
                                case PcVertexBufferType.PositionBoned1_Uncompressed:
                                    {
                                        Debug.Assert(compressedPosition);

                                        for (int j = 0; j < vertexCount; j++)
                                        {
                                            Vector3 position = reader.DeserializePosition(false);
                                            // After the position come one binding byte and three
                                            // padding bytes. The output keeps the binding and adds
                                            // one zero byte, 6 + 1 + 1 = 8 bytes per vertex.
                                            byte bindingBlockIndex = reader.ReadByte();
                                            byte[] pad = reader.ReadBytes(3);
                                            Debug.Assert(pad[0] == 0 && pad[1] == 0 && pad[2] == 0);

                                            if (rescaleVertices)
                                            {
                                                position.X = ((position.X - -1) * positionWidthtX / xyzScaleFactor) + compressionInfo.position_bounds_x.lower;
                                                position.Y = ((position.Y - -1) * positionWidthtY / xyzScaleFactor) + compressionInfo.position_bounds_y.lower;
                                                position.Z = ((position.Z - -1) * positionWidthtZ / xyzScaleFactor) + compressionInfo.position_bounds_z.lower;
                                            }

                                            writer.Write(MeshUtilities.CompressVertexComponent(position.X, compressionInfo.position_bounds_x.lower, compressionInfo.position_bounds_x.upper));
                                            writer.Write(MeshUtilities.CompressVertexComponent(position.Y, compressionInfo.position_bounds_y.lower, compressionInfo.position_bounds_y.upper));
                                            writer.Write(MeshUtilities.CompressVertexComponent(position.Z, compressionInfo.position_bounds_z.lower, compressionInfo.position_bounds_z.upper));
                                            writer.Write(bindingBlockIndex);
                                            writer.Write((byte)0);
                                        }

                                        buffers[geometryBlock.resources[i].secondary_locator].Type = 4;
                                        buffers[geometryBlock.resources[i].secondary_locator].Stride = 8;
                                        break;
                                    }
                                case PcVertexBufferType.PositionSkinned2Wt_Uncompressed:
                                    {
                                        Debug.Assert(compressedPosition);

                                        for (int j = 0; j < vertexCount; j++)
                                        {
                                            Vector3 position = reader.DeserializePosition(false);
                                            // Only the first two bindings and weights are kept.
                                            // Six bytes of position, a zero short, two bindings
                                            // and two weights make the 12-byte stride.
                                            byte[] bindings = reader.ReadBytes(4);
                                            byte[] weights = reader.ReadBytes(4);
                                            Debug.Assert(bindings[2] == 0 && bindings[3] == 0 && weights[2] == 0 && weights[3] == 0);

                                            if (rescaleVertices)
                                            {
                                                position.X = ((position.X - -1) * positionWidthtX / xyzScaleFactor) + compressionInfo.position_bounds_x.lower;
                                                position.Y = ((position.Y - -1) * positionWidthtY / xyzScaleFactor) + compressionInfo.position_bounds_y.lower;
                                                position.Z = ((position.Z - -1) * positionWidthtZ / xyzScaleFactor) + compressionInfo.position_bounds_z.lower;
                                            }

                                            writer.Write(MeshUtilities.CompressVertexComponent(position.X, compressionInfo.position_bounds_x.lower, compressionInfo.position_bounds_x.upper));
                                            writer.Write(MeshUtilities.CompressVertexComponent(position.Y, compressionInfo.position_bounds_y.lower, compressionInfo.position_bounds_y.upper));
                                            writer.Write(MeshUtilities.CompressVertexComponent(position.Z, compressionInfo.position_bounds_z.lower, compressionInfo.position_bounds_z.upper));
                                            writer.Write((short)0);

                                            writer.Write(bindings[0]);
                                            writer.Write(bindings[1]);

                                            writer.Write(weights[0]);
                                            writer.Write(weights[1]);
                                        }

                                        buffers[geometryBlock.resources[i].secondary_locator].Type = 6;
                                        buffers[geometryBlock.resources[i].secondary_locator].Stride = 12;
                                        break;
                                    }
                                case PcVertexBufferType.PositionSkinned3Wt_Uncompressed:
                                    {
                                        Debug.Assert(compressedPosition);

                                        for (int j = 0; j < vertexCount; j++)
                                        {
                                            Vector3 position = reader.DeserializePosition(false);
                                            // Three bindings and three weights are kept after the
                                            // six position bytes, 6 + 3 + 3 = 12 bytes per vertex.
                                            byte[] bindings = reader.ReadBytes(4);
                                            byte[] weights = reader.ReadBytes(4);
                                            Debug.Assert(bindings[3] == 0 && weights[3] == 0);

                                            if (rescaleVertices)
                                            {
                                                position.X = ((position.X - -1) * positionWidthtX / xyzScaleFactor) + compressionInfo.position_bounds_x.lower;
                                                position.Y = ((position.Y - -1) * positionWidthtY / xyzScaleFactor) + compressionInfo.position_bounds_y.lower;
                                                position.Z = ((position.Z - -1) * positionWidthtZ / xyzScaleFactor) + compressionInfo.position_bounds_z.lower;
                                            }

                                            writer.Write(MeshUtilities.CompressVertexComponent(position.X, compressionInfo.position_bounds_x.lower, compressionInfo.position_bounds_x.upper));
                                            writer.Write(MeshUtilities.CompressVertexComponent(position.Y, compressionInfo.position_bounds_y.lower, compressionInfo.position_bounds_y.upper));
                                            writer.Write(MeshUtilities.CompressVertexComponent(position.Z, compressionInfo.position_bounds_z.lower, compressionInfo.position_bounds_z.upper));

                                            writer.Write(bindings[0]);
                                            writer.Write(bindings[1]);
                                            writer.Write(bindings[2]);

                                            writer.Write(weights[0]);
                                            writer.Write(weights[1]);
                                            writer.Write(weights[2]);
                                        }

                                        buffers[geometryBlock.resources[i].secondary_locator].Type = 8;
                                        buffers[geometryBlock.resources[i].secondary_locator].Stride = 12;
                                        break;
                                    }
                                case PcVertexBufferType.Texcoord_Uncompressed:
                                    {
                                        if (compressedTexcoords)
                                        {

                                            for (int j = 0; j < vertexCount; j++)
                                            {
                                                // Texcoords are compressed against the compression
                                                // bounds, or against -1..1 when there are none. Two
                                                // components per vertex give a stride of 4.
                                                Vector2 texcoord = reader.DeserializeTexcoord(false, new RealBounds(-1, 1), new RealBounds(-1, 1));

                                                if (rescaleVertices)
                                                {
                                                    texcoord.X = ((texcoord.X - -1) * texcoordWidthtX / xyzScaleFactor) + compressionInfo.texcoord_bounds_x.lower;
                                                    texcoord.Y = ((texcoord.Y - -1) * texcoordWidthtY / xyzScaleFactor) + compressionInfo.texcoord_bounds_y.lower;
                                                }

                                                writer.Write(MeshUtilities.CompressVertexComponent(texcoord.X, compressionInfo != null ? compressionInfo.texcoord_bounds_x.lower : -1, compressionInfo != null ? compressionInfo.texcoord_bounds_x.upper : 1));
                                                writer.Write(MeshUtilities.CompressVertexComponent(texcoord.Y, compressionInfo != null ? compressionInfo.texcoord_bounds_y.lower : -1, compressionInfo != null ? compressionInfo.texcoord_bounds_y.upper : 1));
                                            }

                                            buffers[geometryBlock.resources[i].secondary_locator].Type = 25;
                                            buffers[geometryBlock.resources[i].secondary_locator].Stride = 4;
                                        }
                                        else
                                        {
                                            // Uncompressed texcoords are copied as 8 bytes per
                                            // vertex, but the type code still changes to 24.
                                            writer.Write(reader.ReadBytes(vertexCount * 8));
                                            buffers[geometryBlock.resources[i].secondary_locator].Type = 24;
                                            buffers[geometryBlock.resources[i].secondary_locator].Stride = 8;
                                        }

                                        break;
                                    }
                                case PcVertexBufferType.SecondaryTexcoord_Uncompressed:
                                    {
                                        // Secondary texcoords follow the same rules as texcoords,
                                        // with their own bounds and type codes.
                                        if (compressedSecondaryTexcoords)
                                        {
                                            for (int j = 0; j < vertexCount; j++)
                                            {
                                                Vector2 texcoord = reader.DeserializeTexcoord(false, new RealBounds(-1, 1), new RealBounds(-1, 1));

                                                if (rescaleVertices)
                                                {
                                                    texcoord.X = ((texcoord.X - -1) * secondaryTexcoordWidthtX / xyzScaleFactor) + compressionInfo.secondary_texcoord_bounds_x.lower;
                                                    texcoord.Y = ((texcoord.Y - -1) * secondaryTexcoordWidthtY / xyzScaleFactor) + compressionInfo.secondary_texcoord_bounds_y.lower;
                                                }

                                                writer.Write(MeshUtilities.CompressVertexComponent(texcoord.X, compressionInfo != null ? compressionInfo.secondary_texcoord_bounds_x.lower : -1, compressionInfo != null ? compressionInfo.secondary_texcoord_bounds_x.upper : 1));
                                                writer.Write(MeshUtilities.CompressVertexComponent(texcoord.Y, compressionInfo != null ? compressionInfo.secondary_texcoord_bounds_y.lower : -1, compressionInfo != null ? compressionInfo.secondary_texcoord_bounds_y.upper : 1));
                                            }

                                            buffers[geometryBlock.resources[i].secondary_locator].Type = 31;
                                            buffers[geometryBlock.resources[i].secondary_locator].Stride = 4;
                                        }
                                        else
                                        {
                                            writer.Write(reader.ReadBytes(vertexCount * 8));
                                            buffers[geometryBlock.resources[i].secondary_locator].Type = 30;
                                            buffers[geometryBlock.resources[i].secondary_locator].Stride = 8;
                                        }

                                        break;
                                    }
                                case PcVertexBufferType.NormalBinormalTangent_Uncompressed:
                                    {
                                        for (int j = 0; j < vertexCount; j++)
                                        {
                                            // Nine floats per vertex are packed into three values.
                                            // The stride of 12 shows each packed value takes 4
                                            // bytes.
                                            Vector3 normal = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
                                            Vector3 binormal = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
                                            Vector3 tangent = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());

                                            writer.Write(VertexHelper.Pack_R11G11B10_Float(normal));
                                            writer.Write(VertexHelper.Pack_R11G11B10_Float(binormal));
                                            writer.Write(VertexHelper.Pack_R11G11B10_Float(tangent));
                                        }

                                        buffers[geometryBlock.resources[i].secondary_locator].Type = 27;
                                        buffers[geometryBlock.resources[i].secondary_locator].Stride = 12;
                                        break;
                                    }
                                case PcVertexBufferType.IncidentRadiosity_Uncompressed:
                                    {
                                        for (int j = 0; j < vertexCount; j++)
                                        {
                                            // Three floats per vertex become one packed value, for
                                            // a stride of 4.
                                            Vector3 normal = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
                                            writer.Write(VertexHelper.Pack_R11G11B10_Float(normal));
                                        }


                                        buffers[geometryBlock.resources[i].secondary_locator].Type = 48;
                                        buffers[geometryBlock.resources[i].secondary_locator].Stride = 4;
                                        break;
                                    }
                                case PcVertexBufferType.PrimaryLightmapColor_UByte4:
                                    {
                                        for (int j = 0; j < vertexCount; j++)
                                        {
                                            // Only the first three of the four bytes per vertex
                                            // are written, so the stride drops from 4 to 3.
                                            byte[] lightmapColor = reader.ReadBytes(4);
                                            writer.Write(lightmapColor[0]);
                                            writer.Write(lightmapColor[1]);
                                            writer.Write(lightmapColor[2]);
                                        }

                                        buffers[geometryBlock.resources[i].secondary_locator].Type = 47;
                                        buffers[geometryBlock.resources[i].secondary_locator].Stride = 3;

                                        break;
                                    }
                                default:
                                    // Any other buffer type stops the whole conversion.
                                    throw new NotSupportedException($"Vertex buffer type {buffers[geometryBlock.resources[i].secondary_locator].Type} not supported for conversion");
                            }

                            // The size is rebuilt from vertex count and new stride: 100 vertices
                            // at stride 6 gives 600 bytes.
                            geometryBlock.resources[i].resource_data_size = vertexCount * buffers[geometryBlock.resources[i].secondary_locator].Stride;
                        }

                        // Writing four zero bytes, aligning to 16 and stepping back four leaves
                        // the stream four bytes before an aligned position. The next marker ends
                        // there, so the next resource's data starts on it. For example, data
                        // ending at 0x3A moves to 0x3E, aligns to 0x40, and the marker fills 0x3C
                        // to 0x40.
                        writer.Write(0);
                        writer.AlignTo(16);
                        writer.BaseStream.Position -= 4;
                    }

                    // After the closing marker, the size counts from section_data_size + 12 to the
                    // end. It is stored in the block and patched into the header's second field at
                    // offset 4.
                    writer.Write(0x626C6B66);
                    geometryBlock.resource_data_size = (int)writer.BaseStream.Position - (geometryBlock.section_data_size + 12);
                    writer.BaseStream.Position = 4;
                    writer.Write(geometryBlock.resource_data_size);
                    // The table copied during the loop still holds the old types and strides. The
                    // writer goes back to its data and serializes the updated entries over it.
                    writer.BaseStream.Position = geometryBlock.section_data_size + 8 + geometryBlock.resources[vertexBufferResource].resource_data_offset;

                    for (int i = 0; i < bufferCount; i++)
                    {
                        serializer.SerializeBlock(writer, SerializationFlags.FileType_GeometryDataBlock | SerializationFlags.Endian_Swap, buffers[i]);
                    }

                    // The block's raw data is replaced with the rebuilt bytes. Resource offsets
                    // and sizes were already updated in the loop.
                    geometryBlock.raw_data.Data = outputStream.ToArray();

                    reader.Close();
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Applies the same rebuild as FixUpGeometryBlock to a lightmap bucket, but handles only
        /// the incident radiosity and lightmap color buffer types and takes no compression input. A
        /// block is skipped when its block_offset is -1, not when its raw data is empty.
        /// </summary>
        private void FixUpLightmapGeometryBlock(global_geometry_block_info_struct_block geometryBlock)
        {
            if (geometryBlock.block_offset == -1)
                return;

            TagDataDeserializer deserializer = new TagDataDeserializer(Attributes.EngineVersion.Halo2Vista);
            TagDataSerializer serializer = new TagDataSerializer(Attributes.EngineVersion.Halo2Xbox);

            using (MemoryStream inputStream = new MemoryStream(geometryBlock.raw_data.Data))
            {
                TagDataReader reader = new TagDataReader(inputStream);
                using (MemoryStream outputStream = new MemoryStream())
                {
                    TagDataWriter writer = new TagDataWriter(outputStream);

                    reader.BaseStream.Position = 8;

                    writer.Write(0x626C6B68);
                    writer.Write(0);

                    writer.Write(reader.ReadBytes(geometryBlock.section_data_size));

                    // The vertex buffer table is found through the lightmap block's own primary
                    // locator values.
                    int vertexBufferResource = -1;
                    for (int i = 0; i < geometryBlock.resources.Count; i++)
                        if (geometryBlock.resources[i].type == global_geometry_block_resource_block.e_type.tag_block && geometryBlock.resources[i].primary_locator == (short)LightmapGeometryBlockPrimaryLocator.VertexBuffers)
                        {
                            vertexBufferResource = i;
                            break;
                        }

                    Debug.Assert(vertexBufferResource != -1);

                    reader.BaseStream.Position = geometryBlock.section_data_size + 8 + geometryBlock.resources[vertexBufferResource].resource_data_offset - 4;
                    if (reader.ReadInt32() != 0x72737263)
                    {
                        DebugLog.WriteLine(DebugLogLevel.Debug, $"FixUpLightmapGeometryBlock: vertex buffers resource has invalid section header!");
                        throw new InvalidDataException();
                    }

                    // The table's entry count is worked out the same way as in FixUpGeometryBlock:
                    // the resource size divided by secondary_locator.
                    int bufferCount = geometryBlock.resources[vertexBufferResource].resource_data_size / geometryBlock.resources[vertexBufferResource].secondary_locator;
                    VertexBuffer[] buffers = MeshUtilities.DeserializeBlock<VertexBuffer>(reader, deserializer, bufferCount);

                    for (int i = 0; i < geometryBlock.resources.Count; i++)
                    {
                        reader.BaseStream.Position = geometryBlock.section_data_size + 8 + geometryBlock.resources[i].resource_data_offset;

                        writer.Write(0x72737263);
                        geometryBlock.resources[i].resource_data_offset = (int)writer.BaseStream.Position - (geometryBlock.section_data_size + 8);

                        if (geometryBlock.resources[i].type == global_geometry_block_resource_block.e_type.tag_block ||
                            geometryBlock.resources[i].type == global_geometry_block_resource_block.e_type.tag_data)
                        {
                            writer.Write(reader.ReadBytes(geometryBlock.resources[i].resource_data_size));
                        }
                        else if (geometryBlock.resources[i].type == global_geometry_block_resource_block.e_type.vertex_buffer)
                        {
                            DebugLog.WriteLine(DebugLogLevel.Debug, $"\tFixing vertex buffer {(PcVertexBufferType)buffers[geometryBlock.resources[i].secondary_locator].Type}");

                            // Any buffer type other than the two below stops the conversion with
                            // NotSupportedException.
                            int vertexCount = geometryBlock.resources[i].resource_data_size / buffers[geometryBlock.resources[i].secondary_locator].Stride;
                            switch ((PcVertexBufferType)buffers[geometryBlock.resources[i].secondary_locator].Type)
                            {
                                case PcVertexBufferType.IncidentRadiosity_Uncompressed:
                                    {
                                        for (int j = 0; j < vertexCount; j++)
                                        {
                                            Vector3 normal = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
                                            writer.Write(VertexHelper.Pack_R11G11B10_Float(normal));
                                        }

                                        buffers[geometryBlock.resources[i].secondary_locator].Type = 48;
                                        buffers[geometryBlock.resources[i].secondary_locator].Stride = 4;
                                        break;
                                    }
                                case PcVertexBufferType.PrimaryLightmapColor_UByte4:
                                    {
                                        for (int j = 0; j < vertexCount; j++)
                                        {
                                            byte[] lightmapColor = reader.ReadBytes(4);
                                            writer.Write(lightmapColor[0]);
                                            writer.Write(lightmapColor[1]);
                                            writer.Write(lightmapColor[2]);
                                        }

                                        buffers[geometryBlock.resources[i].secondary_locator].Type = 47;
                                        buffers[geometryBlock.resources[i].secondary_locator].Stride = 3;

                                        break;
                                    }
                                default:
                                    throw new NotSupportedException($"Vertex buffer type {buffers[geometryBlock.resources[i].secondary_locator].Type} not supported for conversion");
                            }

                            geometryBlock.resources[i].resource_data_size = vertexCount * buffers[geometryBlock.resources[i].secondary_locator].Stride;
                        }

                        // Same padding step as in FixUpGeometryBlock, so each resource's data
                        // starts on the aligned position after its marker.
                        writer.Write(0);
                        writer.AlignTo(16);
                        writer.BaseStream.Position -= 4;
                    }

                    writer.Write(0x626C6B66);
                    geometryBlock.resource_data_size = (int)writer.BaseStream.Position - (geometryBlock.section_data_size + 12);
                    writer.BaseStream.Position = 4;
                    writer.Write(geometryBlock.resource_data_size);
                    // Overwrites the copied table with the updated types and strides.
                    writer.BaseStream.Position = geometryBlock.section_data_size + 8 + geometryBlock.resources[vertexBufferResource].resource_data_offset;

                    for (int i = 0; i < bufferCount; i++)
                    {
                        serializer.SerializeBlock(writer, SerializationFlags.FileType_GeometryDataBlock | SerializationFlags.Endian_Swap, buffers[i]);
                    }

                    geometryBlock.raw_data.Data = outputStream.ToArray();

                    reader.Close();
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Repacks decorator cache geometry. Here the section data is read as a header block
        /// describing the decal and sprite vertex buffers. The output reserves 0x88 zero bytes in
        /// its place and writes the updated header there last, once both buffers' new types and
        /// strides are known. Vertex resources are told apart by primary locator, not by a vertex
        /// buffer table.
        /// </summary>
        private void FixUpDecoratorGeometryBlock(global_geometry_block_info_struct_block geometryBlock)
        {
            if (geometryBlock.block_offset == -1)
                return;

            TagDataDeserializer deserializer = new TagDataDeserializer(Attributes.EngineVersion.Halo2Vista);
            TagDataSerializer serializer = new TagDataSerializer(Attributes.EngineVersion.Halo2Xbox);

            using (MemoryStream inputStream = new MemoryStream(geometryBlock.raw_data.Data))
            {
                TagDataReader reader = new TagDataReader(inputStream);

                using (MemoryStream outputStream = new MemoryStream())
                {
                    TagDataWriter writer = new TagDataWriter(outputStream);

                    reader.BaseStream.Position = 8;

                    // The header block is read right after the 8-byte input header.
                    decorator_cache_block_data_block headerBlock = deserializer.DeserializeBlock<decorator_cache_block_data_block>(reader, SerializationFlags.FileType_GeometryDataBlock);

                    writer.Write(0x626C6B68);
                    writer.Write(0);

                    // Placeholder that the updated header is serialized over at the end.
                    writer.Write(new byte[0x88]);

                    for (int i = 0; i < geometryBlock.resources.Count; i++)
                    {
                        reader.BaseStream.Position = geometryBlock.section_data_size + 8 + geometryBlock.resources[i].resource_data_offset;

                        writer.Write(0x72737263);
                        geometryBlock.resources[i].resource_data_offset = (int)writer.BaseStream.Position - (geometryBlock.section_data_size + 8);

                        if (geometryBlock.resources[i].type == global_geometry_block_resource_block.e_type.tag_block ||
                            geometryBlock.resources[i].type == global_geometry_block_resource_block.e_type.tag_data)
                        {
                            writer.Write(reader.ReadBytes(geometryBlock.resources[i].resource_data_size));
                        }
                        else if (geometryBlock.resources[i].type == global_geometry_block_resource_block.e_type.vertex_buffer)
                        {
                            DebugLog.WriteLine(DebugLogLevel.Debug, $"\tFixing vertex buffer {(DecoratorCachePrimaryLocatorBlockType)geometryBlock.resources[i].primary_locator}");

                            switch ((DecoratorCachePrimaryLocatorBlockType)geometryBlock.resources[i].primary_locator)
                            {
                                case DecoratorCachePrimaryLocatorBlockType.DecalVertexBuffer:
                                    {
                                        // Decal buffers must arrive with type 51. Each input
                                        // vertex takes 32 bytes, and each output vertex holds
                                        // position, two 16-bit signed normalized texcoords and
                                        // color in 20 bytes.
                                        if (headerBlock.decal_vertex_buffer.Type != 51)
                                            throw new NotSupportedException($"Decorator decal vertex buffer type is in unsupported format {headerBlock.decal_vertex_buffer.Type}");

                                        // A 320-byte resource holds 10 decal vertices, rewritten
                                        // as 200 bytes.
                                        int decalVertexCount = geometryBlock.resources[i].resource_data_size / 32;
                                        for (int j = 0; j < decalVertexCount; j++)
                                        {
                                            decal_vertices_block decalVertex = deserializer.DeserializeBlock<decal_vertices_block>(reader);

                                            writer.Write(decalVertex.position);
                                            writer.Write(VertexHelper.FloatToSNorm16(decalVertex.texcoord_0.x));
                                            writer.Write(VertexHelper.FloatToSNorm16(decalVertex.texcoord_0.y));
                                            writer.Write(decalVertex.color);
                                        }

                                        geometryBlock.resources[i].resource_data_size = decalVertexCount * 20;

                                        headerBlock.decal_vertex_buffer.Type = 53;
                                        headerBlock.decal_vertex_buffer.Stride = 20;

                                        break;
                                    }
                                case DecoratorCachePrimaryLocatorBlockType.SpriteVertexBuffer:
                                    {
                                        // Sprite buffers must arrive with type 53. Each 48-byte
                                        // input vertex becomes 28 bytes, with offset and axis each
                                        // packed into one value.
                                        if (headerBlock.sprite_vertex_buffer.Type != 53)
                                            throw new NotSupportedException($"Decorator sprite vertex buffer type is in unsupported format {headerBlock.sprite_vertex_buffer.Type}");

                                        int spriteVertexCount = geometryBlock.resources[i].resource_data_size / 48;
                                        for (int j = 0; j < spriteVertexCount; j++)
                                        {
                                            sprite_vertices_block spriteVertex = deserializer.DeserializeBlock<sprite_vertices_block>(reader);

                                            writer.Write(spriteVertex.position);

                                            var offsetCompressed = VertexHelper.Pack_R11G11B10_Float(new Vector3(spriteVertex.offset.i, spriteVertex.offset.j, spriteVertex.offset.k));
                                            writer.Write(offsetCompressed);

                                            var axisCompressed = VertexHelper.Pack_R11G11B10_Float(new Vector3(spriteVertex.axis.i, spriteVertex.axis.j, spriteVertex.axis.k));
                                            writer.Write(axisCompressed);

                                            writer.Write(VertexHelper.FloatToSNorm16(spriteVertex.texcoord.x));
                                            writer.Write(VertexHelper.FloatToSNorm16(spriteVertex.texcoord.y));
                                            writer.Write(spriteVertex.color);
                                        }

                                        // A 480-byte resource holds 10 sprite vertices and shrinks
                                        // to 280 bytes.
                                        geometryBlock.resources[i].resource_data_size = spriteVertexCount * 28;

                                        headerBlock.sprite_vertex_buffer.Type = 55;
                                        headerBlock.sprite_vertex_buffer.Stride = 28;

                                        break;
                                    }
                                default:
                                    // Any other primary locator on a vertex_buffer resource stops
                                    // the conversion.
                                    throw new NotSupportedException($"Bsp decorator unsupported vertex buffer type {geometryBlock.resources[i].primary_locator}");
                            }
                        }

                        // Same padding step as in the other two helpers.
                        writer.Write(0);
                        writer.AlignTo(16);
                        writer.BaseStream.Position -= 4;
                    }

                    writer.Write(0x626C6B66);
                    geometryBlock.resource_data_size = (int)writer.BaseStream.Position - (geometryBlock.section_data_size + 12);
                    writer.BaseStream.Position = 4;
                    // After the size is patched at offset 4, the writer sits at offset 8, the
                    // start of the reserved header space where the updated header goes.
                    writer.Write(geometryBlock.resource_data_size);

                    // Write the header
                    serializer.SerializeBlock(writer, SerializationFlags.FileType_GeometryDataBlock | SerializationFlags.Field_TerminatorAll, headerBlock);

                    geometryBlock.raw_data.Data = outputStream.ToArray();

                    reader.Close();
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Converts one 32-bit lightmap image into 8-bit palette indices. It gathers the distinct
        /// colors, merges them into at most 256, writes the indices and the palette, then swizzles
        /// the indices and marks the image p8 and swizzled. Only a8r8g8b8 images with no second or
        /// third level are converted. A p8 image is returned untouched, which also covers an image
        /// already converted through another render info.
        /// </summary>
        private void PalatalizeLightmapBitmap(structure_lightmap_group_block lightmapGroup, bitmap_block bitmap, int paletteIndex, int bitmapIndex)
        {
            // The bitmap is already in the desired format, dont convert it into a palletized format.
            if (bitmap.bitmaps[bitmapIndex].format == bitmap_data_block.e_format.p8)
                return;

            // Any format besides p8 and a8r8g8b8 throws.
            if (!(bitmap.bitmaps[bitmapIndex].format == bitmap_data_block.e_format.a8r8g8b8))
                throw new NotSupportedException($"Lightmap bitmap {bitmapIndex} uses unsupported format {bitmap.bitmaps[bitmapIndex].format}");

            // Must be a single level
            Debug.Assert(bitmap.bitmaps[bitmapIndex].lod_2_pixel_data.Data.Length == 0);
            Debug.Assert(bitmap.bitmaps[bitmapIndex].lod_3_pixel_data.Data.Length == 0);

            // One index byte per 4-byte pixel: a 64 by 64 image of 16384 bytes gives 4096 indices.
            byte[] palletData = new byte[bitmap.bitmaps[bitmapIndex].lod_1_pixel_data.Data.Length / 4];
            List<ColorArgb> palletColors = new List<ColorArgb>();

            for (int j = 0; j < palletData.Length; j++)
            {
                // Pixels are stored as blue, green, red, alpha, so byte 3 becomes alpha and byte 0
                // becomes blue.
                ColorArgb currentColor = new ColorArgb(bitmap.bitmaps[bitmapIndex].lod_1_pixel_data.Data[j * 4 + 3],
                     bitmap.bitmaps[bitmapIndex].lod_1_pixel_data.Data[j * 4 + 2],
                     bitmap.bitmaps[bitmapIndex].lod_1_pixel_data.Data[j * 4 + 1],
                     bitmap.bitmaps[bitmapIndex].lod_1_pixel_data.Data[j * 4 + 0]);

                // A color is added only when it isn't already listed, so the list ends with each
                // distinct color once, in order of first appearance.
                int palletColorIndex = FindPalletColor(palletColors.ToArray(), currentColor);

                // Add a new color to the pallet
                if (palletColorIndex == -1)
                    palletColors.Add(currentColor);
            }

            // Distinct colors are passed in, which keeps the lookup dictionary's keys unique.
            DownSampleColorPalette(palletColors.ToArray(), out ColorArgb[] finalPalletColors, out Dictionary<uint, int> lookupIndexDictionary);

            // More than 256 merged colors can't be addressed by one index byte, so the conversion
            // fails.
            if (finalPalletColors.Length > 256)
            {
                DebugLog.WriteLine(DebugLogLevel.Debug, $"### WARNING: Down sampled lightmap color palette is still too large");
                throw new InvalidOperationException("Down sampled lightmap color palette is still too large");
            }

            for (int j = 0; j < palletData.Length; j++)
            {
                ColorArgb currentColor = new ColorArgb(bitmap.bitmaps[bitmapIndex].lod_1_pixel_data.Data[j * 4 + 3],
                     bitmap.bitmaps[bitmapIndex].lod_1_pixel_data.Data[j * 4 + 2],
                     bitmap.bitmaps[bitmapIndex].lod_1_pixel_data.Data[j * 4 + 1],
                     bitmap.bitmaps[bitmapIndex].lod_1_pixel_data.Data[j * 4 + 0]);

                // Every pixel color is found as a key, because the dictionary was built from all
                // the image's distinct colors.
                palletData[j] = (byte)lookupIndexDictionary[(uint)currentColor];
            }

            for (int j = 0; j < Math.Min(finalPalletColors.Length, 256); j++)
            {
                // Palette entries are written in the same blue, green, red, alpha byte order, four
                // bytes per entry, so entry 2 fills bytes 8 to 11.
                lightmapGroup.section_palette[paletteIndex].pallet_colors[j * 4 + 3] = finalPalletColors[j].a;
                lightmapGroup.section_palette[paletteIndex].pallet_colors[j * 4 + 2] = finalPalletColors[j].r;
                lightmapGroup.section_palette[paletteIndex].pallet_colors[j * 4 + 1] = finalPalletColors[j].g;
                lightmapGroup.section_palette[paletteIndex].pallet_colors[j * 4 + 0] = finalPalletColors[j].b;
            }

            // The index data is swizzled using the image's width, height and depth before it is
            // stored.
            byte[] swizzledData = XboxSwizzle.Swizzle(palletData, bitmap.bitmaps[bitmapIndex].width, bitmap.bitmaps[bitmapIndex].height, bitmap.bitmaps[bitmapIndex].depth, 8, false);

            // Replacing the data, format and flags together keeps the image's description
            // consistent with its new bytes.
            bitmap.bitmaps[bitmapIndex].lod_1_pixel_data.Data = swizzledData;
            bitmap.bitmaps[bitmapIndex].format = bitmap_data_block.e_format.p8;
            bitmap.bitmaps[bitmapIndex].flags |= bitmap_data_block.b_flags.swizzled;
        }

        /// <summary>
        /// Merges colors that share alpha and red. The sorted colors are walked in order, and
        /// whenever alpha or red differs from the previous color a new entry is made. That entry
        /// keeps those two values and takes the midpoints of the green and blue ranges
        /// FindColorRange finds for them. For example, (255,10,20,30), (255,10,40,50) and
        /// (255,11,0,0) give entries (255,10,30,40) and (255,11,0,0). The lookup maps the first two
        /// colors to 0 and the third to 1.
        /// </summary>
        private void DownSampleColorPalette(ColorArgb[] colors, out ColorArgb[] colorPalette, out Dictionary<uint, int> paletteLookupDictionary)
        {
            // Sorts the given array in place; the caller passes a fresh copy from ToArray.
            System.Array.Sort(colors);

            List<ColorArgb> palette = new List<ColorArgb>();
            paletteLookupDictionary = new Dictionary<uint, int>();

            // alphaValue starts at -1, which no byte alpha can equal, so the first color always
            // starts an entry.
            int alphaValue = -1;
            int redValue = 0;
            int palletIndex = 0;
            for (int i = 0; i < colors.Length; i++)
            {
                if (colors[i].a != alphaValue || colors[i].r != redValue)
                {
                    alphaValue = colors[i].a;
                    redValue = colors[i].r;

                    FindColorRange(colors, alphaValue, redValue, out ShortBounds bGreen, out ShortBounds bBlue);

                    // The midpoints use integer division: a green range from 20 to 41 gives 30.
                    ColorArgb newColor = new ColorArgb((byte)alphaValue, (byte)redValue, (byte)((bGreen.lower + bGreen.upper) / 2), (byte)((bBlue.lower + bBlue.upper) / 2));
                    palletIndex = palette.Count;
                    palette.Add(newColor);
                }

                // Dictionary.Add throws on a repeated key, so every color in the input must be
                // distinct.
                paletteLookupDictionary.Add((uint)colors[i], palletIndex);
            }

            colorPalette = palette.ToArray();
        }

        /// <summary>
        /// Scans every color, not only neighbors, for the lowest and highest green and blue among
        /// those matching the given alpha and red. The bounds start at 0xFF and 0, so the first
        /// match sets both ends. The caller only asks about pairs taken from the array, so at least
        /// one color matches.
        /// </summary>
        private void FindColorRange(ColorArgb[] colors, int alpha, int red, out ShortBounds green, out ShortBounds blue)
        {
            green = new ShortBounds(0xFF, 0);
            blue = new ShortBounds(0xFF, 0);

            for (int i = 0; i < colors.Length; i++)
            {
                if (colors[i].a != alpha || colors[i].r != red) continue;

                if (colors[i].g < green.lower) green.lower = colors[i].g;
                if (colors[i].g > green.upper) green.upper = colors[i].g;

                if (colors[i].b < blue.lower) blue.lower = colors[i].b;
                if (colors[i].b > blue.upper) blue.upper = colors[i].b;
            }
        }

        /// <summary>
        /// Returns the first index whose color equals the given one under ColorArgb's == operator,
        /// or -1 when none does.
        /// </summary>
        private int FindPalletColor(ColorArgb[] palletColors, ColorArgb color)
        {
            for (int i = 0; i < palletColors.Length; i++)
            {
                if (palletColors[i] == color)
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Runs after the tag body is written and before the reference table is. Only shader tags
        /// change: template paths in tagReferences are renamed with the mapping the preprocessing
        /// used. datumsReferenced isn't touched, so its datums still name the templates from the
        /// cache.
        /// </summary>
        private void TagDataPostProcess()
        {
            switch ((string)tagInstance.TagGroupTag)
            {
                case "shad":
                    {
                        shader_block shaderTag = (shader_block)tagInstance;

                        for (int i = 0; i < tagReferences.Count; i++)
                        {
                            switch (tagReferences[i])
                            {
                                case @"shaders\shader_templates\transparent\one_add_two_plus_two.shader_template":
                                    tagReferences[i] = @"shaders\shader_templates\transparent\sky_one_add_two_plus_two.shader_template";
                                    break;
                                case @"shaders\shader_templates\transparent\sky_two_alpha_clouds.shader_template":
                                    tagReferences[i] = @"shaders\shader_templates\transparent\two_alpha_clouds.shader_template";
                                    break;
                                case @"shaders\shader_templates\transparent\two_alpha_clouds.shader_template":
                                    tagReferences[i] = @"shaders\shader_templates\transparent\sky_two_alpha_clouds.shader_template";
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    }
            }
        }

        //
        // ISerializationContext
        //

        public BinaryReader BeginDeserialization(SerializationFlags flags, object context)
        {
            // Reading isn't supported, since this context only writes.
            throw new NotSupportedException();
        }

        /// <summary>
        /// By the time this runs, tagInstance and writer are already set, so preprocessing changes
        /// the tag before any of it is written. Zero bytes the size of the header are then reserved
        /// at the start for EndSerialization to fill in.
        /// </summary>
        public BinaryWriter BeginSerialiation(SerializationFlags flags, object context)
        {
            TagDataPreProcess();

            // Create tag header data
            writer.Write(new byte[TagFileHeader.kSizeOf]);

            return writer;
        }

        public void EndDeserialization()
        {
            throw new NotSupportedException();
        }

        public void EndSerialization()
        {
            // Postprocessing must come before the references are written, because it renames
            // entries in tagReferences.
            TagDataPostProcess();

            // Seeks to the end, so the reference table follows the tag data and its padding.
            writer.BaseStream.Position = writer.BaseStream.Length;
            writer.AlignTo(16);

            TagFileHeader tagHeader = new TagFileHeader();
            tagHeader.TagType = tagInstance.TagGroupTag;
            tagHeader.Version = TagFileHeader.VersionLatest;
            tagHeader.HeaderSize = TagFileHeader.kSizeOf;
            tagHeader.TagReferenceCount = tagReferences.Count;
            // The header records where the table starts and how many paths it holds. The paths
            // follow, each null-terminated, in the order ResolveReference recorded them.
            tagHeader.TagReferenceDataOffset = (int)writer.BaseStream.Position;

            for (int i = 0; i < tagReferences.Count; i++)
                writer.WriteNullTerminatedString(tagReferences[i]);

            // The header goes over the reserved zeros at offset 0 last, once the table offset and
            // count are known.
            writer.BaseStream.Position = 0;
            serializer.SerializeBlock(this, writer, SerializationFlags.FileType_TagFile, tagHeader);
        }

        public byte[] LocateRawData(int offset, int size)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Translates references while the tag is written. A string_id becomes its string from the
        /// map's string cache. A non-null datum becomes the index its path gets in tagReferences,
        /// and a null datum becomes uint.MaxValue. The same tag referenced twice gets two entries
        /// and two indices. Any other reference type throws.
        /// </summary>
        public object ResolveReference(SerializationFlags flags, ReferenceType type, object value)
        {
            if (type == ReferenceType.StringId)
            {
                return CacheMap.StringIdCache[(string_id)value];
            }
            else if (type == ReferenceType.DatumIndex)
            {
                // Nothing to do for a NULL tag ref
                if ((datum_index)value != datum_index.Null)
                {
                    // NOTE: I would love to build a dictionary mapping values to indexes, but this function 
                    // is called by Deserialize() which isn't passed any tag references to map to
                    int index = tagReferences.Count;

                    // Both lists grow together, so entry n in each one refers to the same tag.
                    tagReferences.Add(CacheMap.TagCache[(datum_index)value].GetFullTagPath());
                    datumsReferenced.Add((datum_index)value);

                    // The returned index is the list count before the Add, so the first non-null
                    // reference in a file becomes 0 and the next one 1.
                    return new datum_index((uint)index);
                }
                else
                {
                    // All bits set marks a null reference in the written tag, which no table index
                    // reaches.
                    return new datum_index(uint.MaxValue);
                }
            }
            else
            {
                throw new InvalidOperationException("Reference type not supported");
            }
        }

        public bool ValidateReference(ReferenceType type, object value)
        {
            // Validation isn't supported by this context.
            throw new NotSupportedException();
        }
    }
}
