/*
 * Turns the raw geometry resource blocks that ResourceMapCache hands back for the Halo2Xbox engine
 * version into tag block structures with expanded vertex data. Each Parse method fetches the
 * block's bytes and checks the leading header magic. It then walks the block info's resource list
 * in order, seeking to each resource and checking its section magic. Each resource is handled by
 * its type and primary locator: an array of tag block elements is appended to the matching list, a
 * run of tag data is copied, or a vertex resource is expanded into a VertexBuffer through
 * ReadVertexBufferElement. Vertex resources use buffer descriptions read earlier in the same pass
 * or from the block header, so resource order matters. ParseBspGeometryBlockForVertices reads
 * positions back out of expanded buffers, and the two Unpack methods turn strip and quad index
 * lists into plain triangle lists.
 */
using Mutation.Halo.Cache;
using Mutation.Halo.Cache.Map;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.Tags;
using SharpDX;
using SharpDX.Direct3D11;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;


using GameToolsDotNet.Bitmaps;
using Attributes = Mutation.Halo.TagGroups.Attributes;
using System.Diagnostics;
using System.Drawing;
using Mutation.Halo.Debugging;


namespace Mutation.Halo.Geometry
{
    /// <summary>
    /// Holds no state: every method works only on its arguments and on the bytes ResourceMapCache
    /// returns, and each call builds new result objects.
    /// </summary>
    public static class GeometryParser
    {
        /// <summary>
        /// Builds a fresh global_geometry_section_struct_block from one BSP geometry block. Its
        /// parts, subparts, strip indices, mopp reorder table and vertex buffers come from
        /// tag_block resources, its visibility mopp code from a tag_data resource, and the vertex
        /// data of its buffers from vertex_buffer resources.
        /// </summary>
        public static global_geometry_section_struct_block ParseBSPGeometryBlock(global_geometry_block_info_struct_block geometryBlockInfo)
        {
            // The raw block is fetched on every call using the block offset, size and raw_data of
            // the block info; nothing is cached here, so parsing the same block twice reads it
            // twice.
            byte[] rawData = ResourceMapCache.GetRawData(Attributes.EngineVersion.Halo2Xbox, geometryBlockInfo.block_offset, geometryBlockInfo.block_size, geometryBlockInfo.raw_data.Data);

            // The stream, and with it the reader built on it, is disposed when the method returns
            // or throws, so no part of the result may keep a reference to them.
            using (MemoryStream stream = new MemoryStream(rawData))
            {
                TagDataReader reader = new TagDataReader(stream);
                // The deserializer is tied to the Halo2Xbox engine version, so every element below
                // is read with that version's field layout.
                TagDataDeserializer deserializer = new TagDataDeserializer(Attributes.EngineVersion.Halo2Xbox);

                // The first four bytes must be the block header magic; anything else is logged and
                // raised as InvalidDataException before any result object exists, so a wrong
                // offset or size never yields a partly filled block.
                if (reader.ReadInt32() != 0x626C6B68) // 'blkh'
                {
                    DebugLog.WriteLine(DebugLogLevel.Debug, "ParseBSPGeometryBlock: invalid raw data block!");
                    throw new InvalidDataException();
                }

                // Leaves the stream at byte 8, the end of the block header; every resource below
                // is then found by an absolute seek.
                reader.BaseStream.Position += 4; // skip the block header flag

                global_geometry_section_struct_block renderData = new global_geometry_section_struct_block();
                // Resources are handled in list order. A vertex_buffer resource indexes into
                // vertex_buffers, so the tag_block resource holding the buffer descriptions must
                // come before it in the list.
                for (int i = 0; i < geometryBlockInfo.resources.Count; i++)
                {
                    // Worked example: with section_data_size 64 and resource_data_offset 16 the
                    // seek lands on 64 + 8 + 16 - 4 = 84; the magic occupies bytes 84 to 87 and
                    // the resource's data starts at 88.
                    reader.BaseStream.Position = geometryBlockInfo.section_data_size + 8 + geometryBlockInfo.resources[i].resource_data_offset - 4; // the - 4 is because these offset seem to be relative to the data section and don't take the first 8 bytes into account
                    // Reading the 4-byte section magic leaves the stream exactly at the resource's
                    // first data byte, which the DeserializeBlock and ReadBytes calls below depend
                    // on; a mismatch aborts the whole parse.
                    if (reader.ReadInt32() != 0x72737263) // 'rsrc'
                    {
                        DebugLog.WriteLine(DebugLogLevel.Debug, $"ParseBSPGeometryBlock: resource {i} has invalid section header!");
                        throw new InvalidDataException("Invalid geometry block section header");
                    }

                    // A tag_block resource is a packed array of fixed-size elements whose element
                    // size is given by secondary_locator.
                    if (geometryBlockInfo.resources[i].type == global_geometry_block_resource_block.e_type.tag_block)
                    {
                        // Integer division: 240 bytes with a 24-byte element gives 10 elements,
                        // and any remainder bytes are ignored. A secondary_locator of 0 makes this
                        // throw DivideByZeroException.
                        int elementCount = geometryBlockInfo.resources[i].resource_data_size / geometryBlockInfo.resources[i].secondary_locator;
                        // The primary locator, cast to the enum, picks the target list. Lists are
                        // appended to with AddRange, so two resources with the same locator
                        // concatenate their elements in resource order.
                        switch ((PrimaryLocatorBlockType)geometryBlockInfo.resources[i].primary_locator)
                        {
                            case PrimaryLocatorBlockType.Parts:
                                {
                                    // Reads elementCount elements forward from the current stream
                                    // position, which is the data start reached after the magic
                                    // check.
                                    renderData.parts.AddRange(MeshUtilities.DeserializeBlock<global_geometry_part_block_new>(reader, deserializer, elementCount));
                                }
                                break;
                            case PrimaryLocatorBlockType.Subparts:
                                {
                                    renderData.subparts.AddRange(MeshUtilities.DeserializeBlock<global_subparts_block>(reader, deserializer, elementCount));
                                }
                                break;
                            case PrimaryLocatorBlockType.StripIndices:
                                {
                                    renderData.strip_indices.AddRange(MeshUtilities.DeserializeBlock<global_geometry_section_strip_index_block>(reader, deserializer, elementCount));
                                }
                                break;
                            case PrimaryLocatorBlockType.MoppReorderTable:
                                {
                                    // The mopp reorder table is read with the strip index element
                                    // type, so it holds the same kind of entries as strip_indices.
                                    renderData.mopp_reorder_table.AddRange(MeshUtilities.DeserializeBlock<global_geometry_section_strip_index_block>(reader, deserializer, elementCount));
                                }
                                break;
                            // These elements carry the buffer descriptions (type and stride) whose
                            // vertex data arrives later through a vertex_buffer resource that
                            // names them by index.
                            case PrimaryLocatorBlockType.VertexBuffers:
                                {
                                    renderData.vertex_buffers.AddRange(MeshUtilities.DeserializeBlock<global_geometry_section_vertex_buffer_block>(reader, deserializer, elementCount));
                                }
                                break;
                            // Any tag_block locator not listed above is logged and then aborts the
                            // parse; elements already added are discarded with the unfinished
                            // result.
                            default:
                                DebugLog.WriteLine(DebugLogLevel.Debug, $"ParseBSPGeometryBlock: tag_block resource with offset {geometryBlockInfo.resources[i].primary_locator} unsupported");
                                throw new InvalidOperationException("Unsupported geometry block section type");
                        }
                    }
                    else if (geometryBlockInfo.resources[i].type == global_geometry_block_resource_block.e_type.tag_data)
                    {
                        // A tag_data resource is one run of bytes; only the visibility mopp code
                        // locator is accepted here, and any other logs and throws.
                        switch ((PrimaryLocatorBlockType)geometryBlockInfo.resources[i].primary_locator)
                        {
                            case PrimaryLocatorBlockType.VisibilityMoppCode:
                                {
                                    // Copies exactly resource_data_size bytes starting at the
                                    // resource's data, wrapped as TagData and replacing any
                                    // earlier value.
                                    renderData.visibility_mopp_code = new TagData(reader.ReadBytes(geometryBlockInfo.resources[i].resource_data_size));
                                }
                                break;
                            default:
                                DebugLog.WriteLine(DebugLogLevel.Debug, $"ParseBSPGeometryBlock: tag_data resource with offset {geometryBlockInfo.resources[i].primary_locator} unsupported");
                                throw new InvalidOperationException("Unsupported geometry block section type");
                        }
                    }
                    else if (geometryBlockInfo.resources[i].type == global_geometry_block_resource_block.e_type.vertex_buffer)
                    {
                        // Vertex resources are matched on the raw primary locator number rather
                        // than the enum. A vertex_buffer resource with any other number, and a
                        // resource of any other type, is passed over without being read.
                        switch (geometryBlockInfo.resources[i].primary_locator)
                        {
                            case 56:
                                {
                                    // Debug.Assert only runs in debug builds. In a release build
                                    // an out-of-range secondary locator throws from the list
                                    // indexer instead.
                                    System.Diagnostics.Debug.Assert(renderData.vertex_buffers.Count > 0 && geometryBlockInfo.resources[i].secondary_locator < renderData.vertex_buffers.Count, "secondary locator for vertex buffer is out of bounds");
                                    // The VertexBuffer object belongs to an element of
                                    // renderData's vertex_buffers, so the VertexData that
                                    // ReadVertexBufferElement assigns lands in the returned
                                    // result.
                                    VertexBuffer vertexBuffer = renderData.vertex_buffers[geometryBlockInfo.resources[i].secondary_locator].vertex_buffer;

                                    // Example: 3200 bytes of data with a stride of 32 gives 100
                                    // vertices. The stride comes from the buffer description
                                    // deserialized earlier, not from the built-in declaration.
                                    int vertexCount = geometryBlockInfo.resources[i].resource_data_size / vertexBuffer.Stride;
                                    ReadVertexBufferElement(reader, vertexBuffer, vertexCount);
                                }
                                break;
                        }
                    }
                }

                // Lists for which no resource was present are left empty rather than null.
                return renderData;
            }
        }

