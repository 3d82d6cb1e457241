/*
 * Builds the raw byte image of Halo 2 Xbox geometry blocks for BSP sections, water, decorators,
 * lightmap buckets, render model sections and PRT data, and stores each image in a block info's
 * raw_data. Every writer uses the same frame. It writes a "blkh" tag and a 4-byte size
 * placeholder, reserves a fixed number of zero bytes for a header, appends "rsrc"-tagged resources
 * and ends with "blkf". It then goes back to fill in the size and, in most methods, serializes a
 * header struct over the reserved bytes. The two private helpers append tag-block or tag-data
 * resources and add a matching entry to blockInfo.resources, with offsets measured from the end of
 * the header.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using GameToolsDotNet.Rendering.Vertex;
using Mutation.Halo.Geometry;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.Tags;

namespace Mutation.Halo.TagGroups.Code.Geometry
{
	/// <summary>
	/// Holds only static methods. Each public method creates its own stream, writer and Halo2Xbox
	/// serializer, so calls share nothing except the tag objects passed in, which they modify in
	/// place.
	/// </summary>
	public class GeometryWriter
	{
		/// <summary>
		/// Writes a BSP section block with a 68-byte header. It writes the section's tag blocks and
		/// mopp code, rebuilds the vertex buffer descriptors from the compression and lighting
		/// flags, and then writes one vertex stream per descriptor before serializing geometryData
		/// into the header.
		/// </summary>
		public static void WriteGeometryBlockForBSPGeometry(global_geometry_section_info_struct_block geometryInfo, global_geometry_block_info_struct_block blockInfo, global_geometry_section_struct_block geometryData)
		{
			MemoryStream stream = new MemoryStream();
			TagDataWriter writer = new TagDataWriter(stream);

			TagDataSerializer serializer = new TagDataSerializer(EngineVersion.Halo2Xbox);

			// Cleared before anything is written. Each helper call and each vertex buffer below
			// appends one entry, so the list ends up in stream order, and repeated calls do not
			// pile up stale entries.
			blockInfo.resources.Clear();

			// A 4-byte tag comes first, then a 4-byte size placeholder at offset 4 that is filled
			// in at the end, then 68 zero bytes reserved for the serialized header.
			writer.Write(new GroupTag("blkh"));
			writer.Write(0);
			writer.Write(new byte[68]);

			// The short argument becomes the resource's primary_locator and tells which header
			// field owns the data. The alignment argument pads the stream so the data after the
			// "rsrc" tag starts on that boundary. An empty block writes nothing and adds no entry.
			WriteResourceTagBlock(writer, serializer, 00, 4, geometryData.parts, blockInfo, 68);
			WriteResourceTagBlock(writer, serializer, 08, 4, geometryData.subparts, blockInfo, 68);
			// Visibility bounds use a 16-byte boundary. For example, at position 100, (100+4)%16
			// is 8, so 8 pad bytes are written, the tag goes at 108 and the data starts at 112.
			if (geometryData.visibility_bounds.Count > 0)
				WriteResourceTagBlock(writer, serializer, 16, 16, geometryData.visibility_bounds, blockInfo, 68);
			WriteResourceTagBlock(writer, serializer, 32, 4, geometryData.strip_indices, blockInfo, 68);
			// WriteResourceTagData has no empty check, so this runs even when the mopp code has no
			// bytes and then records a zero-size entry.
			WriteResourceTagData(writer, serializer, PrimaryLocatorBlockType.VisibilityMoppCode, 16, geometryData.visibility_mopp_code, blockInfo, 68);
			WriteResourceTagBlock(writer, serializer, 48, 4, geometryData.mopp_reorder_table, blockInfo, 68);

			// The descriptors are regenerated from the flags rather than taken from the input.
			// Their order in the list sets each buffer's secondary_locator and the order the
			// vertex streams follow in the stream.
			geometryData.vertex_buffers.Clear();
			// Type and stride depend on the compression flag, for example stride 6 with
			// compressed_position and 12 without. Each type code is cast to XboxVertexBufferType
			// in the switch below and must match a case there, or NotSupportedException is thrown.
			geometryData.vertex_buffers.Add(new global_geometry_section_vertex_buffer_block {vertex_buffer = new VertexBuffer {Type = (byte)(geometryInfo.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_position) ? 2 : 1), Stride = (byte)(geometryInfo.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_position) ? 6 : 12), Remaining = new byte[30]}});
			geometryData.vertex_buffers.Add(new global_geometry_section_vertex_buffer_block {vertex_buffer = new VertexBuffer {Type = (byte)(geometryInfo.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_texcoord) ? 25 : 24), Stride = (byte)(geometryInfo.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_texcoord) ? 4 : 8), Remaining = new byte[30]}});
			geometryData.vertex_buffers.Add(new global_geometry_section_vertex_buffer_block {vertex_buffer = new VertexBuffer {Type = 27, Stride = 12, Remaining = new byte[30]}});
			// Lightmap texcoord and incident radiosity buffers are only added when the section's
			// lighting flags request them, so the buffer count here ranges from three to five.
			if (geometryInfo.section_lighting_flags.HasFlag(global_geometry_section_info_struct_block.b_section_lighting_flags.has_lm_texcoords))
				geometryData.vertex_buffers.Add(new global_geometry_section_vertex_buffer_block {vertex_buffer = new VertexBuffer {Type = (byte)(geometryInfo.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_secondary_texcoord) ? 31 : 30), Stride = (byte)(geometryInfo.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_secondary_texcoord) ? 4 : 8), Remaining = new byte[30]}});
			if (geometryInfo.section_lighting_flags.HasFlag(global_geometry_section_info_struct_block.b_section_lighting_flags.has_lm_inc__rad))
				geometryData.vertex_buffers.Add(new global_geometry_section_vertex_buffer_block {vertex_buffer = new VertexBuffer {Type = 48, Stride = 4, Remaining = new byte[30]}});

			// Lightmap colors and PRT get no buffer in this path. These checks fire only in debug
			// builds; release builds ignore those flags.
			Debug.Assert(!geometryInfo.section_lighting_flags.HasFlag(global_geometry_section_info_struct_block.b_section_lighting_flags.has_lm_colors));
			Debug.Assert(!geometryInfo.section_lighting_flags.HasFlag(global_geometry_section_info_struct_block.b_section_lighting_flags.has_lm_prt));

			// The descriptor list itself is written with locator 56. The vertex streams below
			// reuse 56 as primary_locator and put the buffer index in secondary_locator, which
			// pairs each stream with its descriptor.
			WriteResourceTagBlock(writer, serializer, 56, 4, geometryData.vertex_buffers, blockInfo, 68);

			// Only the first compression entry is used. When there is none, texcoords fall back to
			// bounds of -1 to 1 and SerializePosition receives null.
			global_geometry_compression_info_block compressionInfo = geometryInfo.compression_info.Count > 0 ? geometryInfo.compression_info[0] : null;
			for (int i = 0; i < geometryData.vertex_buffers.Count; i++)
			{
				// Same padding rule as the helpers, with a fixed 4-byte boundary, so the data
				// after the 4-byte tag is 4-aligned. At position 78, (78+4)%4 is 2, which gives 2
				// pad bytes; a result of 4 means already aligned, and nothing is written.
				int alignment = 4 - (((int)writer.BaseStream.Position + 4) % 4);
				if (alignment != 4)
					writer.Write(new byte[alignment]);

				writer.Write(new GroupTag("rsrc"));

				// offset is the first data byte after the tag. The entry's size is the distance
				// from here to the stream position once the vertex loop finishes.
				int offset = (int)writer.BaseStream.Position;
				// Every stream walks all of raw_vertices, so each stream holds one element per
				// vertex in the same vertex order.
				switch ((XboxVertexBufferType)geometryData.vertex_buffers[i].vertex_buffer.Type)
				{
					case XboxVertexBufferType.Position_Uncompressed:
					case XboxVertexBufferType.Position_Compressed:
						bool compressed = geometryInfo.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_position);
						for (int k = 0; k < geometryData.raw_vertices.Count; k++)
							MeshUtilities.SerializePosition(writer, geometryData.raw_vertices[k].position.ToVector3(), compressed, compressionInfo);
						break;
					case XboxVertexBufferType.NormalBinormalTangent_Compressed:
						for (int k = 0; k < geometryData.raw_vertices.Count; k++)
						{
							// Normal, binormal and tangent are each packed into one 32-bit value,
							// three values per vertex.
							writer.Write(VertexHelper.Pack_R11G11B10_Float(geometryData.raw_vertices[k].normal.ToVector3()));
							writer.Write(VertexHelper.Pack_R11G11B10_Float(geometryData.raw_vertices[k].binormal.ToVector3()));
							writer.Write(VertexHelper.Pack_R11G11B10_Float(geometryData.raw_vertices[k].tangent.ToVector3()));
						}
						break;
					case XboxVertexBufferType.Texcoord_Uncompressed:
					case XboxVertexBufferType.Texcoord_Compressed:
						bool compressed2 = geometryInfo.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_texcoord);
						RealBounds xBounds = compressionInfo != null ? compressionInfo.texcoord_bounds_x : new RealBounds(-1.0f, 1.0f);
						RealBounds yBounds = compressionInfo != null ? compressionInfo.texcoord_bounds_y : new RealBounds(-1.0f, 1.0f);
						for (int k = 0; k < geometryData.raw_vertices.Count; k++)
							MeshUtilities.SerializeTexcoord(writer, geometryData.raw_vertices[k].texcoord.ToVector2(), compressed2, xBounds, yBounds);
						break;
					case XboxVertexBufferType.SecondaryTexcoord_Uncompressed:
					case XboxVertexBufferType.SecondaryTexcoord_Compressed:
						bool lm_compressed = geometryInfo.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_secondary_texcoord);
						RealBounds lm_xBounds = compressionInfo != null ? compressionInfo.secondary_texcoord_bounds_x : new RealBounds(-1.0f, 1.0f);
						RealBounds lm_yBounds = compressionInfo != null ? compressionInfo.secondary_texcoord_bounds_y : new RealBounds(-1.0f, 1.0f);
						for (int k = 0; k < geometryData.raw_vertices.Count; k++)
							MeshUtilities.SerializeTexcoord(writer, geometryData.raw_vertices[k].primary_lightmap_texcoord.ToVector2(), lm_compressed, lm_xBounds, lm_yBounds);
						break;
					case XboxVertexBufferType.IncidentRadiosity_Compressed:
						for (int k = 0; k < geometryData.raw_vertices.Count; k++)
							writer.Write(VertexHelper.Pack_R11G11B10_Float(geometryData.raw_vertices[k].primary_lightmap_incident_direction.ToVector3()));
						break;
					default:
						// A descriptor type with no case here stops the whole write, leaving
						// blockInfo.resources partly rebuilt and raw_data unchanged.
						throw new NotSupportedException();
				}

				// resource_data_offset subtracts the 8 bytes of tag and size field plus the
				// 68-byte header, so it is counted from the first byte after the header. Data
				// placed right after the header and its "rsrc" tag sits at 80 and gets offset 4.
				blockInfo.resources.Add(
					 new global_geometry_block_resource_block()
					 {
						 type = global_geometry_block_resource_block.e_type.vertex_buffer,
						 primary_locator = 56,
						 secondary_locator = (short)i,
						 resource_data_size = (int)writer.BaseStream.Position - offset,
						 resource_data_offset = offset - 8 - 68
					 }
				);
			}

			writer.Write(new GroupTag("blkf"));

			// resource_data_size leaves out the header and 12 bytes of framing: the opening tag,
			// the size field and the closing "blkf".
			blockInfo.section_data_size = 68;
			blockInfo.resource_data_size = (int)stream.Length - blockInfo.section_data_size - 12;
			blockInfo.owner_tag = uint.MaxValue;
			blockInfo.owner_tag_section_offset = 36;
			blockInfo.postprocessing_flags = global_geometry_block_info_struct_block.b_postprocessing_flags.geometry_postprocessed;
			blockInfo.runtime_geometry_cache_datum = -1;

			// Seeks back to fill in the size placeholder. This leaves the stream at offset 8, so
			// the serializer below writes the header struct over the reserved zero bytes.
			writer.BaseStream.Position = 4;
			writer.Write(blockInfo.resource_data_size);

			// Serialized last, so the header reflects the vertex_buffers list rebuilt above.
			serializer.SerializeBlock(writer, SerializationFlags.FileType_GeometryDataBlock, geometryData);

			// ToArray copies the whole stream no matter where the current position is.
			blockInfo.raw_data = new TagData(stream.ToArray());
		}

		/// <summary>
		/// Writes a water section with a 68-byte header: strip indices, the existing vertex buffer
		/// descriptors (not rebuilt here) and uncompressed positions. Resource entries are appended
		/// to whatever blockInfo.resources already holds.
		/// </summary>
		public static void WriteGeometryBlockForBSPWater(global_geometry_block_info_struct_block blockInfo, global_geometry_section_struct_block geometryData)
		{
			MemoryStream stream = new MemoryStream();
			TagDataWriter writer = new TagDataWriter(stream);

			TagDataSerializer serializer = new TagDataSerializer(EngineVersion.Halo2Xbox);

			writer.Write(new GroupTag("blkh"));
			writer.Write(0);
			writer.Write(new byte[68]);

			WriteResourceTagBlock(writer, serializer, 32, 4, geometryData.strip_indices, blockInfo, 68);
			WriteResourceTagBlock(writer, serializer, 56, 4, geometryData.vertex_buffers, blockInfo, 68);

			for (int i = 0; i < geometryData.vertex_buffers.Count; i++)
			{
				int alignment = 4 - (((int)writer.BaseStream.Position + 4) % 4);
				if (alignment != 4)
					writer.Write(new byte[alignment]);

				writer.Write(new GroupTag("rsrc"));

				int offset = (int)writer.BaseStream.Position;
				// Only Position_Uncompressed descriptors receive data. Any other type still gets
				// padding, an "rsrc" tag and a zero-size entry.
				if ((XboxVertexBufferType)geometryData.vertex_buffers[i].vertex_buffer.Type == XboxVertexBufferType.Position_Uncompressed)
				{
					for (int k = 0; k < geometryData.raw_vertices.Count; k++)
						MeshUtilities.SerializePosition(writer, geometryData.raw_vertices[k].position.ToVector3(), false, null);
					// raw_vertices is emptied once its positions are written, so later descriptors
					// and the header serialized below see no raw vertices.
					geometryData.raw_vertices.Clear();
				}

				blockInfo.resources.Add(
					 new global_geometry_block_resource_block()
					 {
						 type = global_geometry_block_resource_block.e_type.vertex_buffer,
						 primary_locator = 56,
						 secondary_locator = (short)i,
						 resource_data_size = (int)writer.BaseStream.Position - offset,
						 resource_data_offset = offset - 8 - 68
					 }
				);
			}

			writer.Write(new GroupTag("blkf"));

			blockInfo.section_data_size = 68;
			// Same size rule as the section writer: the stream length minus the 68-byte header and
			// 12 bytes of framing.
			blockInfo.resource_data_size = (int)stream.Length - blockInfo.section_data_size - 12;
			blockInfo.owner_tag = uint.MaxValue;
			blockInfo.owner_tag_section_offset = -8;
			blockInfo.postprocessing_flags = global_geometry_block_info_struct_block.b_postprocessing_flags.geometry_postprocessed;
			blockInfo.runtime_geometry_cache_datum = -1;

			writer.BaseStream.Position = 4;
			writer.Write(blockInfo.resource_data_size);

			serializer.SerializeBlock(writer, SerializationFlags.FileType_GeometryDataBlock, geometryData);

			blockInfo.raw_data = new TagData(stream.ToArray());
		}

		/// <summary>
		/// Writes decorator cache data with a 136-byte header. Placements and decal and sprite tag
		/// blocks come first, then one vertex stream for decals and one for sprites, each only when
		/// that vertex list is non-empty.
		/// </summary>
		public static void WriteGeometryBlockForBSPDecorators(global_geometry_block_info_struct_block blockInfo, decorator_cache_block_data_block geometryData)
		{
			MemoryStream stream = new MemoryStream();
			TagDataWriter writer = new TagDataWriter(stream);

			TagDataSerializer serializer = new TagDataSerializer(EngineVersion.Halo2Xbox);

			writer.Write(new GroupTag("blkh"));
			writer.Write(0);
			writer.Write(new byte[136]);

			// Pairs each created buffer with the header locator that becomes its primary_locator,
			// 24 for decals and 88 for sprites.
			var vertexBuffers = new List<(short, VertexBuffer)>();

			WriteResourceTagBlock(writer, serializer, 0, 4, geometryData.placements, blockInfo, 136);
			WriteResourceTagBlock(writer, serializer, 8, 4, geometryData.decal_vertices, blockInfo, 136);
			WriteResourceTagBlock(writer, serializer, 16, 4, geometryData.decal_indices, blockInfo, 136);

			if (geometryData.decal_vertices.Count > 0)
			{
				// The descriptor is stored on geometryData, so the header serialized at the end
				// includes it.
				geometryData.decal_vertex_buffer = new VertexBuffer {Type = 53, Stride = 20, Remaining = new byte[30] };
				vertexBuffers.Add(((short)24, geometryData.decal_vertex_buffer));
			}

			WriteResourceTagBlock(writer, serializer, 72, 4, geometryData.sprite_vertices, blockInfo, 136);
			WriteResourceTagBlock(writer, serializer, 80, 4, geometryData.sprite_indices, blockInfo, 136);

			if (geometryData.sprite_vertices.Count > 0)
			{
				geometryData.sprite_vertex_buffer = new VertexBuffer { Type = 55, Stride = 28, Remaining = new byte[30] };
				vertexBuffers.Add(((short)88, geometryData.sprite_vertex_buffer));
			}

			// Streams follow the list order, decals before sprites, and each is padded to a 4-byte
			// boundary after its tag.
			for (int i = 0; i < vertexBuffers.Count; i++)
			{
				int alignment = 4 - (((int)writer.BaseStream.Position + 4) % 4);
				if (alignment != 4)
					writer.Write(new byte[alignment]);

				writer.Write(new GroupTag("rsrc"));

				int offset = (int)writer.BaseStream.Position;
				switch ((XboxVertexBufferType)vertexBuffers[i].Item2.Type)
				{
					case XboxVertexBufferType.DecalDecoratorVertex:
						for (int j = 0; j < geometryData.decal_vertices.Count; j++)
						{
							// Each decal vertex is its position, then the texcoord as two
							// signed-normalized 16-bit values, then its color.
							writer.Write(geometryData.decal_vertices[j].position);
							writer.Write(VertexHelper.FloatToSNorm16(geometryData.decal_vertices[j].texcoord_0.x));
							writer.Write(VertexHelper.FloatToSNorm16(geometryData.decal_vertices[j].texcoord_0.y));
							writer.Write(geometryData.decal_vertices[j].color);
						}
						break;
					case XboxVertexBufferType.SpriteDecoratorVertex_Compressed:
						for (int j = 0; j < geometryData.sprite_vertices.Count; j++)
						{
							// Each sprite vertex is its position, offset and axis packed into one
							// 32-bit value each, the texcoord as two signed-normalized 16-bit
							// values, then its color.
							writer.Write(geometryData.sprite_vertices[j].position);
							writer.Write(VertexHelper.Pack_R11G11B10_Float(geometryData.sprite_vertices[j].offset.ToVector3()));
							writer.Write(VertexHelper.Pack_R11G11B10_Float(geometryData.sprite_vertices[j].axis.ToVector3()));
							writer.Write(VertexHelper.FloatToSNorm16(geometryData.sprite_vertices[j].texcoord.x));
							writer.Write(VertexHelper.FloatToSNorm16(geometryData.sprite_vertices[j].texcoord.y));
							writer.Write(geometryData.sprite_vertices[j].color);
						}
						break;
					default:
						throw new NotSupportedException();
				}

				blockInfo.resources.Add(
					 new global_geometry_block_resource_block()
					 {
						 type = global_geometry_block_resource_block.e_type.vertex_buffer,
						 primary_locator = vertexBuffers[i].Item1,
						 secondary_locator = -1,
						 resource_data_size = (int)writer.BaseStream.Position - offset,
						 resource_data_offset = offset - 8 - 136
					 }
				);
			}

			writer.Write(new GroupTag("blkf"));

			blockInfo.section_data_size = 136;
			blockInfo.resource_data_size = (int)stream.Length - blockInfo.section_data_size - 12;
			blockInfo.owner_tag = uint.MaxValue;
			blockInfo.owner_tag_section_offset = 36;
			blockInfo.postprocessing_flags = global_geometry_block_info_struct_block.b_postprocessing_flags.geometry_postprocessed;
			blockInfo.runtime_geometry_cache_datum = -1;

			writer.BaseStream.Position = 4;
			writer.Write(blockInfo.resource_data_size);

			// Writes the decorator header over the 136 reserved bytes, since the stream is left at
			// offset 8 after the size is filled in.
			serializer.SerializeBlock(writer, SerializationFlags.FileType_GeometryDataBlock, geometryData);

			blockInfo.raw_data = new TagData(stream.ToArray());
		}

		/// <summary>
		/// Writes a lightmap bucket block with an 8-byte header that is filled by hand, not
		/// serialized. The descriptors are built locally, stored only as a tag-block resource, and
		/// entries are appended to geometry_block_info.resources without clearing it.
		/// </summary>
		public static void WriteGeometryBlockForLightmapGeometryBucket(lightmap_vertex_buffer_bucket_block geometryBucket)
		{
			MemoryStream stream = new MemoryStream();
			TagDataWriter writer = new TagDataWriter(stream);

			TagDataSerializer serializer = new TagDataSerializer(EngineVersion.Halo2Xbox);

			writer.Write(new GroupTag("blkh"));
			writer.Write(0);
			writer.Write(new byte[8]);

			tag_block<global_geometry_section_vertex_buffer_block> vertexBuffers = new tag_block<global_geometry_section_vertex_buffer_block>();
			// Both slots always exist, incident direction at index 0 and color at index 1, so each
			// slot's secondary_locator stays the same. A slot whose flag is off gets a type 0,
			// stride 0 placeholder.
			if (geometryBucket.flags.HasFlag(lightmap_vertex_buffer_bucket_block.b_flags.incident_direction))
				vertexBuffers.Add(new global_geometry_section_vertex_buffer_block { vertex_buffer = new VertexBuffer {Type = 48, Stride = 4, Remaining = new byte[30] } });
			else
				vertexBuffers.Add(new global_geometry_section_vertex_buffer_block { vertex_buffer = new VertexBuffer { Type = 0, Stride = 0, Remaining = new byte[30] } });

			if (geometryBucket.flags.HasFlag(lightmap_vertex_buffer_bucket_block.b_flags.color))
				vertexBuffers.Add(new global_geometry_section_vertex_buffer_block { vertex_buffer = new VertexBuffer {Type = 47, Stride = 3, Remaining = new byte[30] } });
			else
				vertexBuffers.Add(new global_geometry_section_vertex_buffer_block { vertex_buffer = new VertexBuffer { Type = 0, Stride = 0, Remaining = new byte[30] } });

			WriteResourceTagBlock(writer, serializer, 0, 4, vertexBuffers, geometryBucket.geometry_block_info, 8);

			for (int i = 0; i < vertexBuffers.Count; i++)
			{
				// Placeholders are skipped entirely: no padding, tag or resource entry, though
				// they still count in the header's descriptor count.
				if (vertexBuffers[i].vertex_buffer.Stride == 0)
					continue;

				int alignment = 4 - (((int)writer.BaseStream.Position + 4) % 4);
				if (alignment != 4)
					writer.Write(new byte[alignment]);

				writer.Write(new GroupTag("rsrc"));

				int offset = (int)writer.BaseStream.Position;
				switch ((XboxVertexBufferType)vertexBuffers[i].vertex_buffer.Type)
				{
					case XboxVertexBufferType.IncidentRadiosity_Compressed:
						for (int j = 0; j < geometryBucket.raw_vertices.Count; j++)
						{
							writer.Write(VertexHelper.Pack_R11G11B10_Float(geometryBucket.raw_vertices[j].primary_lightmap_incident_direction.ToVector3()));
						}
						break;
					// With a 3-byte stride, the stream may end unaligned; nothing pads it before
					// "blkf".
					case XboxVertexBufferType.PrimaryLightmapColor_UByte3:
						for (int j = 0; j < geometryBucket.raw_vertices.Count; j++)
						{
							// Each channel is scaled by 255 and truncated by the cast, so 1.0
							// gives 255 and 0.5 gives 127.
							writer.Write((byte)(geometryBucket.raw_vertices[j].primary_lightmap_color.r * 255.0f));
							writer.Write((byte)(geometryBucket.raw_vertices[j].primary_lightmap_color.g * 255.0f));
							writer.Write((byte)(geometryBucket.raw_vertices[j].primary_lightmap_color.b * 255.0f));
						}
						break;
				}

				geometryBucket.geometry_block_info.resources.Add(
					 new global_geometry_block_resource_block()
					 {
						 type = global_geometry_block_resource_block.e_type.vertex_buffer,
						 primary_locator = 0,
						 secondary_locator = (short)i,
						 resource_data_size = (int)writer.BaseStream.Position - offset,
						 resource_data_offset = offset - 8 - 8
					 }
				);
			}

			writer.Write(new GroupTag("blkf"));

			geometryBucket.geometry_block_info.section_data_size = 8;
			// The size excludes the 8-byte header and the 12 framing bytes, the same rule as the
			// other writers.
			geometryBucket.geometry_block_info.resource_data_size = (int)stream.Length - geometryBucket.geometry_block_info.section_data_size - 12;
			geometryBucket.geometry_block_info.owner_tag = uint.MaxValue;
			geometryBucket.geometry_block_info.owner_tag_section_offset = 36;
			geometryBucket.geometry_block_info.postprocessing_flags = global_geometry_block_info_struct_block.b_postprocessing_flags.geometry_postprocessed;
			geometryBucket.geometry_block_info.runtime_geometry_cache_datum = -1;

			// Instead of serializing a struct, the 8 header bytes receive the descriptor count
			// (always 2 here) and a zero, right after the size field.
			writer.BaseStream.Position = 4;
			writer.Write(geometryBucket.geometry_block_info.resource_data_size);
			writer.Write(vertexBuffers.Count);
			writer.Write(0);

			geometryBucket.geometry_block_info.raw_data = new TagData(stream.ToArray());
		}

		/// <summary>
		/// Writes a render model section with a 112-byte header. Tag blocks come first, then
		/// rebuilt vertex buffers whose position format depends on the classification and the bone
		/// count, then the vertex streams, then point data and the node map. compressionInfo is
		/// passed in directly rather than read from the section.
		/// </summary>
		public static void WriteGeometryBlockForRenderModel(global_geometry_section_info_struct_block sectionInfo, global_geometry_block_info_struct_block blockInfo, render_model_section_data_block geometryData, global_geometry_compression_info_block compressionInfo)
		{
			MemoryStream stream = new MemoryStream();
			TagDataWriter writer = new TagDataWriter(stream);

			TagDataSerializer serializer = new TagDataSerializer(EngineVersion.Halo2Xbox);

			blockInfo.resources.Clear();

			writer.Write(new GroupTag("blkh"));
			writer.Write(0);
			writer.Write(new byte[112]);

			WriteResourceTagBlock(writer, serializer, 00, 4, geometryData.section.parts, blockInfo, 112);
			WriteResourceTagBlock(writer, serializer, 08, 4, geometryData.section.subparts, blockInfo, 112);
			if (geometryData.section.visibility_bounds.Count > 0)
				WriteResourceTagBlock(writer, serializer, 16, 16, geometryData.section.visibility_bounds, blockInfo, 112);
			WriteResourceTagBlock(writer, serializer, 32, 4, geometryData.section.strip_indices, blockInfo, 112);
			// The mopp code is written only when it has bytes, unlike the BSP writer.
			if (geometryData.section.visibility_mopp_code.Size > 0)
				WriteResourceTagData(writer, serializer, PrimaryLocatorBlockType.VisibilityMoppCode, 16, geometryData.section.visibility_mopp_code, blockInfo, 112);
			WriteResourceTagBlock(writer, serializer, 48, 4, geometryData.section.mopp_reorder_table, blockInfo, 112);

			geometryData.section.vertex_buffers.Clear();
			// The position buffer type is chosen from the classification. A classification value
			// of 0 is treated like rigid, and any classification other than rigid, rigid_boned or
			// skinned throws.
			XboxVertexBufferType position = 0;
			int positionStride = 0;
			if ((short)sectionInfo.geometry_classification == 0 || (sectionInfo.geometry_classification == global_geometry_section_info_struct_block.e_geometry_classification.rigid))
			{
				position = sectionInfo.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_position) ? XboxVertexBufferType.Position_Compressed : XboxVertexBufferType.Position_Uncompressed;
				positionStride = sectionInfo.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_position) ? 6 : 12;
			}
			else if (sectionInfo.geometry_classification == global_geometry_section_info_struct_block.e_geometry_classification.rigid_boned)
			{
				// The per-vertex bone count is the larger of the opaque and transparent maxima.
				// rigid_boned accepts only 1; anything else throws.
				var maxBoneCount = Math.Max(sectionInfo.opaque_max_nodes_vertex, sectionInfo.transparent_max_nodes_vertex);
				switch (maxBoneCount)
				{
					case 1:
						position = XboxVertexBufferType.PositionBoned1_Compressed;
						break;
					default:
						throw new NotSupportedException("Unsupported number of bones for geometry classification");
				}
			}
			else if (sectionInfo.geometry_classification == global_geometry_section_info_struct_block.e_geometry_classification.skinned)
			{
				// skinned maps 1 bone to the one-bone type and 2 to 4 bones to the matching
				// weighted type. 0 or more than 4 throws.
				var maxBoneCount = Math.Max(sectionInfo.opaque_max_nodes_vertex, sectionInfo.transparent_max_nodes_vertex);
				switch (maxBoneCount)
				{
					case 1:
						position = XboxVertexBufferType.PositionBoned1_Compressed;
						break;
					case 2:
						position = XboxVertexBufferType.PositionSkinned2Wt_Compressed;
						break;
					case 3:
						position = XboxVertexBufferType.PositionSkinned3Wt_Compressed;
						break;
					case 4:
						position = XboxVertexBufferType.PositionSkinned4Wt_Compressed;
						break;
					default:
						throw new NotSupportedException("Unsupported number of bones for geometry classification");
				}
			}
			else
			{
				throw new NotSupportedException($"Unsupported geometry classification '{sectionInfo.geometry_classification}'");
			}
			// The stride is looked up in the built-in declaration table by type code, which
			// replaces the value set in the rigid branch.
			positionStride = VertexDeclaration.BuiltInVertexDeclarations[(byte) position].Stride;
			geometryData.section.vertex_buffers.Add(new global_geometry_section_vertex_buffer_block {vertex_buffer = new VertexBuffer {Type = (byte)position, Stride = (byte)positionStride, Remaining = new byte[30] }});
			geometryData.section.vertex_buffers.Add(new global_geometry_section_vertex_buffer_block {vertex_buffer = new VertexBuffer {Type = (byte)(sectionInfo.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_texcoord) ? 25 : 24), Stride = (byte)(sectionInfo.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_texcoord) ? 4 : 8), Remaining = new byte[30] }});
			geometryData.section.vertex_buffers.Add(new global_geometry_section_vertex_buffer_block {vertex_buffer = new VertexBuffer {Type = 27, Stride = 12, Remaining = new byte[30] }});
			if (sectionInfo.section_lighting_flags.HasFlag(global_geometry_section_info_struct_block.b_section_lighting_flags.has_lm_texcoords))
				geometryData.section.vertex_buffers.Add(new global_geometry_section_vertex_buffer_block {vertex_buffer = new VertexBuffer {Type = (byte)(sectionInfo.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_secondary_texcoord) ? 31 : 30), Stride = (byte)(sectionInfo.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_secondary_texcoord) ? 4 : 8), Remaining = new byte[30] }});
			if (sectionInfo.section_lighting_flags.HasFlag(global_geometry_section_info_struct_block.b_section_lighting_flags.has_lm_inc__rad))
				geometryData.section.vertex_buffers.Add(new global_geometry_section_vertex_buffer_block {vertex_buffer = new VertexBuffer {Type = 48, Stride = 4, Remaining = new byte[30] }});

			Debug.Assert(!sectionInfo.section_lighting_flags.HasFlag(global_geometry_section_info_struct_block.b_section_lighting_flags.has_lm_colors));
			Debug.Assert(!sectionInfo.section_lighting_flags.HasFlag(global_geometry_section_info_struct_block.b_section_lighting_flags.has_lm_prt));

			WriteResourceTagBlock(writer, serializer, 56, 4, geometryData.section.vertex_buffers, blockInfo, 112);

			// Streams follow descriptor order, and each entry uses primary_locator 56 with the
			// list index as secondary_locator, as in the BSP writer.
			for (int i = 0; i < geometryData.section.vertex_buffers.Count; i++)
			{
				int alignment = 4 - (((int)writer.BaseStream.Position + 4) % 4);
				if (alignment != 4)
					writer.Write(new byte[alignment]);

				writer.Write(new GroupTag("rsrc"));

				int offset = (int)writer.BaseStream.Position;
				switch ((XboxVertexBufferType)geometryData.section.vertex_buffers[i].vertex_buffer.Type)
				{
					case XboxVertexBufferType.Position_Uncompressed:
					case XboxVertexBufferType.Position_Compressed:
						bool compressed = sectionInfo.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_position);
						for (int k = 0; k < geometryData.section.raw_vertices.Count; k++)
							MeshUtilities.SerializePosition(writer, geometryData.section.raw_vertices[k].position.ToVector3(), compressed, compressionInfo);
						break;
					case XboxVertexBufferType.PositionBoned1_Compressed:
						// Boned and skinned formats are only chosen through compressed position
						// data and need compression info; these checks hold only in debug builds.
						Debug.Assert(sectionInfo.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_position));
						Debug.Assert(compressionInfo != null);
						for (int k = 0; k < geometryData.section.raw_vertices.Count; k++)
						{
							MeshUtilities.SerializePosition(writer, geometryData.section.raw_vertices[k].position.ToVector3(), true, compressionInfo);
							// One-bone vertex: compressed position, then the node index byte and a
							// zero pad byte.
							writer.Write((byte)geometryData.section.raw_vertices[k].node_index__new);
							writer.Write((byte)0);
						}
						break;
					case XboxVertexBufferType.PositionSkinned2Wt_Compressed:
						Debug.Assert(sectionInfo.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_position));
						Debug.Assert(compressionInfo != null);
						for (int k = 0; k < geometryData.section.raw_vertices.Count; k++)
						{
							MeshUtilities.SerializePosition(writer, geometryData.section.raw_vertices[k].position.ToVector3(), true, compressionInfo);
							// Two-weight vertex: compressed position, two zero bytes, two index
							// bytes, then two weight bytes. Each weight is scaled by 255 and
							// truncated, so 0.5 becomes 127 and 0.25 becomes 63.
							writer.Write((short)0);
							writer.Write((byte)geometryData.section.raw_vertices[k].node_index__new);
							writer.Write((byte)geometryData.section.raw_vertices[k].node_index__new1);
							writer.Write((byte)(geometryData.section.raw_vertices[k].node_weight * 255));
							writer.Write((byte)(geometryData.section.raw_vertices[k].node_weight1 * 255));
						}
						break;
					case XboxVertexBufferType.PositionSkinned3Wt_Compressed:
						Debug.Assert(sectionInfo.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_position));
						Debug.Assert(compressionInfo != null);
						for (int k = 0; k < geometryData.section.raw_vertices.Count; k++)
						{
							MeshUtilities.SerializePosition(writer, geometryData.section.raw_vertices[k].position.ToVector3(), true, compressionInfo);
							// Three-weight vertex: three index bytes and three weight bytes follow
							// the position directly, with no padding.
							writer.Write((byte)geometryData.section.raw_vertices[k].node_index__new);
							writer.Write((byte)geometryData.section.raw_vertices[k].node_index__new1);
							writer.Write((byte)geometryData.section.raw_vertices[k].node_index__new2);
							writer.Write((byte)(geometryData.section.raw_vertices[k].node_weight * 255));
							writer.Write((byte)(geometryData.section.raw_vertices[k].node_weight1 * 255));
							writer.Write((byte)(geometryData.section.raw_vertices[k].node_weight2 * 255));
						}
						break;
					case XboxVertexBufferType.PositionSkinned4Wt_Compressed:
						Debug.Assert(sectionInfo.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_position));
						Debug.Assert(compressionInfo != null);
						for (int k = 0; k < geometryData.section.raw_vertices.Count; k++)
						{
							MeshUtilities.SerializePosition(writer, geometryData.section.raw_vertices[k].position.ToVector3(), true, compressionInfo);
							// Four-weight vertex: two zero bytes, four index bytes, then four
							// weight bytes.
							writer.Write((short)0);
							writer.Write((byte)geometryData.section.raw_vertices[k].node_index__new);
							writer.Write((byte)geometryData.section.raw_vertices[k].node_index__new1);
							writer.Write((byte)geometryData.section.raw_vertices[k].node_index__new2);
							writer.Write((byte)geometryData.section.raw_vertices[k].node_index__new3);
							writer.Write((byte)(geometryData.section.raw_vertices[k].node_weight * 255));
							writer.Write((byte)(geometryData.section.raw_vertices[k].node_weight1 * 255));
							writer.Write((byte)(geometryData.section.raw_vertices[k].node_weight2 * 255));
							writer.Write((byte)(geometryData.section.raw_vertices[k].node_weight3 * 255));
						}
						break;
					case XboxVertexBufferType.NormalBinormalTangent_Uncompressed:
					{
						for (int k = 0; k < geometryData.section.raw_vertices.Count; k++)
						{
							// Writes the three vectors unpacked through the writer, unlike the
							// packed 32-bit case below.
							writer.Write(geometryData.section.raw_vertices[k].normal);
							writer.Write(geometryData.section.raw_vertices[k].binormal);
							writer.Write(geometryData.section.raw_vertices[k].tangent);
						}
                    }
						break;
					case XboxVertexBufferType.NormalBinormalTangent_Compressed:
						for (int k = 0; k < geometryData.section.raw_vertices.Count; k++)
						{
							writer.Write(VertexHelper.Pack_R11G11B10_Float(geometryData.section.raw_vertices[k].normal.ToVector3()));
							writer.Write(VertexHelper.Pack_R11G11B10_Float(geometryData.section.raw_vertices[k].binormal.ToVector3()));
							writer.Write(VertexHelper.Pack_R11G11B10_Float(geometryData.section.raw_vertices[k].tangent.ToVector3()));
						}
						break;
					case XboxVertexBufferType.Texcoord_Uncompressed:
					case XboxVertexBufferType.Texcoord_Compressed:
						bool compressed2 = sectionInfo.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_texcoord);
						RealBounds xBounds = compressionInfo != null ? compressionInfo.texcoord_bounds_x : new RealBounds(-1.0f, 1.0f);
						RealBounds yBounds = compressionInfo != null ? compressionInfo.texcoord_bounds_y : new RealBounds(-1.0f, 1.0f);
						for (int k = 0; k < geometryData.section.raw_vertices.Count; k++)
							MeshUtilities.SerializeTexcoord(writer, geometryData.section.raw_vertices[k].texcoord.ToVector2(), compressed2, xBounds, yBounds);
						break;
					case XboxVertexBufferType.SecondaryTexcoord_Uncompressed:
					case XboxVertexBufferType.SecondaryTexcoord_Compressed:
						bool lm_compressed = sectionInfo.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_secondary_texcoord);
						RealBounds lm_xBounds = compressionInfo != null ? compressionInfo.secondary_texcoord_bounds_x : new RealBounds(-1.0f, 1.0f);
						RealBounds lm_yBounds = compressionInfo != null ? compressionInfo.secondary_texcoord_bounds_y : new RealBounds(-1.0f, 1.0f);
						for (int k = 0; k < geometryData.section.raw_vertices.Count; k++)
							MeshUtilities.SerializeTexcoord(writer, geometryData.section.raw_vertices[k].primary_lightmap_texcoord.ToVector2(), lm_compressed, lm_xBounds, lm_yBounds);
						break;
					case XboxVertexBufferType.IncidentRadiosity_Compressed:
						for (int k = 0; k < geometryData.section.raw_vertices.Count; k++)
							writer.Write(VertexHelper.Pack_R11G11B10_Float(geometryData.section.raw_vertices[k].primary_lightmap_incident_direction.ToVector3()));
						break;
					default:
						throw new NotSupportedException();
				}

				blockInfo.resources.Add(
					 new global_geometry_block_resource_block()
					 {
						 type = global_geometry_block_resource_block.e_type.vertex_buffer,
						 primary_locator = 56,
						 secondary_locator = (short)i,
						 resource_data_size = (int)writer.BaseStream.Position - offset,
						 resource_data_offset = offset - 8 - 112
					 }
				);
			}

			// Point data and the node map are written after all vertex streams, 4-aligned, with
			// locators 68 to 100. Empty blocks are skipped by the helper.
			WriteResourceTagBlock(writer, serializer, 68, 4, geometryData.point_data.raw_points, blockInfo, 112);
			WriteResourceTagBlock(writer, serializer, 84, 4, geometryData.point_data.rigid_point_groups, blockInfo, 112);
			WriteResourceTagBlock(writer, serializer, 92, 4, geometryData.point_data.vertex_point_indices, blockInfo, 112);
			WriteResourceTagBlock(writer, serializer, 100, 4, geometryData.node_map, blockInfo, 112);

			writer.Write(new GroupTag("blkf"));

			blockInfo.section_data_size = 112;
			blockInfo.resource_data_size = (int)stream.Length - blockInfo.section_data_size - 12;
			blockInfo.owner_tag = uint.MaxValue;
			blockInfo.owner_tag_section_offset = -8;
			blockInfo.postprocessing_flags = global_geometry_block_info_struct_block.b_postprocessing_flags.geometry_postprocessed;
			blockInfo.runtime_geometry_cache_datum = -1;

			writer.BaseStream.Position = 4;
			writer.Write(blockInfo.resource_data_size);

			serializer.SerializeBlock(writer, SerializationFlags.FileType_GeometryDataBlock, geometryData);
			// Flushes the writer before ToArray so any bytes it holds reach the stream.
			writer.Flush();

			blockInfo.raw_data = new TagData(stream.ToArray());
		}

		/// <summary>
		/// Writes a PRT block with a 32-byte header holding one PCA vertex buffer. Both the
		/// descriptor list and the resource entries are cleared first.
		/// </summary>
		public static void WriteGeometryBlockForRenderModelPRT(prt_info_block prtInfo)
		{
			MemoryStream stream = new MemoryStream();
			TagDataWriter writer = new TagDataWriter(stream);

			TagDataSerializer serializer = new TagDataSerializer(EngineVersion.Halo2Xbox);

			prtInfo.vertex_buffers.Clear();
			prtInfo.geometry_block_info.resources.Clear();

			writer.Write(new GroupTag("blkh"));
			writer.Write(0);
			writer.Write(new byte[32]);

			// Exactly one descriptor is created, and its stride is taken from the built-in
			// declaration table.
			prtInfo.vertex_buffers.Add(new prt_vertex_buffers_block {vertex_buffer = new VertexBuffer {Type = 57, Stride = (byte)VertexDeclaration.BuiltInVertexDeclarations[57].Stride, Remaining = new byte[30] }});
			for (int i = 0; i < prtInfo.vertex_buffers.Count; i++)
			{
				int alignment = 4 - (((int)writer.BaseStream.Position + 4) % 4);
				if (alignment != 4)
					writer.Write(new byte[alignment]);

				writer.Write(new GroupTag("rsrc"));

				int offset = (int)writer.BaseStream.Position;
				switch ((XboxVertexBufferType)prtInfo.vertex_buffers[i].vertex_buffer.Type)
				{
					case XboxVertexBufferType.PcaData_Compressed:
						// Five raw_pca_data entries make one vertex: the first is cast to short
						// and the other four are written as signed-normalized 16-bit values. With
						// 12 entries, count is 2 and the last two entries are dropped; the
						// divisibility check runs only in debug builds.
						int count = prtInfo.raw_pca_data.Count / 5;
						Debug.Assert(prtInfo.raw_pca_data.Count % 5 == 0);
						for (int j = 0; j < count; j++)
						{
							writer.Write((short)prtInfo.raw_pca_data[j * 5].raw_pca_data);
							writer.Write(VertexHelper.FloatToSNorm16(prtInfo.raw_pca_data[j * 5 + 1].raw_pca_data));
							writer.Write(VertexHelper.FloatToSNorm16(prtInfo.raw_pca_data[j * 5 + 2].raw_pca_data));
							writer.Write(VertexHelper.FloatToSNorm16(prtInfo.raw_pca_data[j * 5 + 3].raw_pca_data));
							writer.Write(VertexHelper.FloatToSNorm16(prtInfo.raw_pca_data[j * 5 + 4].raw_pca_data));
						}
						break;
				}

				prtInfo.geometry_block_info.resources.Add(
					 new global_geometry_block_resource_block()
					 {
						 type = global_geometry_block_resource_block.e_type.vertex_buffer,
						 primary_locator = 0,
						 secondary_locator = -1,
						 resource_data_size = (int)writer.BaseStream.Position - offset,
						 resource_data_offset = offset - 8 - 32
					 }
				);
			}

			writer.Write(new GroupTag("blkf"));

			prtInfo.geometry_block_info.section_data_size = 32;
			prtInfo.geometry_block_info.resource_data_size = (int)stream.Length - prtInfo.geometry_block_info.section_data_size - 12;
			prtInfo.geometry_block_info.owner_tag = uint.MaxValue;
			prtInfo.geometry_block_info.owner_tag_section_offset = -8;
			prtInfo.geometry_block_info.postprocessing_flags = global_geometry_block_info_struct_block.b_postprocessing_flags.geometry_postprocessed;
			prtInfo.geometry_block_info.runtime_geometry_cache_datum = -1;

			writer.BaseStream.Position = 4;
			writer.Write(prtInfo.geometry_block_info.resource_data_size);

			// Only the descriptor is serialized into the 32-byte header, not the whole prtInfo.
			serializer.SerializeBlock(writer, SerializationFlags.FileType_GeometryDataBlock, prtInfo.vertex_buffers[0]);
			writer.Flush();

			prtInfo.geometry_block_info.raw_data = new TagData(stream.ToArray());
		}

		/// <summary>
		/// tagBlock is dynamic, so any object with Count, an indexer and CacheFileSize is accepted,
		/// and a wrong object only fails at run time. Elements are serialized back to back after
		/// one "rsrc" tag, and one tag_block entry is recorded for the whole block.
		/// </summary>
		private static void WriteResourceTagBlock(TagDataWriter writer, TagDataSerializer serializer, short blockType, int alignment, dynamic tagBlock, global_geometry_block_info_struct_block blockInfo, int headerSize)
		{
			if (tagBlock.Count == 0)
				return;

			// Pads so that the data after the 4-byte tag starts on the given boundary. A result
			// equal to alignment means no padding. With alignment 4 and position 77, (77+4)%4 is
			// 1, so 3 pad bytes are written.
			int blockAlignment = alignment - (((int)writer.BaseStream.Position + 4) % alignment);
			if (blockAlignment != alignment)
				writer.Write(new byte[blockAlignment]);

			writer.Write(new GroupTag("rsrc"));

			int offset = (int)writer.BaseStream.Position;
			for (int i = 0; i < tagBlock.Count; i++)
				serializer.SerializeBlock(writer, SerializationFlags.FileType_GeometryDataBlock, tagBlock[i]);

			blockInfo.resources.Add(
					  new global_geometry_block_resource_block()
					  {
						  type = global_geometry_block_resource_block.e_type.tag_block,
						  primary_locator = blockType,
						  secondary_locator = (short)tagBlock.CacheFileSize,
						  resource_data_size = (int)writer.BaseStream.Position - offset,
						  resource_data_offset = offset - 8 - headerSize
					  }
				 );
		}

		/// <summary>
		/// Appends raw tag data as one resource with a tag_data entry, secondary_locator -1 and
		/// primary_locator taken from the enum. There is no empty check, so empty data still
		/// produces padding, a tag and a zero-size entry.
		/// </summary>
		private static void WriteResourceTagData(TagDataWriter writer, TagDataSerializer serializer, PrimaryLocatorBlockType blockType, int alignment, TagData tagData, global_geometry_block_info_struct_block blockInfo, int headerSize)
		{
			int blockAlignment = alignment - (((int)writer.BaseStream.Position + 4) % alignment);
			if (blockAlignment != alignment)
				writer.Write(new byte[blockAlignment]);

			writer.Write(new GroupTag("rsrc"));

			int offset = (int)writer.BaseStream.Position;

			// The data is written as-is, with nothing serialized or converted.
			writer.Write(tagData.Data);

			blockInfo.resources.Add(
					  new global_geometry_block_resource_block()
					  {
						  type = global_geometry_block_resource_block.e_type.tag_data,
						  primary_locator = (short)blockType,
						  secondary_locator = -1,
						  resource_data_size = (int)writer.BaseStream.Position - offset,
						  resource_data_offset = offset - 8 - headerSize
					  }
				 );
		}
	}
}
