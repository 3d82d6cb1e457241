/*
 * Holds a render model tag and implements its import processing, raw-data loading and Direct3D
 * drawing. CacheRawData pulls each section's and PRT block's raw geometry into raw_data.
 * PreprocessPcTagForImport scans that data for compression bounds and per-section statistics, and
 * PostprocessForImport writes the geometry blocks and clears the source blocks they consumed. For
 * drawing, InitializeGraphics goes through RenderState to parse each section into render_data,
 * build vertex and index buffers and resolve material queue datums. DrawFrame then draws whole
 * regions directly, while DrawRenderModelRegion queues per-part callbacks that DrawRenderModelPart
 * runs later. renderLevelOfDetail, boundingBox and every section's render_data are state set by
 * one step and read by the draw paths.
 */
using Mutation.Halo.Cache;
using Mutation.Halo.Cache.Map;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Code.Geometry;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using System;
using System.Collections.Generic;
using GameToolsDotNet.Rendering.Interfaces;
using GameToolsDotNet.Rendering.DirectX;
using SharpDX;
using SharpDX.Direct3D11;
using Mutation.Halo.Geometry;
using Mutation.Halo.Geometry.Shaders;
using Mutation.Halo.Rendering;
using System.IO;
using Ionic.Zlib;
using GameToolsDotNet.IO;
using GameToolsDotNet.Rendering.DirectX.Misc;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Mutation.Halo.Debugging;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// The group and block attributes carry the same three hex figures. The group tag names no
	/// parent group.
	/// </summary>
	[TagGroupDefinition(0x84, 0x100, 0xB8, 0, "mode", "", "render_model")]
    [TagBlockDefinition(0x84, 0x100, 0xB8, 0, 4, 1)]
	public class render_model_block : TagInstance, IRenderable, IRawDataOwner
	{
		/// <summary>
		/// The flags are stored as a 16-bit field. In this class PostprocessForImport reads
		/// force_node_maps and sets geometry_postprocessed.
		/// </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "_render_model_force_third_person_bit", "", "", "")]
			_render_model_force_third_person_bit = 1 << 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "force carmack-reverse", "", "", "")]
			force_carmack_reverse = 1 << 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "force node maps", "", "", "")]
			force_node_maps = 1 << 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "geometry postprocessed", "", "", "")]
			geometry_postprocessed = 1 << 3
		}

		/// <summary>
		/// This field is not part of the tag data. It starts at Hollywood and changes only through
		/// SetLevelOfDetail. DrawFrame uses it to choose which section of each region's first
		/// permutation to draw and which PRT LOD entry to bind.
		/// </summary>
		[TagFieldFlags(TagFieldFlags.NonTagField)]
		private RenderModelPermutationLod renderLevelOfDetail = RenderModelPermutationLod.Hollywood;

        /// <summary>
        /// This field is set in InitializeGraphicsInternal from the position bounds of
        /// compression_info[0]. It is read by UpdateCullingState and used for the gizmo. It stays
        /// in model space because culling folds the model transform into the frustum instead.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        private BoundingBox boundingBox;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "name", "", "", "")]
        public string_id name;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "flags", "", "", "")]
		public b_flags flags;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "checksum", "", "", "")]
		public int checksum;
		/// <summary>
		/// No code in this class reads the six section group indices. Drawing picks sections
		/// through each region permutation's l1 to l6 section indices instead.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "L1 section group index", "(super low)", "", "")]
		public byte l1_section_group_index;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "L2 section group index", "(low)", "", "")]
		public byte l2_section_group_index;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "L3 section group index", "(medium)", "", "")]
		public byte l3_section_group_index;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "L4 section group index", "(high)", "", "")]
		public byte l4_section_group_index;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "L5 section group index", "(super high)", "", "")]
		public byte l5_section_group_index;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "L6 section group index", "(hollywood)", "", "")]
		public byte l6_section_group_index;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node list checksum", "", "", "")]
		public int node_list_checksum;

		/// <summary>
		/// Two padding bytes follow the node list checksum; the array length must match the
		/// attribute.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		[EditorMarkUp(EditorMarkUpFlags.None, "don't draw over camera cosine angle", "", "dont draw fp model when camera > this angle cosine (-1,1) Sugg. -0.2. 0 disables.", "")]
		public float don_t_draw_over_camera_cosine_angle;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "import info", "", "", "")]
		[TagFieldFlags(TagFieldFlags.StripOnCompile)]
		public tag_block<global_tag_import_info_block> import_info = new tag_block<global_tag_import_info_block>();
		/// <summary>
		/// Only the first entry is ever read. PreprocessPcTagForImport adds one only when the block
		/// is empty. Every reader passes null or builds a zero bounding box when there is none.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "compression info", "", "", "")]
		public tag_block<global_geometry_compression_info_block> compression_info = new tag_block<global_geometry_compression_info_block>();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "regions", "", "", "")]
		public tag_block<render_model_region_block> regions = new tag_block<render_model_region_block>();
		/// <summary>
		/// Each section carries section_info, geometry_block_info (whose raw_data holds the packed
		/// geometry), section_data consumed at import, and render_data built at graphics
		/// initialization.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sections", "", "", "")]
		public tag_block<render_model_section_block> sections = new tag_block<render_model_section_block>();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "invalid section pair bits", "", "", "")]
		public tag_block<render_model_invalid_section_pairs_block> invalid_section_pair_bits = new tag_block<render_model_invalid_section_pairs_block>();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "section groups", "", "", "")]
		public tag_block<render_model_section_group_block> section_groups = new tag_block<render_model_section_group_block>();

		/// <summary>
		/// Two more padding bytes, sized by their attribute.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding1 = new byte[2];

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "nodes", "", "", "")]
		public tag_block<render_model_node_block> nodes = new tag_block<render_model_node_block>();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "node map (OLD)", "", "", "")]
		public tag_block<render_model_node_map_block_old> node_map__old = new tag_block<render_model_node_map_block_old>();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "marker groups", "", "", "")]
		public tag_block<render_model_marker_group_block> marker_groups = new tag_block<render_model_marker_group_block>();
		/// <summary>
		/// Parts pick a material through their material index. Graphics initialization gives each
		/// material a RenderQueueDatum, which DrawRenderModelRegion uses to choose a queue.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "materials", "", "", "")]
		public tag_block<global_geometry_material_block> materials = new tag_block<global_geometry_material_block>();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "errors", "", "", "")]
		[TagFieldFlags(TagFieldFlags.StripOnCompile)]
		public tag_block<global_error_report_categories_block> errors = new tag_block<global_error_report_categories_block>();
		/// <summary>
		/// Every entry is postprocessed, loaded and parsed, but drawing only ever binds
		/// prt_info[0].
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "PRT info", "", "", "")]
		public tag_block<prt_info_block> prt_info = new tag_block<prt_info_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "section render leaves", "", "", "")]
		public tag_block<section_render_leaves_block> section_render_leaves = new tag_block<section_render_leaves_block>();

        /// <summary>
        /// This field stays null until the end of InitializeGraphicsInternal, which creates and
        /// initializes it from boundingBox.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        private GameToolsDotNet.Rendering.DirectX.Gizmos.BoundingBox boundingBoxGizmo = null;

		/// <summary>
		/// Turns imported source data into written geometry blocks. Each section's section_data
		/// must hold at least one entry, because element 0 is read. TagCacheOwner must be a
		/// TagDependencyCache, because the as-cast yields null for any other owner and the
		/// following call would then throw. The method always returns true.
		/// </summary>
		public bool PostprocessForImport()
		{
			for (int i = 0; i < sections.Count; i++)
			{
				// The writer reads section_data[0] and the optional compression info, so it must
				// run before the clears below remove them.
				GeometryWriter.WriteGeometryBlockForRenderModel(
					sections[i].section_info,
					sections[i].geometry_block_info,
                    sections[i].section_data[0],
                    compression_info.Count > 0 ? compression_info[0] : null);

				// Points the written block back at this tag by referencing the tag's own full path
				// in the dependency cache.
				sections[i].geometry_block_info.owner_tag = (this.TagCacheOwner as TagDependencyCache).ReferenceTag(this.GetFullTagPath());

				// The source data now lives in the written block, so the per-section compression
				// info and section data are emptied.
				sections[i].section_info.compression_info.Clear();
                sections[i].section_data.Clear();

				if (flags.HasFlag(b_flags.force_node_maps))
				{
					// With force_node_maps set, the node map size is forced to the section's
					// hardware node count.
					sections[i].section_info.node_map_size = sections[i].section_info.hardware_node_count;
				}

				// Each section is marked as postprocessed separately, in addition to the
				// model-wide flag set after both loops.
				sections[i].flags |= render_model_section_block.b_flags.geometry_postprocessed;
			}

			for (int i = 0; i < this.prt_info.Count; i++)
			{
				// The writer receives the whole PRT entry. Its raw PCA data and vertex buffers are
				// cleared only afterwards, once written into the block.
				GeometryWriter.WriteGeometryBlockForRenderModelPRT(prt_info[i]);
				prt_info[i].geometry_block_info.owner_tag = (this.TagCacheOwner as TagDependencyCache).ReferenceTag(this.GetFullTagPath());
				prt_info[i].raw_pca_data.Clear();
				prt_info[i].vertex_buffers.Clear();
			}


			// The model flag is set even when sections and prt_info are both empty.
			this.flags |= b_flags.geometry_postprocessed;
			return true;
		}

        /// <summary>
        /// Calculates the compression info for all geometry blocks in the render model and determines if vertices should 
        /// be compressed with compression info in the 0 to 1 range instead of -1 to 1 range.
        /// 
        /// Additionally calculates:
        /// 
        /// * short total_part_count;
        /// * short total_subpart_cont;
        /// * short total_vertex_count;
        /// * short total_triangle_count;
        /// * short shadow_casting_triangle_count;
        /// * short shadow_casting_part_count;
        /// * short opaque_point_count;
        /// * short opaque_vertex_count;
        /// * short opaque_part_count;
        /// * short opaque_max_nodes_vertex;
        /// * short transparent_max_nodes_vertex;
        /// * short shadow_casting_rigid_triangle_count;
        /// * short hardware_node_count;
        /// 
        /// based on the raw render model data.
        /// </summary>
        public void PreprocessPcTagForImport(out bool rescaleVertices)
        {
			// This stays false unless the gathered position bounds end up exactly at -1 and 1 on
			// every axis.
			rescaleVertices = false;

			// One accumulator serves the whole model. Every uncompressed position and texcoord in
			// every section widens its bounds, so the result is the union over all sections,
			// starting from whatever values the block's constructor sets.
			global_geometry_compression_info_block compressionInfo = new global_geometry_compression_info_block();
			// Parts and vertex buffer descriptors inside the raw data are decoded with the
			// Halo2Vista field layout.
			TagDataDeserializer deserializer = new TagDataDeserializer(EngineVersion.Halo2Vista);

            for (int i = 0; i < sections.Count; i++)
            {
                // Sections with no raw data add nothing to the bounds and keep their existing
                // section_info.
                if (sections[i].geometry_block_info.raw_data.Size == 0)
                    continue;

                global_geometry_block_info_struct_block vertexData = sections[i].geometry_block_info;

                // The reader walks the section's raw_data through a memory stream. Resource
                // positions below are computed relative to the start of that data.
                using (MemoryStream dataStream = new MemoryStream(vertexData.raw_data.Data))
                {
                    TagDataReader reader = new TagDataReader(dataStream);

                    // Find vertex buffers block
                    int vertexBuffersResourceIndex = -1;
                    // Only tag_block resources are searched. The first one whose primary locator
                    // is VertexBuffers is taken, and its descriptors are needed before the vertex
                    // data can be sized.
                    for (int j = 0; j < vertexData.resources.Count; j++)
                    {
                        if (vertexData.resources[j].type != global_geometry_block_resource_block.e_type.tag_block)
                            continue;

                        if (vertexData.resources[j].primary_locator == (short)PrimaryLocatorBlockType.VertexBuffers)
                        {
                            vertexBuffersResourceIndex = j;
                            break;
                        }
                    }

                    // A section with raw data but no vertex buffer descriptors cannot be measured,
                    // so import stops with an exception naming the section index.
                    if (vertexBuffersResourceIndex == -1)
                        throw new InvalidDataException(String.Format("Render model section {0} does not have a vertex buffers resource block", i));

                    // Read vertex buffers
                    reader.BaseStream.Position = vertexData.section_data_size + 8 + vertexData.resources[vertexBuffersResourceIndex].resource_data_offset - 4;
                    // The stream was placed 4 bytes before the resource, at section_data_size + 8
                    // + resource_data_offset - 4. For example, 0x100 and 0x20 give 0x124. The
                    // 32-bit word there must equal the section marker, and after the read the
                    // stream sits on the resource's first byte, 0x128.
                    if (reader.ReadInt32() != 0x72737263)
                    {
                        DebugLog.WriteLine(DebugLogLevel.Debug, "CalculateCompressionInfo: vertex buffers resource has invalid section header!");
                        throw new InvalidDataException();
                    }
                    // For tag_block resources the secondary locator is the element size, so 96
                    // bytes with a size of 32 gives 3 descriptors. A zero secondary locator throws
                    // DivideByZeroException.
                    int vertexBufferCount = vertexData.resources[vertexBuffersResourceIndex].resource_data_size / vertexData.resources[vertexBuffersResourceIndex].secondary_locator;
                    // These descriptors are indexed later by the secondary locator of each
                    // vertex_buffer resource, which supplies that buffer's stride and type.
                    VertexBuffer[] vertexBuffers = MeshUtilities.DeserializeBlock<VertexBuffer>(reader, deserializer, vertexBufferCount);
                    
                    bool hasUncompressedPosition = false;
                    bool hasUncompressedTexcoord = false;
                    bool hasUncompressedSecondaryTexcoord = false;
                    // parts stays null unless a Parts resource is present. When compression_info
                    // was empty on entry, the statistics below read parts.Length, so such a
                    // section throws.
                    global_geometry_part_block_new[] parts = null;

                    // These counts are per section; they reset for every section that has raw
                    // data.
                    int subpartCount = 0;
                    int vertexCount = 0;
                    int totalNodeCount = 0;

                    // Process each vertex buffer
                    for (int j = 0; j < vertexData.resources.Count; j++)
                    {
                        // Seek past section header
                        reader.BaseStream.Position = vertexData.section_data_size + 8 + vertexData.resources[j].resource_data_offset - 4;

                        // Every resource, including the descriptor block already read, is
                        // re-seeked and its marker re-checked before its data is read.
                        if (reader.ReadInt32() != 0x72737263)
                        {
                            DebugLog.WriteLine(DebugLogLevel.Debug, String.Format("PreprocessPcTagForImport: resource {0} has invalid section header!", j));
                            throw new InvalidDataException();
                        }

                        // A tag_block element count is again the data size divided by the
                        // secondary locator.
                        if (vertexData.resources[j].type == global_geometry_block_resource_block.e_type.tag_block)
                        {
                            int elementCount = vertexData.resources[j].resource_data_size / vertexData.resources[j].secondary_locator;

                            // Only Parts is decoded; if several Parts resources exist, the last
                            // one wins. Subparts and NodeMap contribute only their element counts,
                            // and other locator types are ignored.
                            switch ((PrimaryLocatorBlockType)vertexData.resources[j].primary_locator)
                            {
                                case PrimaryLocatorBlockType.Parts:
                                    parts = MeshUtilities.DeserializeBlock<global_geometry_part_block_new>(reader, deserializer, elementCount);
                                    break;
                                case PrimaryLocatorBlockType.Subparts:
                                    subpartCount = elementCount;
                                    break;
                                case PrimaryLocatorBlockType.NodeMap:
                                    totalNodeCount = elementCount;
                                    break;
                            }
                        }
                        else if (vertexData.resources[j].type == global_geometry_block_resource_block.e_type.vertex_buffer)
                        {
                            // For vertex data the secondary locator indexes the descriptors read
                            // above, and the count is the size divided by that descriptor's
                            // stride, so 3600 bytes at stride 12 gives 300 vertices. An index past
                            // the descriptor array throws IndexOutOfRangeException.
                            int elementCount = vertexData.resources[j].resource_data_size / vertexBuffers[vertexData.resources[j].secondary_locator].Stride;

                            // Only uncompressed buffer types are read. Compressed buffers and
                            // other types leave the bounds and flags untouched.
                            switch ((PcVertexBufferType)vertexBuffers[vertexData.resources[j].secondary_locator].Type)
                            {
                                // Each uncompressed position widens the minimum and maximum on
                                // each of the three axes.
                                case PcVertexBufferType.Position_Uncompressed:
                                    {
                                        for (int vertexIndex = 0; vertexIndex < elementCount; vertexIndex++)
                                        {
                                            Vector3 position = MeshUtilities.DeserializePosition(reader, false);

                                            compressionInfo.position_bounds_x.lower = Math.Min(position.X, compressionInfo.position_bounds_x.lower);
                                            compressionInfo.position_bounds_x.upper = Math.Max(position.X, compressionInfo.position_bounds_x.upper);
                                            compressionInfo.position_bounds_y.lower = Math.Min(position.Y, compressionInfo.position_bounds_y.lower);
                                            compressionInfo.position_bounds_y.upper = Math.Max(position.Y, compressionInfo.position_bounds_y.upper);
                                            compressionInfo.position_bounds_z.lower = Math.Min(position.Z, compressionInfo.position_bounds_z.lower);
                                            compressionInfo.position_bounds_z.upper = Math.Max(position.Z, compressionInfo.position_bounds_z.upper);
                                        }

                                        hasUncompressedPosition = true;
                                        // The vertex count is overwritten by whichever position
                                        // buffer comes last, not summed across buffers.
                                        vertexCount = elementCount;
                                    }
                                    break;
                                // The 4 bytes skipped after each position keep every iteration
                                // consuming one whole vertex, so the next read lands on the next
                                // position.
                                case PcVertexBufferType.PositionBoned1_Uncompressed:
                                    {
                                        for (int vertexIndex = 0; vertexIndex < elementCount; vertexIndex++)
                                        {
                                            Vector3 position = MeshUtilities.DeserializePosition(reader, false);
                                            reader.BaseStream.Position += 4;

                                            compressionInfo.position_bounds_x.lower = Math.Min(position.X, compressionInfo.position_bounds_x.lower);
                                            compressionInfo.position_bounds_x.upper = Math.Max(position.X, compressionInfo.position_bounds_x.upper);
                                            compressionInfo.position_bounds_y.lower = Math.Min(position.Y, compressionInfo.position_bounds_y.lower);
                                            compressionInfo.position_bounds_y.upper = Math.Max(position.Y, compressionInfo.position_bounds_y.upper);
                                            compressionInfo.position_bounds_z.lower = Math.Min(position.Z, compressionInfo.position_bounds_z.lower);
                                            compressionInfo.position_bounds_z.upper = Math.Max(position.Z, compressionInfo.position_bounds_z.upper);
                                        }

                                        hasUncompressedPosition = true;
                                        vertexCount = elementCount;
                                    }
                                    break;
                                // Both skinned layouts skip 8 bytes after each position for the
                                // same reason, so one branch serves both buffer types.
                                case PcVertexBufferType.PositionSkinned2Wt_Uncompressed:
                                case PcVertexBufferType.PositionSkinned3Wt_Uncompressed:
                                    {
                                        for (int vertexIndex = 0; vertexIndex < elementCount; vertexIndex++)
                                        {
                                            Vector3 position = MeshUtilities.DeserializePosition(reader, false);
                                            reader.BaseStream.Position += 8;

                                            compressionInfo.position_bounds_x.lower = Math.Min(position.X, compressionInfo.position_bounds_x.lower);
                                            compressionInfo.position_bounds_x.upper = Math.Max(position.X, compressionInfo.position_bounds_x.upper);
                                            compressionInfo.position_bounds_y.lower = Math.Min(position.Y, compressionInfo.position_bounds_y.lower);
                                            compressionInfo.position_bounds_y.upper = Math.Max(position.Y, compressionInfo.position_bounds_y.upper);
                                            compressionInfo.position_bounds_z.lower = Math.Min(position.Z, compressionInfo.position_bounds_z.lower);
                                            compressionInfo.position_bounds_z.upper = Math.Max(position.Z, compressionInfo.position_bounds_z.upper);
                                        }

                                        hasUncompressedPosition = true;
                                        vertexCount = elementCount;
                                    }
                                    break;
                                // Texcoords are read uncompressed; the -1 to 1 bounds passed in
                                // are identical for the primary and secondary kinds.
                                case PcVertexBufferType.Texcoord_Uncompressed:
                                    {
                                        for (int vertexIndex = 0; vertexIndex < elementCount; vertexIndex++)
                                        {
                                            Vector2 texcoord = MeshUtilities.DeserializeTexcoord(reader, false, new RealBounds(-1, 1), new RealBounds(-1, 1));

                                            compressionInfo.texcoord_bounds_x.lower = Math.Min(texcoord.X, compressionInfo.texcoord_bounds_x.lower);
                                            compressionInfo.texcoord_bounds_x.upper = Math.Max(texcoord.X, compressionInfo.texcoord_bounds_x.upper);
                                            compressionInfo.texcoord_bounds_y.lower = Math.Min(texcoord.Y, compressionInfo.texcoord_bounds_y.lower);
                                            compressionInfo.texcoord_bounds_y.upper = Math.Max(texcoord.Y, compressionInfo.texcoord_bounds_y.upper);
                                        }

                                        hasUncompressedTexcoord = true;
                                    }
                                    break;
                                // Secondary texcoords widen their own pair of bounds, separate
                                // from the primary texcoord bounds.
                                case PcVertexBufferType.SecondaryTexcoord_Uncompressed:
                                    {
                                        for (int vertexIndex = 0; vertexIndex < elementCount; vertexIndex++)
                                        {
                                            Vector2 texcoord = MeshUtilities.DeserializeTexcoord(reader, false, new RealBounds(-1, 1), new RealBounds(-1, 1));

                                            compressionInfo.secondary_texcoord_bounds_x.lower = Math.Min(texcoord.X, compressionInfo.secondary_texcoord_bounds_x.lower);
                                            compressionInfo.secondary_texcoord_bounds_x.upper = Math.Max(texcoord.X, compressionInfo.secondary_texcoord_bounds_x.upper);
                                            compressionInfo.secondary_texcoord_bounds_y.lower = Math.Min(texcoord.Y, compressionInfo.secondary_texcoord_bounds_y.lower);
                                            compressionInfo.secondary_texcoord_bounds_y.upper = Math.Max(texcoord.Y, compressionInfo.secondary_texcoord_bounds_y.upper);
                                        }

                                        hasUncompressedSecondaryTexcoord = true;
                                    }
                                    break;
                            }
                        }
                    }

                    // Each compressed_* flag is set exactly when this section held the matching
                    // uncompressed buffer. The bounds gathered for it become compression_info[0],
                    // which drawing passes along with these flags. A section with none gets 0.
                    sections[i].section_info.geometry_compression_flags =
                        (global_geometry_section_info_struct_block.b_geometry_compression_flags)(short)
                        ((hasUncompressedPosition ? global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_position : 0) |
                        (hasUncompressedTexcoord ? global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_texcoord : 0) |
                        (hasUncompressedSecondaryTexcoord ? global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_secondary_texcoord : 0));

                    // Set the runtime section_info stats, which are calculated at mod compile time
                    if (compression_info.Count == 0)
                    {
                        // Statistics are filled only when compression_info was empty on entry; it
                        // is not filled until after the section loop. The casts truncate: 70000
                        // vertices is stored as 4464, and 300 nodes as a byte becomes 44.
                        sections[i].section_info.total_part_count = (short)parts.Length;
                        sections[i].section_info.total_subpart_cont = (short)subpartCount;
                        sections[i].section_info.total_vertex_count = (short)vertexCount;
                        // These counts are reset to zero and not computed here. Only the
                        // part-derived opaque, shadow and transparent values are rebuilt in the
                        // loop below.
                        sections[i].section_info.total_triangle_count = 0;
                        sections[i].section_info.shadow_casting_triangle_count = 0;
                        sections[i].section_info.shadow_casting_part_count = 0;
                        sections[i].section_info.opaque_point_count = 0;
                        sections[i].section_info.opaque_vertex_count = 0;
                        sections[i].section_info.opaque_part_count = 0;
                        sections[i].section_info.opaque_max_nodes_vertex = 0;
                        sections[i].section_info.transparent_max_nodes_vertex = 0;
                        sections[i].section_info.shadow_casting_rigid_triangle_count = 0;
                        sections[i].section_info.hardware_node_count = (byte)totalNodeCount;

                        // Example parts: non-shadowing with max 2 nodes, shadow-casting with max
                        // 4, transparent with max 3. The result is opaque_part_count 2,
                        // opaque_max_nodes_vertex 4, shadow_casting_part_count 1 and
                        // transparent_max_nodes_vertex 3.
                        for (int j = 0; j < parts.Length; j++)
                        {
                            switch (parts[j].type)
                            {
                                case global_geometry_part_block_new.e_type.opaque_non_shadowing:
                                    {
                                        sections[i].section_info.opaque_part_count++;
                                        sections[i].section_info.opaque_max_nodes_vertex = Math.Max(parts[j].max_nodes_vertex, sections[i].section_info.opaque_max_nodes_vertex);
                                    }
                                    break;
                                // Shadow-casting opaque parts count both as opaque parts and as
                                // shadow-casting parts.
                                case global_geometry_part_block_new.e_type.opaque_shadow_casting:
                                    {
                                        sections[i].section_info.opaque_part_count++;
                                        sections[i].section_info.opaque_max_nodes_vertex = Math.Max(parts[j].max_nodes_vertex, sections[i].section_info.opaque_max_nodes_vertex);
                                        sections[i].section_info.shadow_casting_part_count++;
                                    }
                                    break;
                                case global_geometry_part_block_new.e_type.opaque_shadow_only:
                                    {

                                    }
                                    break;
                                // Transparent parts only raise the transparent node maximum; they
                                // are not counted as parts anywhere.
                                case global_geometry_part_block_new.e_type.transparent:
                                    {
                                        sections[i].section_info.transparent_max_nodes_vertex = Math.Max(parts[j].max_nodes_vertex, sections[i].section_info.transparent_max_nodes_vertex);
                                    }
                                    break;
                            }
                        }
                    }
                }
            }

            // An existing compression info is kept as it is, and the freshly gathered bounds are
            // then discarded apart from the rescale test below.
            if (compression_info.Count == 0)
            {
                compression_info.Add(compressionInfo);
            }

            // This is an exact float comparison on all six bounds. Bounds of exactly -1 and 1 on
            // every axis set rescaleVertices, while an upper value of 1.0001 on any axis leaves it
            // false.
            if (compressionInfo.position_bounds_x.lower == -1 && compressionInfo.position_bounds_x.upper == 1 &&
                compressionInfo.position_bounds_y.lower == -1 && compressionInfo.position_bounds_y.upper == 1 &&
                compressionInfo.position_bounds_z.lower == -1 && compressionInfo.position_bounds_z.upper == 1)
            {
				rescaleVertices = true;
            }
        }

		/// <summary>
		/// This only stores the level. DrawFrame reads it on each call, while DrawRenderModelRegion
		/// takes its own lod argument and ignores this field.
		/// </summary>
		public void SetLevelOfDetail(RenderModelPermutationLod lod)
		{
			this.renderLevelOfDetail = lod;
		}

		/// <summary>
		/// Returns true while setup is pending or already finished; false comes only from a failed
		/// InitializeGraphicsInternal.
		/// </summary>
		public bool InitializeGraphics(RenderManager manager, params object[] args)
		{
			// If we're initialized, continue
			if (RenderState.State == Mutation.Halo.Rendering.RenderState.Initialized)
				return true;
			// Else, if we're uninitialized, start initializing the graphics resources
			else if (RenderState.State == Mutation.Halo.Rendering.RenderState.Uninitialized)
			{
				// In the Uninitialized state this hands off to RenderState's asynchronous setup
				// and reports success without building anything here.
				RenderState.EnsureResourcesAreInitializeAsync(manager, args);
				return true;
			}

			// In any other state, if BeginInitialization refuses, the call returns true and does
			// no work.
			if (!this.RenderState.BeginInitialization())
				return true;

			// The internal result is passed through EndInitialization, which receives both success
			// and failure.
			return RenderState.EndInitialization(InitializeGraphicsInternal(manager, args));
		}

		/// <summary>
		/// Builds all GPU resources. The manager must be a PrometheusRenderer, because the cast
		/// throws otherwise. A parse failure returns false part way through, leaving buffers
		/// already created for earlier sections in place.
		/// </summary>
		private bool InitializeGraphicsInternal(RenderManager manager, params object[] args)
		{
			PrometheusRenderer renderer = (PrometheusRenderer)manager;

			// Setup bounding box
			if (this.compression_info.Count == 0)
			{
				// With no compression info the box collapses to a point at the origin, and culling
				// then tests only that point.
				this.boundingBox = new BoundingBox(Vector3.Zero, Vector3.Zero);
			}
			else
			{
				this.boundingBox = new BoundingBox(
					new Vector3(compression_info[0].position_bounds_x.lower, compression_info[0].position_bounds_y.lower, compression_info[0].position_bounds_z.lower),
					new Vector3(compression_info[0].position_bounds_x.upper, compression_info[0].position_bounds_y.upper, compression_info[0].position_bounds_z.upper));
			}

			// Process each section
			for (int i = 0; i < sections.Count; i++)
			{
				try
				{
					// Parsing reads the section's raw data. A null result or an
					// InvalidDataException ends initialization with false, and the exception case
					// is also logged as a render issue against this tag.
					sections[i].render_data = GeometryParser.ParseRenderModelBlock(sections[i].section_info, sections[i].geometry_block_info);

					if (sections[i].render_data == null)
						return false;
				}
				catch (InvalidDataException)
				{
					RenderIssuesLog.ReportIssue(new ResourceInitializationFailedIssue() { IssueType = RenderIssueType.ResourceInitializationFailed, Description = "Render model data is invalid or corrupt", Source = this.GetFullTagPath(), RenderState = RenderState, Manager = manager, Arguments = args });
					return false;
				}

				// Create a vertex buffer for each vertex buffer in the section
				for (int j = 0; j < sections[i].render_data.section.vertex_buffers.Count; j++)
				{
					// One GPU vertex buffer is created per parsed buffer, filled from its
					// VertexData.
					sections[i].render_data.section.vertex_buffers[j].vertex_buffer.Buffer = SharpDX.Direct3D11.Buffer.Create(
						manager.Device,
						SharpDX.Direct3D11.BindFlags.VertexBuffer,
						sections[i].render_data.section.vertex_buffers[j].vertex_buffer.VertexData);
				}

				// Process each part to unpack and adjust its triangle strips
				List<UInt16> unpackedIndices = new List<UInt16>(sections[i].section_info.total_triangle_count * 3);

				// All of the section's strip indices are flattened into one ushort array. Each
				// part addresses it through its own start and length.
				ushort[] packedIndices = sections[i].render_data.section.strip_indices.Select(b => (ushort)b.index).ToArray();

				for (int j = 0; j < sections[i].render_data.section.parts.Count; j++)
				{
					// Each part's start is the number of unpacked indices before it. If part 0
					// yields 30 indices, part 1 starts at 30.
					sections[i].render_data.section.parts[j].adjustedStripStartIndex = unpackedIndices.Count;

					// Copy part indices directly
					if (sections[i].render_data.section.parts[j].flags.HasFlag(global_geometry_part_block_new.b_flags.override_triangle_list))
					{
						// Parts flagged as triangle lists are copied unchanged, so their adjusted
						// length equals strip_length.
						sections[i].render_data.section.parts[j].adjustedStripLength = sections[i].render_data.section.parts[j].strip_length;

						for (int k = 0; k < sections[i].render_data.section.parts[j].strip_length; k++)
							unpackedIndices.Add(packedIndices[sections[i].render_data.section.parts[j].strip_start_index + k]);
					}
					// Unpack and copy part indices
					else
					{
						// Other parts are strips, which are unpacked into list form. Their
						// adjusted length is the unpacked count, not strip_length, and the draw
						// calls use the adjusted values.
						UInt16[] indexBuffer = GeometryParser.UnpackIndiceBuffer(packedIndices,
							sections[i].render_data.section.parts[j].strip_start_index,
							sections[i].render_data.section.parts[j].strip_length);

						sections[i].render_data.section.parts[j].adjustedStripLength = indexBuffer.Length;

						unpackedIndices.AddRange(indexBuffer);
					}
				}

				// Create the index buffer for the section out of the unpacked indices
				sections[i].render_data.section.unpacked_indices = unpackedIndices.ToArray();
				// The section's single index buffer holds 16-bit values, matching the R16_UInt
				// format the draw paths bind it with.
				sections[i].render_data.section.d3d_index_buffer = SharpDX.Direct3D11.Buffer.Create(
					manager.Device,
					SharpDX.Direct3D11.BindFlags.IndexBuffer,
					sections[i].render_data.section.unpacked_indices);
			}

			// Process each PRT info tag block
			for (int i = 0; i < this.prt_info.Count; i++)
			{
				// The PCA vertex data of each PRT entry is parsed from its geometry block and
				// uploaded to its own buffer.
				this.prt_info[i].runtime_pca_data = GeometryParser.ParseRenderModelPRTBlock(this.prt_info[i].geometry_block_info);
				this.prt_info[i].runtime_pca_data.Buffer = SharpDX.Direct3D11.Buffer.Create(
					manager.Device,
					SharpDX.Direct3D11.BindFlags.VertexBuffer,
					this.prt_info[i].runtime_pca_data.VertexData);
			}

			// Initialize all of the shader render queue datums
			for (int i = 0; i < this.materials.Count; i++)
			{
				// Load shader tag
				shader_block shaderTag = this.TagCacheOwner.GetTagInstance<shader_block>(this.materials[i].shader.Datum);

				// A material whose shader tag is not loaded is skipped, keeping its current
				// RenderQueueDatum.
				if (shaderTag == null)
					continue;

				// The datum lookup runs under a lock on the renderer's GeometryRenderQueue, so it
				// cannot interleave with other code holding that lock.
				lock (renderer.GeometryRenderQueue)
				{
					this.materials[i].RenderQueueDatum = renderer.GetShaderRenderQueueDatum(shaderTag.GetFullTagPath());
				}

				// A shader that fails its own graphics setup fails the whole model's
				// initialization.
				if (!shaderTag.InitializeGraphics(manager))
					return false;
			}

			// Create the bounding box gizmo
			this.boundingBoxGizmo = new GameToolsDotNet.Rendering.DirectX.Gizmos.BoundingBox(new Vector4(this.boundingBox.Minimum, 0.0f), new Vector4(this.boundingBox.Maximum, 0.0f), new Color4(1.0f, 1.0f, 0.0f, 1.0f));

			// The gizmo is a yellow box spanning boundingBox with w set to 0. If it fails to
			// initialize, the whole setup returns false.
			if (!this.boundingBoxGizmo.InitializeGraphics(manager))
				return false;

			DebugLog.WriteLine(DebugLogLevel.Info, "Rendering resources initialized for " + this.GetFullTagPath());
			return true;
		}

        /// <summary>
        /// args[0] must be the model Matrix and args[1] a PrometheusRenderLayer; args[2], an
        /// instance datum, is optional. Every path returns true, including when resources are not
        /// ready yet or the model is culled.
        /// </summary>
        public bool DrawFrame(RenderManager manager, params object[] args)
        {
            if (!RenderState.EnsureResourcesAreInitializeAsync(manager))
                return true;


            PrometheusRenderer renderer = (PrometheusRenderer)manager;
            // Missing arguments, or arguments of other types, throw here.
            Matrix modelTransform = (Matrix)args[0];
            ShaderPassLayer shaderLayer = PrometheusRenderer.PrometheusRenderLayerToShaderPassLayer[(PrometheusRenderLayer)args[1]];
            // uint.MaxValue means there is no instance data, so culling is skipped.
            datum_index instanceDataDatum = args.Length > 2 ? (datum_index)args[2] : (datum_index)uint.MaxValue;

            // A culled model skips drawing but still reports success.
            if (this.UpdateCullingState(renderer, modelTransform, instanceDataDatum))
                return true;

            // Setup topology
            renderer.Device.ImmediateContext.InputAssembler.PrimitiveTopology = SharpDX.Direct3D.PrimitiveTopology.TriangleList;
			// The triangle-list topology matches the strips unpacked into lists at initialization.
			renderer.Device.ImmediateContext.OutputMerger.SetDepthStencilState(renderer.DepthStencilState);

			// Update world matrix
			renderer.UpdateWorldMatrix(modelTransform * renderer.Camera.ViewMatrix * renderer.ProjectionMatrix);

			// Only permutation 0 of each region is drawn. Its section is chosen by
			// renderLevelOfDetail, from SuperLow with l1 up to Hollywood with l6.
			for (int j = 0; j < this.regions.Count; j++)
			{
				// Get section data for the render model draw
				int sectionIndex = -1;

				switch (this.renderLevelOfDetail)
				{
					case RenderModelPermutationLod.SuperLow:
						sectionIndex = regions[j].permutations[0].l1_section_index;
						break;
					case RenderModelPermutationLod.Low:
						sectionIndex = regions[j].permutations[0].l2_section_index;
						break;
					case RenderModelPermutationLod.Medium:
						sectionIndex = regions[j].permutations[0].l3_section_index;
						break;
					case RenderModelPermutationLod.High:
						sectionIndex = regions[j].permutations[0].l4_section_index;
						break;
					case RenderModelPermutationLod.SuperHigh:
						sectionIndex = regions[j].permutations[0].l5_section_index;
						break;
					case RenderModelPermutationLod.Hollywood:
						sectionIndex = regions[j].permutations[0].l6_section_index;
						break;
				}

				// Update compression constants
				renderer.UpdateGeometryCompressionConstants(
					sections[sectionIndex].section_info.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_position),
					sections[sectionIndex].section_info.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_texcoord),
					compression_info.Count > 0 ? compression_info[0] : null);

				// Get vertex buffers for the section
				List<VertexBuffer> vertexBuffers = new List<VertexBuffer>();

				// Set vertex buffers
				for (int k = 0; k < this.sections[sectionIndex].render_data.section.vertex_buffers.Count; k++)
				{
					// The section's buffers take slots 0 to n-1 in order, and the list passed to
					// the shader mirrors that order. Each binding stride comes from the built-in
					// declaration's FixedStride for the buffer's type.
					renderer.Device.ImmediateContext.InputAssembler.SetVertexBuffers(
						k,
						new VertexBufferBinding()
						{
							Buffer = sections[sectionIndex].render_data.section.vertex_buffers[k].vertex_buffer.Buffer,
							Stride = VertexDeclaration.BuiltInVertexDeclarations[(int)sections[sectionIndex].render_data.section.vertex_buffers[k].vertex_buffer.Type].FixedStride,
							Offset = 0
						});

					vertexBuffers.Add(sections[sectionIndex].render_data.section.vertex_buffers[k].vertex_buffer);
				}

				// Set index buffer
				renderer.Device.ImmediateContext.InputAssembler.SetIndexBuffer(sections[sectionIndex].render_data.section.d3d_index_buffer, SharpDX.DXGI.Format.R16_UInt, 0);

				// PCA data is bound only for the sh_prt layer and only when prt_info[0] has LOD
				// data; otherwise the parts are drawn without it.
				if (shaderLayer == ShaderPassLayer.sh_prt && this.prt_info.Count > 0 && this.prt_info[0].lod_info.Count > 0)
				{
					// The LOD entry is 5 minus the level's integer value, clamped to the last
					// entry. With 3 entries, a value of 1 gives 4, which is clamped to 2; a value
					// of 4 gives 1.
					int lodLevel = (5 - (int)this.renderLevelOfDetail < this.prt_info[0].lod_info.Count) ? 5 - (int)this.renderLevelOfDetail : this.prt_info[0].lod_info.Count - 1;

					// These asserts act only in debug builds. In release a missing section entry
					// leaves the offset at -1.
					System.Diagnostics.Debug.Assert((this.prt_info[0].lod_info[lodLevel].section_info.Count > 0));

					int currentSectionDataOffset = -1;

					// If several entries name this section, the last one wins. The offset is
					// counted in vertices.
					for (int k = 0; k < this.prt_info[0].lod_info[lodLevel].section_info.Count; k++)
					{
						if (this.prt_info[0].lod_info[lodLevel].section_info[k].section_index == sectionIndex)
						{
							currentSectionDataOffset = this.prt_info[0].lod_info[lodLevel].section_info[k].pca_data_offset;
						}
					}

					System.Diagnostics.Debug.Assert((currentSectionDataOffset != -1));

					// The PCA buffer goes in the slot right after the section's buffers. Its byte
					// offset is the vertex offset times the declaration's Stride, so 120 times 16
					// gives 1920.
					renderer.Device.ImmediateContext.InputAssembler.SetVertexBuffers(
						vertexBuffers.Count,
						new VertexBufferBinding()
						{
							Buffer = this.prt_info[0].runtime_pca_data.Buffer,
							Stride = VertexDeclaration.BuiltInVertexDeclarations[(int)this.prt_info[0].runtime_pca_data.Type].FixedStride,
							Offset = currentSectionDataOffset * VertexDeclaration.BuiltInVertexDeclarations[(int)this.prt_info[0].runtime_pca_data.Type].Stride
						});

					// Adding the PCA buffer to the list keeps it in step with the slot it was
					// bound to.
					vertexBuffers.Add(this.prt_info[0].runtime_pca_data);
				}

				// Draw each part that should be drawn with the specified shader pass layer
				for (int l = 0; l < this.sections[sectionIndex].render_data.section.parts.Count; l++)
				{
					// Don't draw incompatible geometry
					if (this.sections[sectionIndex].render_data.section.parts[l].type == global_geometry_part_block_new.e_type.none ||
						this.sections[sectionIndex].render_data.section.parts[l].type == global_geometry_part_block_new.e_type.lightmap_only)
						continue;

					// Set model transform constants
					// Load identity matrix
					Matrix modelMatrix = Matrix.Transpose(Matrix.Identity);

					// The per-part model matrix is fixed at identity and its rows fill vertex
					// constants 50 to 52. Placement comes only from the world matrix set before
					// the region loop.
					renderer.HaloVertexShaderConstants.ShaderConstants[VSConstant.constant50] = modelMatrix.Row1;
					renderer.HaloVertexShaderConstants.ShaderConstants[VSConstant.constant51] = modelMatrix.Row2;
					renderer.HaloVertexShaderConstants.ShaderConstants[VSConstant.constant52] = modelMatrix.Row3;

					// Load shader info for each mesh part. Only do shader implementation #0
					shader_block shader = this.TagCacheOwner.GetTagInstance<shader_block>(this.materials[this.sections[sectionIndex].render_data.section.parts[l].material].shader.Datum);

					if (shader == null)
						continue;

					// A shader that is not ready, or that lacks this layer, skips only this part;
					// the other parts still draw.
					if (!shader.RenderState.EnsureResourcesAreInitializeAsync(renderer) || !shader.SupportsLayer(shaderLayer))
						continue;

					// Level 0 is always passed. lightmap_indirect maps to implementation 2 before
					// the shader is consulted.
					int implementationIndex = this.GetShaderPassImplementationIndex(0, shaderLayer, shader);

					// Create geometry classification flags
					GeometryClassification geometryClassification = vertex_shader_block.GetFixedGeometryClassification(this.sections[sectionIndex].section_info,
						this.sections[sectionIndex].render_data.section.parts[l]);

					// The remaining constants are flushed and the indexed draw issued only when
					// the shader accepts the frame. The draw uses the adjusted start and length
					// with base vertex 0.
					if (shader.DrawFrame(renderer, shaderLayer, geometryClassification, implementationIndex, vertexBuffers.ToArray(), null, instanceDataDatum))
					{
						// Update remaining shader constants
						renderer.HaloVertexShaderConstants.DrawFrame(renderer, true);
						renderer.GenericPixelShaderConstants.DrawFrame(renderer, true);

						renderer.Device.ImmediateContext.DrawIndexed(
							sections[sectionIndex].render_data.section.parts[l].adjustedStripLength,
							sections[sectionIndex].render_data.section.parts[l].adjustedStripStartIndex,
							0);
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Draws nothing directly. For the logic_updates layer only, it queues one callback per
		/// drawable part into the queue named by that part's material datum. The callback is later
		/// invoked with a renderer and layer, and the layer is mapped to a shader pass layer at
		/// that point.
		/// </summary>
		public void DrawRenderModelRegion(PrometheusRenderer renderer, PrometheusRenderLayer shaderLayer,
			int regionIndex, int permutationIndex, RenderModelPermutationLod lod, Matrix transform, datum_index instanceDataDatum, AnimationPlaybackData animationData)
		{
			if (!RenderState.EnsureResourcesAreInitializeAsync(renderer))
				return;

			// Return if the render layer is not supported
			if (shaderLayer != PrometheusRenderLayer.logic_updates)
				return;

			// Get section data for the render model draw
			int sectionIndex = -1;

			// Unlike DrawFrame, the section here comes from the given region, permutation and lod
			// rather than from permutation 0 and renderLevelOfDetail.
			switch (lod)
			{
				case RenderModelPermutationLod.SuperLow:
					sectionIndex = regions[regionIndex].permutations[permutationIndex].l1_section_index;
					break;
				case RenderModelPermutationLod.Low:
					sectionIndex = regions[regionIndex].permutations[permutationIndex].l2_section_index;
					break;
				case RenderModelPermutationLod.Medium:
					sectionIndex = regions[regionIndex].permutations[permutationIndex].l3_section_index;
					break;
				case RenderModelPermutationLod.High:
					sectionIndex = regions[regionIndex].permutations[permutationIndex].l4_section_index;
					break;
				case RenderModelPermutationLod.SuperHigh:
					sectionIndex = regions[regionIndex].permutations[permutationIndex].l5_section_index;
					break;
				case RenderModelPermutationLod.Hollywood:
					sectionIndex = regions[regionIndex].permutations[permutationIndex].l6_section_index;
					break;
			}

			// Enqueue all parts that need to be drawn
			for (int i = 0; i < this.sections[sectionIndex].render_data.section.parts.Count; i++)
			{
				// Don't draw incompatible geometry
				if (this.sections[sectionIndex].render_data.section.parts[i].type == global_geometry_part_block_new.e_type.none ||
					this.sections[sectionIndex].render_data.section.parts[i].type == global_geometry_part_block_new.e_type.lightmap_only)
					continue;

				// The lambda must capture a per-iteration copy, because a C# for loop shares one
				// variable i across iterations. Capturing i directly would make every callback see
				// its final value.
				int partIndex = i;

				// Enqueue mesh
				datum_index shaderDatum = this.materials[this.sections[sectionIndex].render_data.section.parts[i].material].RenderQueueDatum;

				// Parts whose material got no queue datum at initialization are not queued.
				if (shaderDatum != (datum_index)uint.MaxValue)
				{
					// The callback captures the section, part, lod, transform, instance datum and
					// animation data as they were when it was queued.
					renderer.GeometryRenderQueue[shaderDatum].Enqueue((_renderer, layer) =>
						this.DrawRenderModelPart(_renderer, PrometheusRenderer.PrometheusRenderLayerToShaderPassLayer[layer], sectionIndex, partIndex, lod, transform, instanceDataDatum, animationData));
				}
			}
		}

		/// <summary>
		/// Sets up all device state for a single part, because queued parts may run in any order
		/// among other draws. It returns before touching the device if the shader is missing, not
		/// ready or lacks the layer.
		/// </summary>
		private void DrawRenderModelPart(PrometheusRenderer renderer, ShaderPassLayer shaderLayer, int sectionIndex, int partIndex, RenderModelPermutationLod lod, Matrix transform, datum_index instanceDataDatum, AnimationPlaybackData animationData)
		{
			// Load shader info for each mesh part. Only do shader implementation #0
			shader_block shader = this.TagCacheOwner.GetTagInstance<shader_block>(this.materials[this.sections[sectionIndex].render_data.section.parts[partIndex].material].shader.Datum);

			if (shader == null || !shader.RenderState.EnsureResourcesAreInitializeAsync(renderer) || !shader.SupportsLayer(shaderLayer))
				return;

			// Update compression constants
			renderer.UpdateGeometryCompressionConstants(
				sections[sectionIndex].section_info.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_position),
				sections[sectionIndex].section_info.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_texcoord),
				compression_info.Count > 0 ? compression_info[0] : null);

			// The world matrix is set per part from the captured transform rather than once per
			// region.
			renderer.UpdateWorldMatrix(transform * renderer.Camera.ViewMatrix * renderer.ProjectionMatrix);

			// Get vertex buffers for the section
			List<VertexBuffer> vertexBuffers = new List<VertexBuffer>();

			// Set vertex buffers
			for (int k = 0; k < this.sections[sectionIndex].render_data.section.vertex_buffers.Count; k++)
			{
				renderer.Device.ImmediateContext.InputAssembler.SetVertexBuffers(
					k,
					new VertexBufferBinding()
					{
						Buffer = sections[sectionIndex].render_data.section.vertex_buffers[k].vertex_buffer.Buffer,
						Stride = VertexDeclaration.BuiltInVertexDeclarations[(int)sections[sectionIndex].render_data.section.vertex_buffers[k].vertex_buffer.Type].FixedStride,
						Offset = 0
					});

				vertexBuffers.Add(sections[sectionIndex].render_data.section.vertex_buffers[k].vertex_buffer);
			}

			// Set index buffer
			renderer.Device.ImmediateContext.InputAssembler.SetIndexBuffer(sections[sectionIndex].render_data.section.d3d_index_buffer, SharpDX.DXGI.Format.R16_UInt, 0);

			// Unlike DrawFrame, a PRT pass here returns without drawing when there is no PRT LOD
			// data.
			if (shaderLayer == ShaderPassLayer.sh_prt)
			{
				if (this.prt_info.Count == 0 || this.prt_info[0].lod_info.Count == 0)
					return;

				// This uses the same clamp as DrawFrame, applied to the lod captured at queue
				// time.
				int lodLevel = (5 - (int)lod < this.prt_info[0].lod_info.Count) ? 5 - (int)lod : this.prt_info[0].lod_info.Count - 1;

				System.Diagnostics.Debug.Assert((this.prt_info[0].lod_info[lodLevel].section_info.Count > 0));

				int currentSectionDataOffset = -1;

				for (int k = 0; k < this.prt_info[0].lod_info[lodLevel].section_info.Count; k++)
				{
					if (this.prt_info[0].lod_info[lodLevel].section_info[k].section_index == sectionIndex)
					{
						currentSectionDataOffset = this.prt_info[0].lod_info[lodLevel].section_info[k].pca_data_offset;
					}
				}

				System.Diagnostics.Debug.Assert((currentSectionDataOffset != -1));

				renderer.Device.ImmediateContext.InputAssembler.SetVertexBuffers(
					vertexBuffers.Count,
					new VertexBufferBinding()
					{
						Buffer = this.prt_info[0].runtime_pca_data.Buffer,
						Stride = VertexDeclaration.BuiltInVertexDeclarations[(int)this.prt_info[0].runtime_pca_data.Type].FixedStride,
						Offset = currentSectionDataOffset * VertexDeclaration.BuiltInVertexDeclarations[(int)this.prt_info[0].runtime_pca_data.Type].Stride
					});

				vertexBuffers.Add(this.prt_info[0].runtime_pca_data);
			}

			// Set model transform constants
			// Load identity matrix
			Matrix modelMatrix = Matrix.Transpose(Matrix.Identity);

			// Identity rows go into constants 50 to 52, as in DrawFrame.
			renderer.HaloVertexShaderConstants.ShaderConstants[VSConstant.constant50] = modelMatrix.Row1;
			renderer.HaloVertexShaderConstants.ShaderConstants[VSConstant.constant51] = modelMatrix.Row2;
			renderer.HaloVertexShaderConstants.ShaderConstants[VSConstant.constant52] = modelMatrix.Row3;

			// Level 0 is always requested, with lightmap_indirect mapped to implementation 2.
			int implementationIndex = this.GetShaderPassImplementationIndex(0, shaderLayer, shader);

			// Create geometry classification flags
			GeometryClassification geometryClassification = vertex_shader_block.GetFixedGeometryClassification(this.sections[sectionIndex].section_info,
				this.sections[sectionIndex].render_data.section.parts[partIndex]);

			// The part is drawn only when the shader accepts the frame, using its adjusted index
			// range.
			if (shader.DrawFrame(renderer, shaderLayer, geometryClassification, implementationIndex, vertexBuffers.ToArray(), null, instanceDataDatum))
			{
				// Update remaining shader constants
				renderer.HaloVertexShaderConstants.DrawFrame(renderer, true);
				renderer.GenericPixelShaderConstants.DrawFrame(renderer, true);

				renderer.Device.ImmediateContext.DrawIndexed(
					sections[sectionIndex].render_data.section.parts[partIndex].adjustedStripLength,
					sections[sectionIndex].render_data.section.parts[partIndex].adjustedStripStartIndex,
					0);
			}
		}

		/// <summary>
		/// The render state is reset before the exception is thrown, so the reset still takes
		/// effect.
		/// </summary>
		public void CleanupGraphics(RenderManager manager, object context = null)
		{
			this.RenderState.ResetState();
			throw new NotSupportedException();
		}

		/// <summary>
		/// Always throws NotSupportedException.
		/// </summary>
		public bool DoClippingTest(RenderManager manager, FastBoundingBox viewBox, object context = null)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Always throws NotSupportedException.
		/// </summary>
		public void DrawObjectPropertiesUI(RenderManager manager, object context = null)
		{
			throw new NotSupportedException();
		}

		public void CacheRawData(ISerializationContext context, EngineVersion version, SerializationFlags flags)
		{
			if (flags.HasFlag(SerializationFlags.Operation_Decompile))
			{
				for (int i = 0; i < sections.Count; i++)
				{
					// Skip blocks stored outside the current cache file
					if (version == EngineVersion.Halo2Xbox && ResourceMapCache.GetCacheFileLocationForOffset(sections[i].geometry_block_info.block_offset) != 0)
						continue;

					// The offset and size must be read here, before the two lines below zero them.
					sections[i].geometry_block_info.raw_data = new TagData(context.LocateRawData(sections[i].geometry_block_info.block_offset, sections[i].geometry_block_info.block_size));

					// Erase the block info because we've moved it to the heap from the raw page
					sections[i].geometry_block_info.block_offset = 0;
					sections[i].geometry_block_info.block_size = 0;
				}

				for (int i = 0; i < prt_info.Count; i++)
				{
					// Skip blocks stored outside the current cache file
					if (version == EngineVersion.Halo2Xbox && ResourceMapCache.GetCacheFileLocationForOffset(prt_info[i].geometry_block_info.block_offset) != 0)
						continue;

					prt_info[i].geometry_block_info.raw_data = new TagData(context.LocateRawData(prt_info[i].geometry_block_info.block_offset, prt_info[i].geometry_block_info.block_size));

					// Erase the block info because we've moved it to the heap from the raw page
					prt_info[i].geometry_block_info.block_offset = 0;
					prt_info[i].geometry_block_info.block_size = 0;
				}
			}
			else
			{
				for (int i = 0; i < sections.Count; i++)
				{
					// An empty raw_data is filled from the block's offset and size; data already
					// present is left as it is.
					if (sections[i].geometry_block_info.raw_data.Size == 0)
						sections[i].geometry_block_info.raw_data = new TagData(context.LocateRawData(sections[i].geometry_block_info.block_offset, sections[i].geometry_block_info.block_size));
				}

                for (int i = 0; i < prt_info.Count; i++)
                {
                    if (prt_info[i].geometry_block_info.raw_data.Size == 0)
                        prt_info[i].geometry_block_info.raw_data = new TagData(context.LocateRawData(prt_info[i].geometry_block_info.block_offset, prt_info[i].geometry_block_info.block_size));
                }
            }
		}

        /// <summary>
        /// Returns false without culling when there is no instance. Otherwise it builds a frustum
        /// from model times view times projection, so the model-space boundingBox can be tested
        /// directly. It stores the result in the instance's IsCulled and returns it.
        /// </summary>
        public bool UpdateCullingState(PrometheusRenderer renderer, Matrix modelTransform, datum_index instanceDataDatum)
        {
            if (instanceDataDatum == (datum_index)uint.MaxValue)
                return false;

            ObjectInstanceData instanceData = renderer.ActiveScenario.ObjectInstanceDataTable[instanceDataDatum];

            // Update model visibility state
            BoundingFrustum frustum = new BoundingFrustum(modelTransform * renderer.Camera.ViewMatrix * renderer.ProjectionMatrix);
            instanceData.IsCulled = !frustum.Intersects(ref boundingBox);

            return instanceData.IsCulled;
        }

		/// <summary>
		/// Both callers pass 0 for the level. Layers other than lightmap_indirect defer to the
		/// shader's own choice of implementation.
		/// </summary>
		private int GetShaderPassImplementationIndex(int lod, ShaderPassLayer layer, shader_block shader)
		{
			switch (layer)
			{
				case ShaderPassLayer.lightmap_indirect:
					return 2;
			}

			return shader.GetShaderPassImplementationIndexForLayer(lod, layer);
		}
	}
}