        /// <summary>
        /// This function adds vertices to the given list, should find a better way to return them, as arrays doesn't work too well since C# doesn't let you resize an array easily
        /// </summary>
        public static void ParseBspGeometryBlockForVertices(global_geometry_section_struct_block renderData, global_geometry_compression_info_block compressionInfo, List<Vector3> vertices)
        {
            // The vertex buffers are scanned in order, and only the first one whose declaration
            // has a position element is read; the method returns after that buffer.
            for (int i = 0; i < renderData.vertex_buffers.Count; i++)
            {
                // The buffer's Type is cast to an int and used as an index into
                // BuiltInVertexDeclarations, which gives the element list and the fixed sizes used
                // below.
                VertexDeclaration vertexDeclaration = VertexDeclaration.BuiltInVertexDeclarations[(int)renderData.vertex_buffers[i].vertex_buffer.Type];
                bool shouldProcess = false;
                // Looks for a position input register in the declaration. Buffers without one are
                // skipped and add nothing to vertices.
                for (int j = 0; j < vertexDeclaration.Elements.Length; j++)
                {
                    if (vertexDeclaration.Elements[j].InputRegister == VertexInputRegisterAlias.va_position)
                    {
                        shouldProcess = true;
                        break;
                    }
                }

                if (shouldProcess)
                {
                    // VertexData is expected in the expanded layout that ReadVertexBufferElement
                    // writes, because the counts and skips below use FixedStride and FixedSize
                    // rather than the stored sizes.
                    using (MemoryStream stream = new MemoryStream(renderData.vertex_buffers[i].vertex_buffer.VertexData))
                    {
                        TagDataReader reader = new TagDataReader(stream);

                        // Example: 4800 bytes with a FixedStride of 48 gives 100 vertices; a
                        // partial trailing vertex is ignored.
                        int vertexCount = renderData.vertex_buffers[i].vertex_buffer.VertexData.Length / vertexDeclaration.FixedStride;
                        for (int j = 0; j < vertexCount; j++)
                        {
                            for (int k = 0; k < vertexDeclaration.Elements.Length; k++)
                            {
                                VertexElement element = vertexDeclaration.Elements[k];
                                // Skip elements were dropped by ReadVertexBufferElement and have
                                // no bytes in the expanded data, so nothing is consumed for them
                                // here.
                                if (element.InputRegister == VertexInputRegisterAlias.va_skip)
                                {
                                    // skip
                                }
                                else if (element.FakeElement || element.InputRegister != 0)
                                {
                                    // Fake elements, and every element whose input register is
                                    // non-zero, are stepped over by their full expanded size.
                                    reader.BaseStream.Position += element.FixedSize;
                                }
                                else
                                {
                                    // The element with input register 0 is read as the position,
                                    // and only the FLOAT3 format is accepted for it.
                                    switch (element.Format)
                                    {
                                        case VertexElementFormat.D3DVSDT_FLOAT3:
                                            {
                                                // With compression info, each component is passed
                                                // through DecompressVertexComponent with that axis's
                                                // lower and upper position bounds. Without it, the
                                                // stored floats are used as they are.
                                                if (compressionInfo != null)
                                                {
                                                    vertices.Add(new Vector3(
                                                        MeshUtilities.DecompressVertexComponent(reader.ReadSingle(), compressionInfo.position_bounds_x.lower, compressionInfo.position_bounds_x.upper),
                                                        MeshUtilities.DecompressVertexComponent(reader.ReadSingle(), compressionInfo.position_bounds_y.lower, compressionInfo.position_bounds_y.upper),
                                                        MeshUtilities.DecompressVertexComponent(reader.ReadSingle(), compressionInfo.position_bounds_z.lower, compressionInfo.position_bounds_z.upper)));
                                                }
                                                else
                                                {
                                                    vertices.Add(new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle()));
                                                }

                                                // Steps past the rest of the expanded element after
                                                // the three floats. For example, if Size is 12 and
                                                // FixedSize is 16, this skips the 4-byte w component
                                                // and lands on the next element.
                                                reader.BaseStream.Position += element.FixedSize - element.Size;
                                            }
                                            break;
                                        default:
                                            // Any other position format throws a plain Exception.
                                            // Vertices already appended from this buffer stay in
                                            // the caller's list.
                                            throw new Exception();
                                    }
                                }
                            }
                        }
                    }

                    // Only the first buffer with a position element contributes. If none has one,
                    // the caller's list is left unchanged, and it is never cleared, so repeated
                    // calls keep appending.
                    return;
                }
            }
        }

