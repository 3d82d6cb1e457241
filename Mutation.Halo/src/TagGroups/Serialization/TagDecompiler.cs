using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Mutation.Halo.Debugging;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Serialization
{
    public class TagDecompiler : ISerializationContext
    {
        /// <summary>
        /// Declared dynamic, so members such as TagCache, StringIdCache and Scenario are resolved
        /// at run time and are not checked at compile time.
        /// </summary>
        public dynamic CacheMap { get; private set; }
        public string TagFolder { get; private set; }
        
        /// <summary>
        /// Holds the paths of the tags referenced by the file being written, in first-seen order.
        /// Its position in this list is the index stored in place of each datum index, and
        /// EndSerialization writes these paths in the same order.
        /// </summary>
        private List<string> tagReferences = new List<string>();
        /// <summary>
        /// Maps each tag path to its index in tagReferences, so a tag referenced twice shares a
        /// single entry.
        /// </summary>
        private Dictionary<string, int> tagReferenceDictionary = new Dictionary<string, int>();

        private TagDataSerializer serializer = new TagDataSerializer(EngineVersion.None);
        
        private TagFileHeader tagHeader;
        private BinaryWriter writer = null;
        private TagInstance tagInstance = null;

        private Tags.sound_cache_file_gestalt_block soundGestalt = null;

        public TagDecompiler(object cacheMap, string tagFolder)
        {
            CacheMap = cacheMap;
            TagFolder = tagFolder;

            soundGestalt = CacheMap.TagCache.GetTagInstance<Tags.sound_cache_file_gestalt_block>("ugh!", "i've got a lovely bunch of coconuts", SerializationFlags.Operation_Decompile);
        }
        
        public void DecompileTag(datum_index datum, SerializationFlags flags = SerializationFlags.None)
        {
            tagReferences.Clear();
            tagReferenceDictionary.Clear();
            
            tagInstance = CacheMap.TagCache.GetTagInstance(datum, flags: flags | SerializationFlags.Operation_Decompile);
            
            PostProcessTag(flags);
            
            using (MemoryStream tagFileStream = new MemoryStream())
            {
                writer = new BinaryWriter(tagFileStream);
                // SerializeTag calls back BeginSerialiation and EndSerialization on this object,
                // and both write through the writer assigned just above.
                serializer.SerializeTag(this, SerializationFlags.FileType_TagFile | SerializationFlags.Operation_Decompile, tagInstance);
                
                string tagFile = GetTagFilePath(tagInstance);
                // Creates any missing parent folders of the tag path, so nested tag paths can be
                // written.
                Directory.CreateDirectory(Path.GetDirectoryName(tagFile));
                File.WriteAllBytes(tagFile, tagFileStream.ToArray());
                
                writer.Close();
            }
        }
        
        /// <summary>
        /// Does the same as the datum overload, but for an instance the caller already holds.
        /// PostProcessTag may replace this.tagInstance (a corrupt sound in safe mode), so the code
        /// below reads the field, not the parameter.
        /// </summary>
        public void DecompileTag(TagInstance tagInstance, SerializationFlags flags = SerializationFlags.None)
        {
            tagReferences.Clear();
            tagReferenceDictionary.Clear();
            
            this.tagInstance = tagInstance;
            
            PostProcessTag(flags);
            
            using (MemoryStream tagFileStream = new MemoryStream())
            {
                writer = new BinaryWriter(tagFileStream);
                serializer.SerializeTag(this, SerializationFlags.FileType_TagFile | SerializationFlags.Operation_Decompile, this.tagInstance);
                
                string tagFile = GetTagFilePath(this.tagInstance);
                Directory.CreateDirectory(Path.GetDirectoryName(tagFile));
                File.WriteAllBytes(tagFile, tagFileStream.ToArray());
                
                writer.Close();
            }
        }

        /// <summary>
        /// Builds the output path as TagFolder plus the instance's full tag path, and throws if the
        /// resolved path leaves the folder. For example, with TagFolder "C:\tags" and a tag path of
        /// "..\x", the full path is "C:\x", which does not start with "C:\tags\", so the method
        /// throws.
        /// </summary>
        private string GetTagFilePath(TagInstance instance)
        {
            string tagFile = TagFolder + "\\" + instance.GetFullTagPath();
            string baseFolder = Path.GetFullPath(TagFolder + "\\");
            if (!Path.GetFullPath(tagFile).StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("Tag path resolves outside of the tag folder");
            return tagFile;
        }

        /// <summary>
        /// Adjusts tagInstance in place by its four-character group tag before serialization.
        /// Groups without a case here are written unchanged.
        /// </summary>
        private void PostProcessTag(SerializationFlags flags)
        {
            switch ((string)tagInstance.TagGroupTag)
            {
                case "jmad":
                    ((Tags.model_animation_graph_block)tagInstance).PostprocessForDecompilation();
                    break;
                
                case "matg":
                    Tags.globals_block chicagoGlobals = (Tags.globals_block)tagInstance;
                    
                    // Chicago scenarios index globals sound gestalt (vs. datum index) so convert here for compatibility
                    chicagoGlobals.sound_globals[0].sound_cache_gestalt = (datum_index)uint.MaxValue;
                    break;
                
                case "mode":
                    // Render model geometry is checked and rebuilt only when safe mode is
                    // requested.
                    if (flags.HasFlag(SerializationFlags.Option_SafeMode))
                    {
                        ValidateRenderModel((Tags.render_model_block)tagInstance);
                    }
                    break;
                
                // In safe mode, checks each cluster's sky index against the current scenario's sky
                // list. A value of byte.MaxValue is left as is, because it marks no sky.
                case "sbsp":
                    if (flags.HasFlag(SerializationFlags.Option_SafeMode))
                    {
                        Tags.scenario_structure_bsp_block bsp = (Tags.scenario_structure_bsp_block)tagInstance;
                        for (int i = 0; i < bsp.clusters.Count; i++)
                        {
                            if (bsp.clusters[i].scenario_visible_sky_index != byte.MaxValue &&
                                bsp.clusters[i].scenario_visible_sky_index >= CacheMap.Scenario.skies.Count)
                            {
                                DebugLog.WriteLine(DebugLogLevel.Error,
                                    string.Format("bsp '{0}' cluster {1} references invalid scenario sky index, resetting to default",
                                        bsp.GetFullTagPath(), i));
                                
                                var cluster = bsp.clusters[i];
                                // Resets a bad index to the first sky when the scenario has any
                                // skies, and otherwise to byte.MaxValue. For example, index 3 with
                                // 2 skies becomes 0, and with 0 skies it becomes 255.
                                cluster.scenario_visible_sky_index = (byte)(CacheMap.Scenario.skies.Count > 0 ? 0 : byte.MaxValue);
                            }
                        }
                    }
                    break;
                
                case "scnr":
                    break;
                
                // Sounds are always postprocessed against the sound gestalt loaded in the
                // constructor. Only in safe mode is a failure caught rather than thrown to the
                // caller.
                case "snd!":
                    Tags.sound_block sound = (Tags.sound_block)tagInstance;
                    if (flags.HasFlag(SerializationFlags.Option_SafeMode))
                    {
                        try
                        {
                            ((Tags.sound_block)tagInstance).PostProcessForDecompilation(soundGestalt);
                        }
                        catch (Exception)
                        {
                            DebugLog.WriteLine(DebugLogLevel.Error, "sound tag '" + sound.GetFullTagPath() + "' or associated data is corrupt and will need to be reimported");
                            // Replaces the sound with an empty sound_block that keeps the original
                            // datum, group, path, external flag, owner and string id version. The
                            // tag file is still written, with no sound data in it.
                            sound = new Tags.sound_block()
                            {
                                TagDatum = tagInstance.TagDatum,
                                TagGroupTag = tagInstance.TagGroupTag,
                                TagFilePath = tagInstance.TagFilePath,
                                IsExternal = tagInstance.IsExternal,
                                TagCacheOwner = tagInstance.TagCacheOwner,
                                StringIdCache = new Mutation.Halo.Cache.StringIdCache(tagInstance.StringIdCache.Version)
                            };
                            
                            tagInstance = sound;
                        }
                    }
                    else
                    {
                        ((Tags.sound_block)tagInstance).PostProcessForDecompilation(soundGestalt);
                    }
                    break;
            }
        }

        public BinaryReader BeginDeserialization(SerializationFlags flags, object context)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reserves TagFileHeader.kSizeOf zero bytes at the start of the stream. EndSerialization
        /// later seeks back to offset 0 and writes the real header over them.
        /// </summary>
        public BinaryWriter BeginSerialiation(SerializationFlags flags, object context)
        {
            writer.Write(new byte[TagFileHeader.kSizeOf]);
            return writer;
        }

        public void EndDeserialization()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Runs after the tag body is written. It pads the stream to a 16-byte boundary and appends
        /// the reference paths, then writes the header at offset 0.
        /// </summary>
        public void EndSerialization()
        {
            // Moves to the end of the stream first, because the serializer may have left the
            // position elsewhere, and appending must not overwrite tag data.
            writer.BaseStream.Position = writer.BaseStream.Length;
            writer.AlignTo(16);
            
            TagFileHeader header = new TagFileHeader();
            {
                header.TagType = tagInstance.TagGroupTag;
                header.Version = TagFileHeader.VersionLatest;
                header.HeaderSize = TagFileHeader.kSizeOf;
                
                header.TagReferenceCount = tagReferences.Count;
                // Records where the reference strings start, after the alignment padding. For
                // example, a body ending at 0x1234 is padded to 0x1240, and that is the offset
                // stored here.
                header.TagReferenceDataOffset = (int)writer.BaseStream.Position;
                {
                    for (int i = 0; i < tagReferences.Count; i++)
                        writer.WriteNullTerminatedString(tagReferences[i]);
                }
            }
                
            // Seeks back to overwrite the zero placeholder written by BeginSerialiation. The
            // header's reference count and offset are final by this point, because the strings are
            // already written.
            writer.BaseStream.Position = 0;
            serializer.SerializeBlock(this, writer, SerializationFlags.FileType_TagFile, header);
        }

        public byte[] LocateRawData(int offset, int size)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Turns cache references into file-local values. A string id becomes its string from the
        /// cache map, and a datum index becomes the tag's position in the per-file reference table.
        /// Any other reference type throws.
        /// </summary>
        public object ResolveReference(SerializationFlags flags, ReferenceType type, object value)
        {
            if (type == ReferenceType.StringId)
            {
                return CacheMap.StringIdCache[(string_id)value];                
            }
            else if (type == ReferenceType.DatumIndex)
            {
                // uint.MaxValue marks a null reference. It is returned as uint.MaxValue without
                // adding an entry to the reference table.
                if ((datum_index)value != (datum_index)uint.MaxValue)
                {
                    string tagPath = CacheMap.TagCache[(datum_index)value].GetFullTagPath();
                    // A path seen before reuses its index. For example, references to A, B and
                    // then A again return 0, 1 and 0, and only A and B are written in
                    // EndSerialization.
                    if (!tagReferenceDictionary.ContainsKey(tagPath))
                    {
                        int tagIndex = tagReferences.Count;
                        tagReferences.Add(tagPath);
                        tagReferenceDictionary.Add(tagPath, tagIndex);
                    }

                    return new datum_index((uint)tagReferenceDictionary[tagPath]);
                }
                
                return new datum_index(uint.MaxValue);
            }else{
                throw new InvalidOperationException("Reference type not supported");
            }
        }

        public bool ValidateReference(ReferenceType type, object value)
        {
            throw new NotImplementedException();
        }
        
        /// <summary>
        /// Makes sure compression_info has an entry at index 0, since a rebuild uses it. It then
        /// test-parses every section that has geometry data and rebuilds any section whose parse
        /// throws. Sections with a block_size of 0 are skipped.
        /// </summary>
        private void ValidateRenderModel(Tags.render_model_block renderModel)
        {
            if (renderModel.compression_info.Count == 0)
            {
                renderModel.compression_info.AddNewBlock();
            }    
            
            for (int i = 0; i < renderModel.sections.Count; i++)
            {
                try
                {
                    if (renderModel.sections[i].geometry_block_info.block_size > 0)
                    {
                        Geometry.GeometryParser.ParseRenderModelBlock(
                            renderModel.sections[i].section_info, renderModel.sections[i].geometry_block_info);
                    }
                }
                catch (Exception)
                {
                    RebuildRenderModelGeometryBlock(renderModel.sections[i].section_info,
                        renderModel.sections[i].geometry_block_info, renderModel.compression_info[0]);
                }
            }
        }
        
        /// <summary>
        /// Rebuilds a section's geometry from the raw resource data. It deserializes each listed
        /// resource into a new render_model_section_data_block and recomputes the section's
        /// compression flags, then hands everything to the geometry writer, which writes a new
        /// geometry block.
        /// </summary>
        private void RebuildRenderModelGeometryBlock(Tags.global_geometry_section_info_struct_block sectionInfo,
            Tags.global_geometry_block_info_struct_block geometryBlockInfo, Tags.global_geometry_compression_info_block compressionInfo)
        {
            var renderSectionData = new Tags.render_model_section_data_block();
            
            var rawData = Mutation.Halo.Cache.Map.ResourceMapCache.GetRawData(EngineVersion.Halo2Xbox,
                geometryBlockInfo.block_offset, geometryBlockInfo.block_size, geometryBlockInfo.raw_data.Data);
            
            using (MemoryStream stream = new MemoryStream(rawData))
            {
                TagDataReader reader = new TagDataReader(stream);
                TagDataDeserializer deserializer = new TagDataDeserializer(EngineVersion.Halo2Xbox);

                // The compression flags are cleared here and rebuilt only from the compressed
                // vertex buffer types read below.
                sectionInfo.geometry_compression_flags = 0;
                sectionInfo.section_lighting_flags = 0;
                
                for (int i = 0; i < geometryBlockInfo.resources.Count; i++)
                {
                    // Each resource's data starts after section_data_size plus 8 bytes, and its
                    // resource_data_offset is counted from that point.
                    reader.BaseStream.Position = geometryBlockInfo.section_data_size + 8 + geometryBlockInfo.resources[i].resource_data_offset;
                    
                    if (geometryBlockInfo.resources[i].type == Tags.global_geometry_block_resource_block.e_type.tag_block)
                    {
                        // If the stated size runs past the end of the data, the size is clamped.
                        // The last resource gets the bytes left in the stream, and any other
                        // resource gets the gap up to the next resource's offset.
                        if (reader.BaseStream.Position + geometryBlockInfo.resources[i].resource_data_size > reader.BaseStream.Length)
                        {
                            if (i == geometryBlockInfo.resources.Count - 1)
                                geometryBlockInfo.resources[i].resource_data_size = (int)(reader.BaseStream.Length - reader.BaseStream.Position);
                            else
                                geometryBlockInfo.resources[i].resource_data_size = geometryBlockInfo.resources[i + 1].resource_data_offset - geometryBlockInfo.resources[i].resource_data_offset;
                        }
                        
                        // For a tag_block resource, secondary_locator is used as the size of one
                        // element. For example, 96 bytes with a secondary locator of 24 gives 4
                        // blocks to deserialize.
                        int blockCount = geometryBlockInfo.resources[i].resource_data_size / geometryBlockInfo.resources[i].secondary_locator;
                        
                        switch ((Geometry.PrimaryLocatorBlockType)geometryBlockInfo.resources[i].primary_locator)
                        {
                            case Geometry.PrimaryLocatorBlockType.Parts:
                            {
                                renderSectionData.section.parts.AddRange(
                                    FieldTypes.MeshUtilities.DeserializeBlock<Tags.global_geometry_part_block_new>(reader, deserializer, blockCount));
                                break;
                            }
                            case Geometry.PrimaryLocatorBlockType.Subparts:
                            {
                                renderSectionData.section.subparts.AddRange(
                                    FieldTypes.MeshUtilities.DeserializeBlock<Tags.global_subparts_block>(reader, deserializer, blockCount));
                                break;
                            }
                            case Geometry.PrimaryLocatorBlockType.VisibilityBounds:
                            {
                                renderSectionData.section.visibility_bounds.AddRange(
                                    FieldTypes.MeshUtilities.DeserializeBlock<Tags.global_visibility_bounds_block>(reader, deserializer, blockCount));
                                
                                break;
                            }
                            case Geometry.PrimaryLocatorBlockType.StripIndices:
                            {
                                renderSectionData.section.strip_indices.AddRange(
                                    FieldTypes.MeshUtilities.DeserializeBlock<Tags.global_geometry_section_strip_index_block>(reader, deserializer, blockCount));
                                
                                break;
                            }
                            case Geometry.PrimaryLocatorBlockType.MoppReorderTable:
                            {
                                renderSectionData.section.mopp_reorder_table.AddRange(
                                    FieldTypes.MeshUtilities.DeserializeBlock<Tags.global_geometry_section_strip_index_block>(reader, deserializer, blockCount));
                                break;
                            }
                            case Geometry.PrimaryLocatorBlockType.VertexBuffers:
                            {
                                renderSectionData.section.vertex_buffers.AddRange(
                                    FieldTypes.MeshUtilities.DeserializeBlock<Tags.global_geometry_section_vertex_buffer_block>(reader, deserializer, blockCount));
                                break;
                            }
                            case Geometry.PrimaryLocatorBlockType.RawPoints:
                            {
                                renderSectionData.point_data.raw_points.AddRange(FieldTypes.MeshUtilities.DeserializeBlock<Tags.global_geometry_raw_point_block>(reader, deserializer, blockCount));
                                break;
                            }
                            case Geometry.PrimaryLocatorBlockType.RigidPointGroups:
                            {
                                renderSectionData.point_data.rigid_point_groups.AddRange(FieldTypes.MeshUtilities.DeserializeBlock<Tags.global_geometry_rigid_point_group_block>(reader, deserializer, blockCount));
                                break;
                            }
                            case Geometry.PrimaryLocatorBlockType.VertexPointIndices:
                            {
                                renderSectionData.point_data.vertex_point_indices.AddRange(FieldTypes.MeshUtilities.DeserializeBlock<Tags.global_geometry_point_data_index_block>(reader, deserializer, blockCount));
                                break;
                            }
                            case Geometry.PrimaryLocatorBlockType.NodeMap:
                            {
                                renderSectionData.node_map.AddRange(FieldTypes.MeshUtilities.DeserializeBlock<Tags.render_model_node_map_block>(reader, deserializer, blockCount));
                                break;
                            }
                            // A block type without a case here stops the rebuild with an
                            // exception. Nothing in ValidateRenderModel catches it, so it goes
                            // back to the caller.
                            default: 
                            {
                                DebugLog.WriteLine(DebugLogLevel.Debug, string.Format("RebuildRenderModelGeometryBlock: tag_block resource with offset {0} unsupported", geometryBlockInfo.resources[i].primary_locator));
                                throw new InvalidOperationException("Unsupported geometry block section type");
                            }
                        }
                    }else if (geometryBlockInfo.resources[i].type == Tags.global_geometry_block_resource_block.e_type.tag_data)
                    {
                        switch ((Geometry.PrimaryLocatorBlockType)geometryBlockInfo.resources[i].primary_locator)
                        {
                            case Geometry.PrimaryLocatorBlockType.VisibilityMoppCode:
                                // Reads the MOPP code as raw bytes of the resource's full stated
                                // size, starting at the resource's offset.
                                renderSectionData.section.visibility_mopp_code = new FieldTypes.TagData(reader.ReadBytes(geometryBlockInfo.resources[i].resource_data_size));
                                break;
                            default: 
                            {
                                DebugLog.WriteLine(DebugLogLevel.Debug, string.Format("RebuildRenderModelGeometryBlock: tag_data resource with offset {0} unsupported", geometryBlockInfo.resources[i].primary_locator));
                                throw new InvalidOperationException("Unsupported geometry block section type");
                            }
                        }
                    }else if (geometryBlockInfo.resources[i].type == Tags.global_geometry_block_resource_block.e_type.vertex_buffer)
                    {
                        // For a vertex_buffer resource, secondary_locator is an index into the
                        // vertex_buffers already read. The VertexBuffers tag_block resource must
                        // come earlier in the list for the index to be valid.
                        if (geometryBlockInfo.resources[i].primary_locator == (short)Geometry.PrimaryLocatorBlockType.VertexBuffers)
                        {
                            Debug.Assert(renderSectionData.section.vertex_buffers.Count > 0 &&
                                geometryBlockInfo.resources[i].secondary_locator < renderSectionData.section.vertex_buffers.Count,
                                "secondary locator for vertex buffer is out of bounds");
                            
                            FieldTypes.VertexBuffer vb = renderSectionData.section.vertex_buffers[geometryBlockInfo.resources[i].secondary_locator].vertex_buffer;
                            
                            Debug.Assert(vb.Stride == Geometry.VertexDeclaration.BuiltInVertexDeclarations[(int)vb.Type].Stride);
                            
                            // A buffer needs total_vertex_count times stride bytes. For example,
                            // 100 vertices with a 12-byte stride need 1200 bytes.
                            if (sectionInfo.total_vertex_count * vb.Stride > (int)(reader.BaseStream.Length - reader.BaseStream.Position))
                            {
                                int resourceSize = 0;
                                
                                // this is last resource
                                if (i == geometryBlockInfo.resources.Count - 1)
                                    resourceSize = (int)(reader.BaseStream.Length - reader.BaseStream.Position);
                                else
                                    resourceSize = geometryBlockInfo.resources[i + 1].resource_data_offset - geometryBlockInfo.resources[i].resource_data_offset;
                                
                                // When too few bytes remain, the full-size array is still
                                // allocated but only resourceSize bytes are read into it, so any
                                // vertices not read stay zero.
                                vb.VertexData = new byte[sectionInfo.total_vertex_count * vb.Stride];
                                reader.Read(vb.VertexData, 0, resourceSize);
                            }
                            else
                            {
                                vb.VertexData = reader.ReadBytes(sectionInfo.total_vertex_count * vb.Stride);
                            }

                            // Each compressed vertex type sets its matching compression flag on
                            // the section. Uncompressed types add no flag.
                            switch ((FieldTypes.XboxVertexBufferType)vb.Type)
                            {
                                case FieldTypes.XboxVertexBufferType.Position_Compressed:
                                    sectionInfo.geometry_compression_flags |= Tags.global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_position;
                                    break;
                                case FieldTypes.XboxVertexBufferType.Texcoord_Compressed:
                                    sectionInfo.geometry_compression_flags |= Tags.global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_texcoord;
                                    break;
                                case FieldTypes.XboxVertexBufferType.SecondaryTexcoord_Compressed:
                                    sectionInfo.geometry_compression_flags |= Tags.global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_secondary_texcoord;
                                    break;
                            }
                        }
                    }
                }
            }
            
            // since geometry block is saved out as part of the tag file (unlike MCC) we can just reserialize it after parsing, creating a new block.
            Code.Geometry.GeometryWriter.WriteGeometryBlockForRenderModel(sectionInfo, geometryBlockInfo, renderSectionData, compressionInfo);
        }
    }
}