        /// <summary>
        /// Builds a decorator_cache_block_data_block. Its decal and sprite vertex buffer
        /// descriptions come from fixed header positions, its placements and vertex and index lists
        /// from tag_block resources, and the two buffers' vertex data from vertex_buffer resources.
        /// </summary>
        public static decorator_cache_block_data_block ParseBSPDecoratorBlock(global_geometry_block_info_struct_block geometryBlockInfo)
        {
            // Same fetch as the other parsers: the raw bytes are requested from ResourceMapCache
            // for the Halo2Xbox engine version on every call.
            byte[] rawData = ResourceMapCache.GetRawData(Attributes.EngineVersion.Halo2Xbox, geometryBlockInfo.block_offset, geometryBlockInfo.block_size, geometryBlockInfo.raw_data.Data);
            using (MemoryStream stream = new MemoryStream(rawData))
            {
                TagDataReader reader = new TagDataReader(stream);
                TagDataDeserializer deserializer = new TagDataDeserializer(Attributes.EngineVersion.Halo2Xbox);

                // The block header magic check here works as in ParseBSPGeometryBlock: a mismatch
                // is logged and thrown before any decorator data is built.
                if (reader.ReadInt32() != 0x626C6B68) // 'blkh'
                {
                    DebugLog.WriteLine(DebugLogLevel.Debug, $"ParseBSPDecoratorBlock: invalid raw data block!");
                    throw new InvalidDataException();
                }

                reader.BaseStream.Position += 4; // skip the block header flag

                decorator_cache_block_data_block decoratorData = new decorator_cache_block_data_block();

                // The decal buffer description is read at absolute byte 32, and the sprite
                // description 64 bytes further on. These positions are set directly, independent
                // of where the header skip left the stream.
                reader.BaseStream.Position = 32;
                // Deserialized with the geometry data block file type flag, which the other header
                // reads in this class also pass; the resulting Stride is used for the vertex
                // counts below.
                decoratorData.decal_vertex_buffer = deserializer.DeserializeValue<VertexBuffer>(reader, SerializationFlags.FileType_GeometryDataBlock);
                reader.BaseStream.Position = 32 + 64;
                decoratorData.sprite_vertex_buffer = deserializer.DeserializeValue<VertexBuffer>(reader, SerializationFlags.FileType_GeometryDataBlock);

                for (int i = 0; i < geometryBlockInfo.resources.Count; i++)
                {
                    // This uses the same resource seek and magic check as ParseBSPGeometryBlock,
                    // so after a good check the stream sits at the resource's first data byte.
                    reader.BaseStream.Position = geometryBlockInfo.section_data_size + 8 + geometryBlockInfo.resources[i].resource_data_offset - 4; // the - 4 is because these offset seem to be relative to the data section and don't take the first 8 bytes into account
                    if (reader.ReadInt32() != 0x72737263) // 'rsrc'
                    {
                        DebugLog.WriteLine(DebugLogLevel.Debug, $"ParseBSPDecoratorBlock: resource {i} has invalid section header!");
                        throw new InvalidDataException("Invalid geometry block section header");
                    }

                    if (geometryBlockInfo.resources[i].type == global_geometry_block_resource_block.e_type.tag_block)
                    {
                        // The element count is worked out as in the BSP parser, data size divided
                        // by the element size in secondary_locator, with the same truncation and
                        // the same divide-by-zero on a zero size.
                        int elementCount = geometryBlockInfo.resources[i].resource_data_size / geometryBlockInfo.resources[i].secondary_locator;
                        // Decal and sprite indices are both read as indices_block elements and
                        // only differ in the list they are appended to.
                        switch ((DecoratorCachePrimaryLocatorBlockType)geometryBlockInfo.resources[i].primary_locator)
                        {
                            case DecoratorCachePrimaryLocatorBlockType.Placements:
                                decoratorData.placements.AddRange(MeshUtilities.DeserializeBlock<decorator_placement_block>(reader, deserializer, elementCount));
                                break;
                            case DecoratorCachePrimaryLocatorBlockType.DecalVertices:
                                decoratorData.decal_vertices.AddRange(MeshUtilities.DeserializeBlock<decal_vertices_block>(reader, deserializer, elementCount));
                                break;
                            case DecoratorCachePrimaryLocatorBlockType.DecalIndices:
                                decoratorData.decal_indices.AddRange(MeshUtilities.DeserializeBlock<indices_block>(reader, deserializer, elementCount));
                                break;
                            case DecoratorCachePrimaryLocatorBlockType.SpriteVertices:
                                decoratorData.sprite_vertices.AddRange(MeshUtilities.DeserializeBlock<sprite_vertices_block>(reader, deserializer, elementCount));
                                break;
                            case DecoratorCachePrimaryLocatorBlockType.SpriteIndices:
                                decoratorData.sprite_indices.AddRange(MeshUtilities.DeserializeBlock<indices_block>(reader, deserializer, elementCount));
                                break;
                            // Any other tag_block locator is logged and aborts the whole decorator
                            // parse.
                            default:
                                DebugLog.WriteLine(DebugLogLevel.Debug, $"ParseBSPDecoratorBlock: tag_block resource with offset {geometryBlockInfo.resources[i].primary_locator} unsupported");
                                throw new InvalidOperationException("Unsupported geometry block section type");
                        }
                    }
                    else if (geometryBlockInfo.resources[i].type == global_geometry_block_resource_block.e_type.vertex_buffer)
                    {
                        // Locator 24 fills the decal buffer and 88 fills the sprite buffer; a
                        // vertex resource with any other number is passed over.
                        switch (geometryBlockInfo.resources[i].primary_locator)
                        {
                            case 24:
                                {
                                    // The decal vertex count comes from the data size and the
                                    // stride of the header-read decal buffer; for example, 640
                                    // bytes at stride 32 gives 20.
                                    int vertexCount = geometryBlockInfo.resources[i].resource_data_size / decoratorData.decal_vertex_buffer.Stride;
                                    ReadVertexBufferElement(reader, decoratorData.decal_vertex_buffer, vertexCount);
                                }
                                break;
                            case 88:
                                {
                                    // The sprite vertex count is worked out the same way, using
                                    // the header-read sprite buffer's stride.
                                    int vertexCount = geometryBlockInfo.resources[i].resource_data_size / decoratorData.sprite_vertex_buffer.Stride;
                                    ReadVertexBufferElement(reader, decoratorData.sprite_vertex_buffer, vertexCount);
                                }
                                break;
                        }
                    }
                }

                return decoratorData;
            }
        }

        /// <summary>
        /// Builds a lightmap_vertex_buffer_bucket_cache_data_block whose only content is its
        /// vertex_buffers list: the descriptions come from tag_block resources and their data from
        /// vertex_buffer resources.
        /// </summary>
        public static lightmap_vertex_buffer_bucket_cache_data_block ParseLightmapGeometryBucket(global_geometry_block_info_struct_block geometryBlockInfo)
        {
            byte[] rawData = ResourceMapCache.GetRawData(Attributes.EngineVersion.Halo2Xbox, geometryBlockInfo.block_offset, geometryBlockInfo.block_size, geometryBlockInfo.raw_data.Data);
            using (MemoryStream stream = new MemoryStream(rawData))
            {
                TagDataReader reader = new TagDataReader(stream);
                TagDataDeserializer deserializer = new TagDataDeserializer(Attributes.EngineVersion.Halo2Xbox);

                if (reader.ReadInt32() != 0x626C6B68) // 'blkh'
                {
                    DebugLog.WriteLine(DebugLogLevel.Debug, "ParseBSPGeometryBlock: invalid raw data block!");
                    throw new InvalidDataException();
                }

                reader.BaseStream.Position += 4; // skip the block header flag

                lightmap_vertex_buffer_bucket_cache_data_block lightmapGeometryData = new lightmap_vertex_buffer_bucket_cache_data_block();
                for (int i = 0; i < geometryBlockInfo.resources.Count; i++)
                {
                    // This uses the same absolute resource seek and section magic check as the
                    // other parsers.
                    reader.BaseStream.Position = geometryBlockInfo.section_data_size + 8 + geometryBlockInfo.resources[i].resource_data_offset - 4; // the - 4 is because these offset seem to be relative to the data section and don't take the first 8 bytes into account
                    if (reader.ReadInt32() != 0x72737263) // 'rsrc'
                    {
                        DebugLog.WriteLine(DebugLogLevel.Debug, $"ParseLightmapGeometryBucket: resource {i} has invalid section header!");
                        throw new InvalidDataException("Invalid geometry block section header");
                    }

                    if (geometryBlockInfo.resources[i].type == global_geometry_block_resource_block.e_type.tag_block)
                    {
                        int elementCount = geometryBlockInfo.resources[i].resource_data_size / geometryBlockInfo.resources[i].secondary_locator;
                        // Only the VertexBuffers locator is accepted for tag_block resources here.
                        // Any other locator throws, and tag_data resources are passed over.
                        switch ((LightmapGeometryBlockPrimaryLocator)geometryBlockInfo.resources[i].primary_locator)
                        {
                            case LightmapGeometryBlockPrimaryLocator.VertexBuffers:
                                {
                                    lightmapGeometryData.vertex_buffers.AddRange(MeshUtilities.DeserializeBlock<global_geometry_section_vertex_buffer_block>(reader, deserializer, elementCount));
                                }
                                break;
                            default:
                                DebugLog.WriteLine(DebugLogLevel.Debug, $"ParseLightmapGeometryBucket: tag_block resource with offset {geometryBlockInfo.resources[i].primary_locator} unsupported");
                                throw new InvalidOperationException("Unsupported geometry block section type");
                        }
                    }
                    else if (geometryBlockInfo.resources[i].type == global_geometry_block_resource_block.e_type.vertex_buffer)
                    {
                        switch (geometryBlockInfo.resources[i].primary_locator)
                        {
                            // Vertex data uses locator 0, and secondary_locator picks which of the
                            // buffer descriptions read earlier it fills, so that description's
                            // resource must come first.
                            case 0:
                                {
                                    // As in the BSP parser, the assert only guards debug builds,
                                    // and a release build throws from the list indexer on a bad
                                    // index.
                                    System.Diagnostics.Debug.Assert(lightmapGeometryData.vertex_buffers.Count > 0 && geometryBlockInfo.resources[i].secondary_locator < lightmapGeometryData.vertex_buffers.Count, "secondary locator for vertex buffer is out of bounds");
                                    VertexBuffer vertexBuffer = lightmapGeometryData.vertex_buffers[geometryBlockInfo.resources[i].secondary_locator].vertex_buffer;

                                    // The vertex count here divides by the built-in declaration's
                                    // Stride for the buffer's Type rather than by the buffer's own
                                    // Stride field.
                                    VertexDeclaration vertexDeclaration = VertexDeclaration.BuiltInVertexDeclarations[(int)vertexBuffer.Type];
                                    int vertexCount = geometryBlockInfo.resources[i].resource_data_size / vertexDeclaration.Stride;
                                    ReadVertexBufferElement(reader, vertexBuffer, vertexCount);
                                }
                                break;
                        }
                    }
                }

                return lightmapGeometryData;
            }
        }

        /// <summary>
        /// Builds a render_model_section_data_block. Resources are routed by locator into its
        /// section, its point_data and its node_map. The sectionInfo argument is used only to
        /// supply the vertex count of the vertex resource.
        /// </summary>
        public static render_model_section_data_block ParseRenderModelBlock(global_geometry_section_info_struct_block sectionInfo, global_geometry_block_info_struct_block geometryBlockInfo)
        {
            byte[] rawData = ResourceMapCache.GetRawData(Attributes.EngineVersion.Halo2Xbox, geometryBlockInfo.block_offset, geometryBlockInfo.block_size, geometryBlockInfo.raw_data.Data);

            // When no raw data comes back, the result is null rather than an exception, so callers
            // of this method must check for null.
            if (rawData == null)
            {
                return null;
            }

            using (MemoryStream stream = new MemoryStream(rawData))
            {
                TagDataReader reader = new TagDataReader(stream);
                TagDataDeserializer deserializer = new TagDataDeserializer(Attributes.EngineVersion.Halo2Xbox);

                if (reader.ReadInt32() != 0x626C6B68) // 'blkh'
                {
                    DebugLog.WriteLine(DebugLogLevel.Debug, "ParseRenderModelBlock: invalid raw data block!");
                    throw new InvalidDataException();
                }

                reader.BaseStream.Position += 4; // skip the block header flag

                // The result's nested section, point_data and node_map lists are appended to
                // directly, so they must exist once the constructor has run.
                render_model_section_data_block renderData = new render_model_section_data_block();
                for (int i = 0; i < geometryBlockInfo.resources.Count; i++)
                {
                    // Each resource is found with the same absolute seek as in the other parsers
                    // and must start with the section magic.
                    reader.BaseStream.Position = geometryBlockInfo.section_data_size + 8 + geometryBlockInfo.resources[i].resource_data_offset - 4; // the - 4 is because these offset seem to be relative to the data section and don't take the first 8 bytes into account
                    if (reader.ReadInt32() != 0x72737263) // 'rsrc'
                    {
                        DebugLog.WriteLine(DebugLogLevel.Debug, $"ParseRenderModelBlock: resource {i} has invalid section header!");
                        throw new InvalidDataException("Invalid geometry block section header");
                    }

                    if (geometryBlockInfo.resources[i].type == global_geometry_block_resource_block.e_type.tag_block)
                    {
                        // The element count is data size divided by the element size in
                        // secondary_locator, truncated; a zero element size throws.
                        int elementCount = geometryBlockInfo.resources[i].resource_data_size / geometryBlockInfo.resources[i].secondary_locator;
                        switch ((PrimaryLocatorBlockType)geometryBlockInfo.resources[i].primary_locator)
                        {
                            case PrimaryLocatorBlockType.Parts:
                                {
                                    renderData.section.parts.AddRange(MeshUtilities.DeserializeBlock<global_geometry_part_block_new>(reader, deserializer, elementCount));
                                }
                                break;
                            case PrimaryLocatorBlockType.Subparts:
                                {
                                    renderData.section.subparts.AddRange(MeshUtilities.DeserializeBlock<global_subparts_block>(reader, deserializer, elementCount));
                                }
                                break;
                            // Visibility bounds are only taken in this parser; in
                            // ParseBSPGeometryBlock the same locator would fall to the default
                            // case and throw.
                            case PrimaryLocatorBlockType.VisibilityBounds:
                                {
                                    renderData.section.visibility_bounds.AddRange(MeshUtilities.DeserializeBlock<global_visibility_bounds_block>(reader, deserializer, elementCount));
                                }
                                break;
                            case PrimaryLocatorBlockType.StripIndices:
                                {
                                    renderData.section.strip_indices.AddRange(MeshUtilities.DeserializeBlock<global_geometry_section_strip_index_block>(reader, deserializer, elementCount));
                                }
                                break;
                            case PrimaryLocatorBlockType.MoppReorderTable:
                                {
                                    renderData.section.mopp_reorder_table.AddRange(MeshUtilities.DeserializeBlock<global_geometry_section_strip_index_block>(reader, deserializer, elementCount));
                                }
                                break;
                            case PrimaryLocatorBlockType.VertexBuffers:
                                {
                                    renderData.section.vertex_buffers.AddRange(MeshUtilities.DeserializeBlock<global_geometry_section_vertex_buffer_block>(reader, deserializer, elementCount));
                                }
                                break;
                            // Raw points, rigid point groups and vertex point indices go to
                            // point_data rather than to section.
                            case PrimaryLocatorBlockType.RawPoints:
                                {
                                    renderData.point_data.raw_points.AddRange(MeshUtilities.DeserializeBlock<global_geometry_raw_point_block>(reader, deserializer, elementCount));
                                }
                                break;
                            case PrimaryLocatorBlockType.RigidPointGroups:
                                {
                                    renderData.point_data.rigid_point_groups.AddRange(MeshUtilities.DeserializeBlock<global_geometry_rigid_point_group_block>(reader, deserializer, elementCount));
                                }
                                break;
                            case PrimaryLocatorBlockType.VertexPointIndices:
                                {
                                    renderData.point_data.vertex_point_indices.AddRange(MeshUtilities.DeserializeBlock<global_geometry_point_data_index_block>(reader, deserializer, elementCount));
                                }
                                break;
                            // The node map list belongs directly to the result, beside section and
                            // point_data.
                            case PrimaryLocatorBlockType.NodeMap:
                                {
                                    renderData.node_map.AddRange(MeshUtilities.DeserializeBlock<render_model_node_map_block>(reader, deserializer, elementCount));
                                }
                                break;
                            // Any other tag_block locator is logged and aborts the parse; lists
                            // filled so far are lost with the unfinished result.
                            default:
                                DebugLog.WriteLine(DebugLogLevel.Debug, $"ParseRenderModelBlock: tag_block resource with offset {geometryBlockInfo.resources[i].primary_locator} unsupported");
                                throw new InvalidOperationException("Unsupported geometry block section type");
                        }
                    }
                    else if (geometryBlockInfo.resources[i].type == global_geometry_block_resource_block.e_type.tag_data)
                    {
                        switch ((PrimaryLocatorBlockType)geometryBlockInfo.resources[i].primary_locator)
                        {
                            // The visibility mopp code is copied byte for byte, resource_data_size
                            // bytes from the resource's data start.
                            case PrimaryLocatorBlockType.VisibilityMoppCode:
                                {
                                    renderData.section.visibility_mopp_code = new TagData(reader.ReadBytes(geometryBlockInfo.resources[i].resource_data_size));
                                }
                                break;
                            default:
                                DebugLog.WriteLine(DebugLogLevel.Debug, $"ParseRenderModelBlock: tag_data resource with offset {geometryBlockInfo.resources[i].primary_locator} unsupported");
                                throw new InvalidOperationException("Unsupported geometry block section type");
                        }
                    }
                    else if (geometryBlockInfo.resources[i].type == global_geometry_block_resource_block.e_type.vertex_buffer)
                    {
                        switch (geometryBlockInfo.resources[i].primary_locator)
                        {
                            // Locator 56 fills the section vertex buffer chosen by
                            // secondary_locator; other vertex resource numbers are passed over.
                            case 56:
                                {
                                    System.Diagnostics.Debug.Assert(renderData.section.vertex_buffers.Count > 0 && geometryBlockInfo.resources[i].secondary_locator < renderData.section.vertex_buffers.Count, "secondary locator for vertex buffer is out of bounds");
                                    VertexBuffer vertexBuffer = renderData.section.vertex_buffers[geometryBlockInfo.resources[i].secondary_locator].vertex_buffer;

                                    // The vertex count here is the section's total_vertex_count
                                    // rather than the resource size, so the resource must hold at
                                    // least that many vertices of the buffer's declared layout.
                                    ReadVertexBufferElement(reader, vertexBuffer, sectionInfo.total_vertex_count);
                                }
                                break;
                        }
                    }
                }

                return renderData;
            }
        }

        /// <summary>
        /// Returns a single VertexBuffer: its description sits right after the block header and its
        /// data comes from the block's one vertex resource.
        /// </summary>
        public static VertexBuffer ParseRenderModelPRTBlock(global_geometry_block_info_struct_block geometryBlockInfo)
        {
            byte[] rawData = ResourceMapCache.GetRawData(Attributes.EngineVersion.Halo2Xbox, geometryBlockInfo.block_offset, geometryBlockInfo.block_size, geometryBlockInfo.raw_data.Data);
            using (MemoryStream stream = new MemoryStream(rawData))
            {
                TagDataReader reader = new TagDataReader(stream);
                TagDataDeserializer deserializer = new TagDataDeserializer(Attributes.EngineVersion.Halo2Xbox);

                if (reader.ReadInt32() != 0x626C6B68) // 'blkh'
                {
                    DebugLog.WriteLine(DebugLogLevel.Debug, "ParseRenderModelPRTBlock: invalid raw data block!");
                    throw new InvalidDataException();
                }

                reader.BaseStream.Position += 4; // skip the block header flag

                // The stream is at byte 8 after the header skip, so the buffer description is read
                // from there, directly after the header.
                VertexBuffer normalVertexBuffer = deserializer.DeserializeValue<VertexBuffer>(reader, SerializationFlags.FileType_GeometryDataBlock);

                // Exactly one resource is expected; the assert only checks this in debug builds,
                // and the loop handles any count.
                System.Diagnostics.Debug.Assert(geometryBlockInfo.resources.Count == 1);
                for (int i = 0; i < geometryBlockInfo.resources.Count; i++)
                {
                    reader.BaseStream.Position = geometryBlockInfo.section_data_size + 8 + geometryBlockInfo.resources[i].resource_data_offset - 4; // the - 4 is because these offset seem to be relative to the data section and don't take the first 8 bytes into account
                    // A resource whose section magic does not match is logged and raised as
                    // InvalidDataException.
                    if (reader.ReadInt32() != 0x72737263) // 'rsrc'
                    {
                        DebugLog.WriteLine(DebugLogLevel.Debug, $"ParseRenderModelPRTBlock: resource {i} has invalid section header!");
                        throw new InvalidDataException("Invalid geometry block section header");
                    }

                    if (geometryBlockInfo.resources[i].type == global_geometry_block_resource_block.e_type.vertex_buffer)
                    {
                        switch (geometryBlockInfo.resources[i].primary_locator)
                        {
                            // Only locator 0 fills the buffer; any other number, or a resource of
                            // another type, leaves VertexData unset.
                            case 0:
                                {
                                    // Example: 1536 bytes at a stride of 12 gives 128 vertices.
                                    int vertexCount = geometryBlockInfo.resources[i].resource_data_size / normalVertexBuffer.Stride;
                                    ReadVertexBufferElement(reader, normalVertexBuffer, vertexCount);
                                }
                                break;
                        }
                    }
                }

                return normalVertexBuffer;
            }
        }

        /// <summary>
        /// Builds a cached_data_block1 from one buffer description at the start of the block and
        /// the vertex resource that fills it.
        /// </summary>
        public static cached_data_block1 ParseDecoratorGeometryBlock(global_geometry_block_info_struct_block geometryBlockInfo)
        {
            byte[] rawData = ResourceMapCache.GetRawData(Attributes.EngineVersion.Halo2Xbox, geometryBlockInfo.block_offset, geometryBlockInfo.block_size, geometryBlockInfo.raw_data.Data);
            using (MemoryStream stream = new MemoryStream(rawData))
            {
                TagDataReader reader = new TagDataReader(stream);
                TagDataDeserializer deserializer = new TagDataDeserializer(Attributes.EngineVersion.Halo2Xbox);

                if (reader.ReadInt32() != 0x626C6B68) // 'blkh'
                {
                    DebugLog.WriteLine(DebugLogLevel.Debug, "ParseDecoratorGeometryBlock: invalid raw data block!");
                    throw new InvalidDataException();
                }

                reader.BaseStream.Position += 4; // skip the block header flag

                cached_data_block1 decoratorData = new cached_data_block1();
                // Read at byte 8, right after the header skip; its Stride sets the vertex count
                // below.
                decoratorData.vertex_buffer = deserializer.DeserializeValue<VertexBuffer>(reader, SerializationFlags.FileType_GeometryDataBlock);

                for (int i = 0; i < geometryBlockInfo.resources.Count; i++)
                {
                    // Each resource is found with the same absolute seek and section magic check
                    // as in the other parsers.
                    reader.BaseStream.Position = geometryBlockInfo.section_data_size + 8 + geometryBlockInfo.resources[i].resource_data_offset - 4; // the - 4 is because these offset seem to be relative to the data section and don't take the first 8 bytes into account
                    if (reader.ReadInt32() != 0x72737263) // 'rsrc'
                    {
                        DebugLog.WriteLine(DebugLogLevel.Debug, $"ParseDecoratorGeometryBlock: resource {i} has invalid section header!");
                        throw new InvalidDataException("Invalid geometry block section header");
                    }

                    if (geometryBlockInfo.resources[i].type == global_geometry_block_resource_block.e_type.vertex_buffer)
                    {
                        switch (geometryBlockInfo.resources[i].primary_locator)
                        {
                            // Only locator 0 is read; other numbers and other resource types are
                            // passed over.
                            case 0:
                                {
                                    int vertexCount = geometryBlockInfo.resources[i].resource_data_size / decoratorData.vertex_buffer.Stride;
                                    ReadVertexBufferElement(reader, decoratorData.vertex_buffer, vertexCount);
                                }
                                break;
                        }
                    }
                }

                return decoratorData;
            }
        }

        /// <summary>
        /// Turns a triangle strip, the length indices starting at startIndex, into a triangle list
        /// with three indices per triangle. Triangles with two equal corners are dropped, and every
        /// other triangle has its last two corners swapped so all keep the same winding.
        /// </summary>
        public static ushort[] UnpackIndiceBuffer(ushort[] indices, int startIndex, int length)
        {
            List<ushort> unpackedIndices = new List<ushort>();

            bool shouldSwap = false;
            // Each window of three consecutive indices is one strip triangle. With length below 3
            // the loop never runs and an empty array is returned.
            for (int i = startIndex; i < startIndex + length - 2; i++)
            {
                // A triangle is kept only when all three corners differ; for example, 0,1,1 or
                // 4,4,7 adds nothing.
                if (indices[i] != indices[i + 1] &&
                    indices[i] != indices[i + 2] &&
                    indices[i + 1] != indices[i + 2])
                {
                    // Worked example: strip 0,1,2,3 yields 0,1,2 from the first window and 1,3,2
                    // from the second, which is swapped, giving 0,1,2,1,3,2.
                    if (!shouldSwap)
                    {
                        unpackedIndices.Add(indices[i]);
                        unpackedIndices.Add(indices[i + 1]);
                        unpackedIndices.Add(indices[i + 2]);
                    }
                    else
                    {
                        unpackedIndices.Add(indices[i]);
                        unpackedIndices.Add(indices[i + 2]);
                        unpackedIndices.Add(indices[i + 1]);
                    }
                }

                // The parity flips on every window, including dropped ones, so each triangle's
                // winding depends only on its position in the strip.
                shouldSwap = !shouldSwap;
            }

            return unpackedIndices.ToArray();
        }

        /// <summary>
        /// Turns a quad list, four indices per quad, into two triangles per quad that share the
        /// first and third corners.
        /// </summary>
        public static ushort[] UnpackQuadListIndexBuffer(ushort[] indices, int startIndex, int length)
        {
            List<ushort> unpackedIndices = new List<ushort>();

            // Debug-only check. In release builds a length that is not a multiple of 4 simply
            // drops the trailing 1 to 3 indices through the loop bound.
            System.Diagnostics.Debug.Assert(length % 4 == 0);
            for (int i = startIndex; i <= startIndex + length - 4; i += 4)
            {
                // Worked example: the quad 0,1,2,3 becomes 0,1,2 and 2,3,0; with length 8 the
                // second quad 4,5,6,7 adds 4,5,6 and 6,7,4.
                unpackedIndices.Add(indices[i]);
                unpackedIndices.Add(indices[i + 1]);
                unpackedIndices.Add(indices[i + 2]);
                unpackedIndices.Add(indices[i + 2]);
                unpackedIndices.Add(indices[i + 3]);
                unpackedIndices.Add(indices[i]);
            }

            return unpackedIndices.ToArray();
        }

        /// <summary>
        /// Reads vertexCount vertices of the buffer's built-in declaration from the reader's
        /// current position and replaces vertexBuffer.VertexData with an expanded copy. Every
        /// stored element becomes four 32-bit floats, fake elements become zero bytes, and skip
        /// elements are dropped.
        /// </summary>
        public static void ReadVertexBufferElement(TagDataReader reader, VertexBuffer vertexBuffer, int vertexCount)
        {
            // The declaration is chosen by the buffer's Type, as in
            // ParseBspGeometryBlockForVertices, so both methods agree on the element order.
            VertexDeclaration vertexDeclaration = VertexDeclaration.BuiltInVertexDeclarations[(int)vertexBuffer.Type];

            // FixedStride times vertexCount is only the initial capacity; the stream grows if the
            // writes exceed it.
            using (MemoryStream stream = new MemoryStream(vertexDeclaration.FixedStride * vertexCount))
            {
                BinaryWriter writer = new BinaryWriter(stream);
                // Elements are read vertex by vertex in declaration order, so the reader must
                // already sit at the first byte of the first vertex.
                for (int i = 0; i < vertexCount; i++)
                {
                    for (int j = 0; j < vertexDeclaration.Elements.Length; j++)
                    {
                        VertexElement element = vertexDeclaration.Elements[j];
                        // A skip element consumes its stored Size from the input but writes
                        // nothing to the output.
                        if (element.InputRegister == VertexInputRegisterAlias.va_skip)
                        {
                            // skip
                            reader.BaseStream.Position += element.Size;
                            continue;
                        }
						else if (element.FakeElement)
						{
							// A fake element has no input bytes; it writes FixedSize zero bytes so
							// that later elements keep their expanded positions.
							writer.Write(new byte[element.FixedSize]);
							continue;
						}

                        // Components the format does not store are filled in: y and z become 0 and
                        // w becomes 1. For example, a FLOAT2 of 0.5, 0.25 becomes 0.5, 0.25, 0, 1.
                        switch (element.Format)
                        {
                            case VertexElementFormat.D3DVSDT_FLOAT1:
                                {
                                    // A FLOAT1 supplies only x, so its output is x followed by 0,
                                    // 0 and a w of 1.
                                    writer.Write(reader.ReadSingle());
                                    writer.Write(0.0f);
                                    writer.Write(0.0f);
                                    writer.Write(1.0f);
                                }
                                break;
                            case VertexElementFormat.D3DVSDT_FLOAT2:
                                {
                                    writer.Write(reader.ReadSingle());
                                    writer.Write(reader.ReadSingle());
                                    writer.Write(0.0f);
                                    writer.Write(1.0f);
                                }
                                break;
                            case VertexElementFormat.D3DVSDT_FLOAT3:
                                {
                                    writer.Write(reader.ReadSingle());
                                    writer.Write(reader.ReadSingle());
                                    writer.Write(reader.ReadSingle());
                                    writer.Write(1.0f);
                                }
                                break;
                            case VertexElementFormat.D3DVSDT_FLOAT4:
                                {
                                    // FLOAT4 is copied through as four floats with nothing added.
                                    writer.Write(reader.ReadSingle());
                                    writer.Write(reader.ReadSingle());
                                    writer.Write(reader.ReadSingle());
                                    writer.Write(reader.ReadSingle());
                                }
                                break;
                            case VertexElementFormat.D3DVSDT_PBYTE1:
                                {
                                    // Unsigned bytes are scaled to 0 to 1: 255 gives 1.0 and 51
                                    // gives 0.2.
                                    writer.Write(reader.ReadByte() / 255.0f);
                                    writer.Write(0.0f);
                                    writer.Write(0.0f);
                                    writer.Write(1.0f);
                                }
                                break;
                            case VertexElementFormat.D3DVSDT_PBYTE2:
                                {
                                    writer.Write(reader.ReadByte() / 255.0f);
                                    writer.Write(reader.ReadByte() / 255.0f);
                                    writer.Write(0.0f);
                                    writer.Write(1.0f);
                                }
                                break;
                            case VertexElementFormat.D3DVSDT_PBYTE3:
                                {
                                    writer.Write(reader.ReadByte() / 255.0f);
                                    writer.Write(reader.ReadByte() / 255.0f);
                                    writer.Write(reader.ReadByte() / 255.0f);
                                    writer.Write(1.0f);
                                }
                                break;
                            case VertexElementFormat.D3DVSDT_PBYTE4:
                                {
                                    writer.Write(reader.ReadByte() / 255.0f);
                                    writer.Write(reader.ReadByte() / 255.0f);
                                    writer.Write(reader.ReadByte() / 255.0f);
                                    writer.Write(reader.ReadByte() / 255.0f);
                                }
                                break;
                            case VertexElementFormat.D3DVSDT_SHORT1:
                                {
                                    // Signed shorts are converted as plain numbers without
                                    // scaling: -300 becomes -300.0.
                                    writer.Write((float)reader.ReadInt16());
                                    writer.Write(0.0f);
                                    writer.Write(0.0f);
                                    writer.Write(1.0f);
                                }
                                break;
                            case VertexElementFormat.D3DVSDT_SHORT2:
                                {
                                    writer.Write((float)reader.ReadInt16());
                                    writer.Write((float)reader.ReadInt16());
                                    writer.Write(0.0f);
                                    writer.Write(1.0f);
                                }
                                break;
                            case VertexElementFormat.D3DVSDT_SHORT3:
                                {
                                    writer.Write((float)reader.ReadInt16());
                                    writer.Write((float)reader.ReadInt16());
                                    writer.Write((float)reader.ReadInt16());
                                    writer.Write(1.0f);
                                }
                                break;
                            case VertexElementFormat.D3DVSDT_SHORT4:
                                {
                                    writer.Write((float)reader.ReadInt16());
                                    writer.Write((float)reader.ReadInt16());
                                    writer.Write((float)reader.ReadInt16());
                                    writer.Write((float)reader.ReadInt16());
                                }
                                break;
                            case VertexElementFormat.D3DVSDT_NORMSHORT1:
                                {
                                    // Normalized shorts are converted by
                                    // VertexHelper.SNorm16ToFloat, one 16-bit value per component.
                                    writer.Write(GameToolsDotNet.Rendering.Vertex.VertexHelper.SNorm16ToFloat(reader.ReadInt16()));
                                    writer.Write(0.0f);
                                    writer.Write(0.0f);
                                    writer.Write(1.0f);
                                }
                                break;
                            case VertexElementFormat.D3DVSDT_NORMSHORT2:
                                {
                                    writer.Write(GameToolsDotNet.Rendering.Vertex.VertexHelper.SNorm16ToFloat(reader.ReadInt16()));
                                    writer.Write(GameToolsDotNet.Rendering.Vertex.VertexHelper.SNorm16ToFloat(reader.ReadInt16()));
                                    writer.Write(0.0f);
                                    writer.Write(1.0f);
                                }
                                break;
                            case VertexElementFormat.D3DVSDT_NORMSHORT3:
                                {
                                    writer.Write(GameToolsDotNet.Rendering.Vertex.VertexHelper.SNorm16ToFloat(reader.ReadInt16()));
                                    writer.Write(GameToolsDotNet.Rendering.Vertex.VertexHelper.SNorm16ToFloat(reader.ReadInt16()));
                                    writer.Write(GameToolsDotNet.Rendering.Vertex.VertexHelper.SNorm16ToFloat(reader.ReadInt16()));
                                    writer.Write(1.0f);
                                }
                                break;
                            case VertexElementFormat.D3DVSDT_NORMSHORT4:
                                {
                                    writer.Write(GameToolsDotNet.Rendering.Vertex.VertexHelper.SNorm16ToFloat(reader.ReadInt16()));
                                    writer.Write(GameToolsDotNet.Rendering.Vertex.VertexHelper.SNorm16ToFloat(reader.ReadInt16()));
                                    writer.Write(GameToolsDotNet.Rendering.Vertex.VertexHelper.SNorm16ToFloat(reader.ReadInt16()));
                                    writer.Write(GameToolsDotNet.Rendering.Vertex.VertexHelper.SNorm16ToFloat(reader.ReadInt16()));
                                }
                                break;
                            // xbox formats
                            case VertexElementFormat.D3DVSDT_NORMPACKED3:
                                {
                                    // Four packed bytes are unpacked by
                                    // VertexHelper.Unpack_R11G11B10_Float into three floats, and w
                                    // is written as 1.
                                    Vector3 normal = GameToolsDotNet.Rendering.Vertex.VertexHelper.Unpack_R11G11B10_Float(reader.ReadBytes(4), 0);
                                    writer.Write(normal.X);
                                    writer.Write(normal.Y);
                                    writer.Write(normal.Z);
                                    writer.Write(1.0f);
                                }
                                break;
                            case VertexElementFormat.D3DVSDT_D3DCOLOR:
                                {
                                    // The stored byte order is read into z, y, x, w and written
                                    // back as x, y, z, w. For example, bytes 10, 20, 30, 255
                                    // become 30/255, 20/255, 10/255 and 1.0.
                                    byte z = reader.ReadByte();
                                    byte y = reader.ReadByte();
                                    byte x = reader.ReadByte();
                                    byte w = reader.ReadByte();
                                    writer.Write(x / 255.0f);
                                    writer.Write(y / 255.0f);
                                    writer.Write(z / 255.0f);
                                    writer.Write(w / 255.0f);
                                }
                                break;
                            default:
                                // Any other format throws. Because VertexData is assigned only
                                // after the loop, the buffer keeps its previous data, while the
                                // reader is left part-way through the vertices.
                                throw new NotSupportedException("Vertex format not supported");
                        }
                    }
                }

                // The writer is flushed before ToArray so every written float is in the stream;
                // the resulting array then replaces the buffer's VertexData entirely.
                writer.Flush();
                vertexBuffer.VertexData = stream.ToArray();
            }
        }
    }
}
