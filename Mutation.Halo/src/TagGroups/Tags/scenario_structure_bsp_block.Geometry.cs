/*
 * Builds GPU resources for a structure BSP and issues its draw calls. InitializeStructureBspData
 * is the entry point: it queues every material shader for asynchronous setup, then fills vertex
 * and index buffers for clusters, instanced geometry, the first water definition, the decorator
 * cell grid and the collision wireframe, in that order. The draw methods read those buffers back.
 * They skip work when a shader is missing, not yet ready or lacks the requested layer. Otherwise
 * they bind vertex streams and a lightmap texture and hand the part to DrawGeometryPart for the
 * final indexed draw. The setup must therefore run before any draw method reads the same data.
 */
using GameToolsDotNet.Extensions;
using GameToolsDotNet.IO;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.Interfaces;
using Mutation.Halo.Geometry;
using Mutation.Halo.Geometry.Shaders;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.FieldTypes;

using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using SharpDX.Mathematics.Interop;
using System;
using System.Collections.Generic;
using System.Linq;

using BufferFlags = global::SharpDX.Direct3D11.BindFlags;
using Dx11Buffer = global::SharpDX.Direct3D11.Buffer;
using Dx11PrimitiveTopology = global::SharpDX.Direct3D.PrimitiveTopology;
using ResourceUsage = global::SharpDX.Direct3D11.ResourceUsage;
using Mutation.Halo.Utilities;

namespace Mutation.Halo.TagGroups.Tags
{
	public partial class scenario_structure_bsp_block : TagInstance, IRawDataOwner, IRenderable
	{
		/// <summary>
		/// For each placed instance this bakes its world matrix and world bounding sphere. It
		/// builds mesh buffers for the instance's definition only the first time, because several
		/// instances can share one definition and the null check on runtime_render_data skips
		/// definitions that are already built.
		/// </summary>
		void InitializeInstanceGeometryData(PrometheusRenderer renderer, scenario_structure_lightmap_block lightmap)
		{
			for (var x = 0; x < instanced_geometry_instances.Count; x++)
			{
				// don't load instances from a collision only material index
				if (instanced_geometry_instances[x].instance_definition == -1)
					continue;
				var instanceBlock = instanced_geometry_instances[x];
				// instance_definition indexes instanced_geometries_definitions directly, and the
				// -1 guard above is its only check. The world bounding sphere moves the
				// definition's center by the instance matrix but keeps the definition's radius as
				// is, so the instance scale does not change it.
				var definitionBlock = instanced_geometries_definitions[instanceBlock.instance_definition];

				// calculate world space transformation matrix for this instance
				instanceBlock.transformation_matrix = MatrixUtilities.FromVectors(instanceBlock.forward, instanceBlock.left, instanceBlock.up, instanceBlock.position, instanceBlock.scale);

				// calculate world space bounding sphere
				instanceBlock.bounding_sphere = new BoundingSphere((Vector3.Transform(definitionBlock.bounding_sphere_center.ToVector3(), instanceBlock.transformation_matrix)).ToVector3(),
																	definitionBlock.bounding_sphere_radius);

				// initialize mesh resources
				if (definitionBlock.render_info.runtime_render_data == null)
				{
					// A definition with no vertices keeps a null runtime_render_data, which makes
					// DrawInstanceGeometryDefinition return early for every instance using it. The
					// instance still gets its matrix and sphere, since those are set before this
					// check.
					if (definitionBlock.render_info.section_info.total_vertex_count == 0)
						continue;

					// Parsing yields vertex buffers, parts and strip indices. Each vertex buffer's
					// CPU data is then uploaded as its own D3D buffer so the draw code can bind
					// the buffers to consecutive slots.
					definitionBlock.render_info.runtime_render_data = GeometryParser.ParseBSPGeometryBlock(definitionBlock.render_info.geometry_block_info);
					for (var j = 0; j < definitionBlock.render_info.runtime_render_data.vertex_buffers.Count; j++)
						definitionBlock.render_info.runtime_render_data.vertex_buffers[j].vertex_buffer.Buffer = Dx11Buffer.Create(renderer.Device, BufferFlags.VertexBuffer, definitionBlock.render_info.runtime_render_data.vertex_buffers[j].vertex_buffer.VertexData);

					// create D3D index buffer
					definitionBlock.render_info.runtime_render_data.d3d_index_buffer = Dx11Buffer.Create(renderer.Device, BufferFlags.IndexBuffer, definitionBlock.render_info.runtime_render_data.strip_indices.Select(b => b.index).ToArray());
				}
			}
		}

		/// <summary>
		/// Only water_definitions[0] is loaded. A block_offset of -1 marks it as having no geometry
		/// block, and then render_data stays unset. DrawWaterDefinition reads render_data, so it
		/// depends on this having run to the end.
		/// </summary>
		void InitializeWaterData(PrometheusRenderer renderer)
		{
			if (water_definitions.Count == 0 || water_definitions[0].geometry_block_info.block_offset == -1)
				return;

			// Water geometry is parsed whether or not the shader exists or finishes initializing.
			var shader = TagCacheOwner.GetTagInstance<shader_block>(water_definitions[0].shader.Datum);
			if (shader == null || !shader.InitializeGraphics(renderer))
			{ }


			water_definitions[0].render_data = GeometryParser.ParseBSPGeometryBlock(water_definitions[0].geometry_block_info);
			for (var j = 0; j < water_definitions[0].render_data.vertex_buffers.Count; j++)
				water_definitions[0].render_data.vertex_buffers[j].vertex_buffer.Buffer = Dx11Buffer.Create(renderer.Device, BufferFlags.VertexBuffer, water_definitions[0].render_data.vertex_buffers[j].vertex_buffer.VertexData);


			// unpack indices from strip to list
			var stripIndices = water_definitions[0].render_data.strip_indices.Select(b => (ushort)b.index).ToArray();
			// Strip indices are narrowed to ushort and expanded over the whole array by
			// UnpackQuadListIndexBuffer. The expanded array, not the strip, is uploaded, and its
			// Length is the count DrawWaterDefinition passes to DrawIndexed. The ushort type
			// matches the R16_UInt format used when it is bound.
			water_definitions[0].render_data.unpacked_indices = GeometryParser.UnpackQuadListIndexBuffer(stripIndices, 0, stripIndices.Length);

			// create D3D index buffer
			water_definitions[0].render_data.d3d_index_buffer = Dx11Buffer.Create(renderer.Device, BufferFlags.IndexBuffer, water_definitions[0].render_data.unpacked_indices);
		}

		/// <summary>
		/// Decorators are set up only for decorators1[0], and only when it has cells. Each cache
		/// block initializes its own graphics first. Then a per-cell array is built and filled by
		/// walking the cell tree from cell 0.
		/// </summary>
		void InitializeDecoratorsData(RenderManager renderer)
		{
			if (decorators1.Count == 0 || decorators1[0].cells.Count == 0)
				return;

			for (var i = 0; i < decorators1[0].cache_blocks.Count; i++)
				decorators1[0].cache_blocks[i].InitializeGraphics(renderer);

			// Every entry starts with cell_index -1, which the grid walk reads as not yet placed.
			// The walk overwrites it with the cell's own index once the cell is positioned, so
			// cells the tree never reaches stay at -1.
			decoratorCellData = new DecoratorCellData[decorators1[0].cells.Count];
			for (var i = 0; i < decoratorCellData.Length;i++)
				decoratorCellData[i].cell_index = -1;
			// The root half-extent is cell_count_per_dimension * 8 * 0.5. For example, a count of
			// 4 gives 16, and the root cell's position is grid_origin.
			InitializeDecoratorGridData(0, decorators1[0].grid_origin.ToVector3(), decorators1[0].cell_count_per_dimension * 8.0f * 0.5f);
		}

		/// <summary>
		/// Recursive octree walk: each cell has eight child indices. Child k is placed at
		/// basePosition shifted by plus or minus half of fCellCount on each axis, with signs
		/// following the bits of k (X highest, Z lowest, a clear bit meaning minus), and it
		/// receives half the extent. Example: base (0,0,0) with fCellCount 16 puts child_index5 at
		/// (8,-8,8) with extent 8, and its own children sit 4 units further out.
		/// </summary>
		void InitializeDecoratorGridData(int cellIndex, Vector3 basePosition, float fCellCount)
		{
			// A child index of -1 means no child. A cell whose entry is already filled is skipped,
			// so a cell referenced twice keeps the position from its first visit.
			if (cellIndex == -1)
				return;
			if (decoratorCellData[cellIndex].cell_index != -1)
				return;

			var childPosition = basePosition - (fCellCount * 0.5f);
			InitializeDecoratorGridData(decorators1[0].cells[cellIndex].child_index, childPosition, fCellCount * 0.5f);
			childPosition = new Vector3(basePosition.X - (fCellCount * 0.5f), basePosition.Y - (fCellCount * 0.5f), basePosition.Z + (fCellCount * 0.5f));
			InitializeDecoratorGridData(decorators1[0].cells[cellIndex].child_index1, childPosition, fCellCount * 0.5f);
			childPosition = new Vector3(basePosition.X - (fCellCount * 0.5f), basePosition.Y + (fCellCount * 0.5f), basePosition.Z - (fCellCount * 0.5f));
			InitializeDecoratorGridData(decorators1[0].cells[cellIndex].child_index2, childPosition, fCellCount * 0.5f);
			childPosition = new Vector3(basePosition.X - (fCellCount * 0.5f), basePosition.Y + (fCellCount * 0.5f), basePosition.Z + (fCellCount * 0.5f));
			InitializeDecoratorGridData(decorators1[0].cells[cellIndex].child_index3, childPosition, fCellCount * 0.5f);
			childPosition = new Vector3(basePosition.X + (fCellCount * 0.5f), basePosition.Y - (fCellCount * 0.5f), basePosition.Z - (fCellCount * 0.5f));
			InitializeDecoratorGridData(decorators1[0].cells[cellIndex].child_index4, childPosition, fCellCount * 0.5f);
			childPosition = new Vector3(basePosition.X + (fCellCount * 0.5f), basePosition.Y - (fCellCount * 0.5f), basePosition.Z + (fCellCount * 0.5f));
			InitializeDecoratorGridData(decorators1[0].cells[cellIndex].child_index5, childPosition, fCellCount * 0.5f);
			childPosition = new Vector3(basePosition.X + (fCellCount * 0.5f), basePosition.Y + (fCellCount * 0.5f), basePosition.Z - (fCellCount * 0.5f));
			InitializeDecoratorGridData(decorators1[0].cells[cellIndex].child_index6, childPosition, fCellCount * 0.5f);
			childPosition = new Vector3(basePosition.X + (fCellCount * 0.5f), basePosition.Y + (fCellCount * 0.5f), basePosition.Z + (fCellCount * 0.5f));
			InitializeDecoratorGridData(decorators1[0].cells[cellIndex].child_index7, childPosition, fCellCount * 0.5f);

			// Entries are written after all eight children return, so children are filled before
			// their parent.
			decoratorCellData[cellIndex].cell_index = cellIndex;
			decoratorCellData[cellIndex].position = basePosition;
		}

		/// <summary>
		/// Builds a line mesh for collision_bsp[0]. There is one vertex per collision vertex, with
		/// w set to 1, and two indices per edge, its start and end vertex, so edge i occupies
		/// indices 2i and 2i+1. Example: 3 edges give 6 indices.
		/// </summary>
		void InitializeCollisionBspData(RenderManager renderer)
		{
			collisionBspMesh = new VertexStream<Simple_WireframeMeshShader.Vertex, short>(collision_bsp[0].vertices.Count, collision_bsp[0].edges.Count * 2);
			var vs = collisionBspMesh.SpliceVertexBuffer(0, collision_bsp[0].vertices.Count);
			for (var i = 0; i < collision_bsp[0].vertices.Count; i++)
				vs[i] = new Simple_WireframeMeshShader.Vertex {
					Position = new Vector4(collision_bsp[0].vertices[i].point.ToVector3(), 1.0f) };

			var ind = collisionBspMesh.SpliceIndexBuffer(0, collision_bsp[0].edges.Count * 2);
			for (var i = 0; i < collision_bsp[0].edges.Count; i++)
			{
				ind[i * 2] = collision_bsp[0].edges[i].start_vertex;
				ind[(i * 2) + 1] = collision_bsp[0].edges[i].end_vertex;
			}

			// The CPU streams are uploaded once. The raster state draws wireframe with no culling,
			// so edges facing away from the camera are shown too, and depth clipping is on.
			collisionBspVertexBuffer = Dx11Buffer.Create<Simple_WireframeMeshShader.Vertex>(renderer.Device, BufferFlags.VertexBuffer, collisionBspMesh.Vertices);
			collisionBspIndexBuffer = Dx11Buffer.Create<short>(renderer.Device, BufferFlags.IndexBuffer, collisionBspMesh.Indices);
			collisionBspRasterState = new RasterizerState(renderer.Device, new RasterizerStateDescription()
			{
				FillMode = FillMode.Wireframe,
				IsDepthClipEnabled = true,
				CullMode = CullMode.None,
				DepthBias = (int)(0.0000001 / 1.0 / (Math.Pow(2, -23))),
			});
		}

		/// <summary>
		/// For every material with a resolvable shader, the render queue slot is looked up from the
		/// shader's full tag path, and shader graphics setup is queued on AsyncRenderWorker instead
		/// of run inline. The draw methods later poll EnsureResourcesAreInitializeAsync and skip
		/// drawing until setup has finished.
		/// </summary>
		void InitializeStructureBspData(PrometheusRenderer renderer, scenario_structure_lightmap_block lightmap)
		{
			for (var i = 0; i < materials.Count; i++)
			{
				var shader = TagCacheOwner.GetTagInstance<shader_block>(materials[i].shader.Datum);
				if (shader == null)
					continue;

				materials[i].RenderQueueDatum = renderer.GetShaderRenderQueueDatum(shader.GetFullTagPath());

				// shader is declared inside the loop, so each queued lambda captures its own
				// material's shader.
				AsyncRenderWorker.AddItem(() => shader.InitializeGraphics(renderer));
			}

			// The sub-steps run in this order. InitializeCollisionBspData reads collision_bsp[0]
			// with no count check, so the BSP needs at least one collision entry.
			InitializeClustersData(renderer, lightmap);
			InitializeInstanceGeometryData(renderer, lightmap);
			InitializeWaterData(renderer);
			InitializeDecoratorsData(renderer);
			InitializeCollisionBspData(renderer);
		}

		/// <summary>
		/// Draws one part of one cluster for one render layer. Cluster geometry is already in world
		/// space, so the world matrix constant is only view times projection, with no per-object
		/// transform.
		/// </summary>
		void DrawCluster(PrometheusRenderer renderer, PrometheusRenderLayer shaderLayer, int clusterIndex, int partIndex, scenario_structure_lightmap_block lightmap)
		{
			var shader = TagCacheOwner.GetTagInstance<shader_block>(materials[clusters[clusterIndex].render_data.parts[partIndex].material].shader.Datum);
			// A false result means the shader is not ready yet. The part is skipped this frame and
			// drawn once setup finishes.
			if (shader == null || !shader.RenderState.EnsureResourcesAreInitializeAsync(renderer))
				return;
			if (!shader.SupportsLayer(PrometheusRenderer.PrometheusRenderLayerToShaderPassLayer[shaderLayer]))
				return;

			renderer.Device.ImmediateContext.InputAssembler.PrimitiveTopology = Dx11PrimitiveTopology.TriangleList;
			renderer.UpdateWorldMatrix(renderer.Camera.ViewMatrix * renderer.ProjectionMatrix);

			// Clusters with no vertices bind nothing and draw nothing.
			if (clusters[clusterIndex].section_info.total_vertex_count > 0)
			{
				var positionCompressed = clusters[clusterIndex].section_info.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_position);
				var texcoordCompressed = clusters[clusterIndex].section_info.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_texcoord);
				// Only the first compression_info entry is used. When there is none, null is
				// passed along with the flags.
				var compressionInfo = clusters[clusterIndex].section_info.compression_info.Count > 0 ? clusters[clusterIndex].section_info.compression_info[0] : null;

				renderer.UpdateGeometryCompressionConstants(positionCompressed, texcoordCompressed, compressionInfo);
				var supportedVertexBuffers = new List<VertexBuffer>();
				for (int i = 0; i < clusters[clusterIndex].render_data.vertex_buffers.Count; i++)
				{
					// Vertex buffer i goes to input slot i at offset 0, with the stride taken from
					// the built-in declaration for the buffer's type. The same buffers are
					// collected in order and passed on to the shader's DrawFrame.
					renderer.Device.ImmediateContext.InputAssembler.SetVertexBuffers(i, new VertexBufferBinding(clusters[clusterIndex].render_data.vertex_buffers[i].vertex_buffer.Buffer,
							VertexDeclaration.BuiltInVertexDeclarations[(int)clusters[clusterIndex].render_data.vertex_buffers[i].vertex_buffer.Type].FixedStride, 0));
					supportedVertexBuffers.Add(clusters[clusterIndex].render_data.vertex_buffers[i].vertex_buffer);
				}

				renderer.Device.ImmediateContext.InputAssembler.SetIndexBuffer(clusters[clusterIndex].render_data.d3d_index_buffer, Format.R16_UInt, 0);

				ShaderResourceView lightmapBitmap = null;

				// The cluster's lightmap page comes from lightmap group 0, looked up by cluster
				// index. A null lightmap, a bitmap_group Datum of uint.MaxValue or a bitmap_index
				// of -1 falls back to the renderer's 50 percent gray bitmap. If that bitmap is
				// unavailable too, the lightmap bitmap stays null.
				if (lightmap != null && lightmap.lightmap_groups[0].bitmap_group.Datum != uint.MaxValue && lightmap.lightmap_groups[0].cluster_render_info[clusterIndex].bitmap_index != -1)
				{
					var bitmapBlock = lightmap.TagCacheOwner.GetTagInstance<bitmap_block>(lightmap.lightmap_groups[0].bitmap_group.Datum);
					lightmapBitmap = bitmapBlock.bitmaps[lightmap.lightmap_groups[0].cluster_render_info[clusterIndex].bitmap_index].GetShaderResourceView(renderer);
				}
				else
				{
					if (renderer.Gray50PercentBitmap != null && renderer.Gray50PercentBitmap.bitmaps.Count > 0)
						lightmapBitmap = renderer.Gray50PercentBitmap.bitmaps[0].GetShaderResourceView(renderer);
				}

				var geometryClassification = vertex_shader_block.GetFixedGeometryClassification(
												clusters[clusterIndex].section_info,
												clusters[clusterIndex].render_data.parts[partIndex]);
				// Clusters always use lod 0 and lightmapping policy 0.
				DrawGeometryPart(renderer, PrometheusRenderer.PrometheusRenderLayerToShaderPassLayer[shaderLayer], shader, 0, 0, geometryClassification, supportedVertexBuffers.ToArray(),
					clusters[clusterIndex].render_data.parts[partIndex], lightmap, lightmapBitmap);
			}

			if (shaderLayer == PrometheusRenderLayer.lightmap_indirect)
			{
			}
		}

		/// <summary>
		/// Draws one part of an instance's shared definition. The part is placed in the world
		/// through three vertex shader constants, and the instance's baked lighting vertex streams
		/// are added after the definition's own buffers.
		/// </summary>
		void DrawInstanceGeometryDefinition(PrometheusRenderer renderer, PrometheusRenderLayer shaderLayer, int instanceIndex, int partIndex, scenario_structure_lightmap_block lightmap)
		{
			var instanceBlock = instanced_geometry_instances[instanceIndex];
			var definitionBlock = instanced_geometries_definitions[instanceBlock.instance_definition];

			// This is null when the definition had no vertices at setup.
			if (definitionBlock.render_info.runtime_render_data == null)
				return;

			// grab shader reference
			var shader = TagCacheOwner.GetTagInstance<shader_block>(materials[definitionBlock.render_info.runtime_render_data.parts[partIndex].material].shader.Datum);
			if (shader == null || !shader.RenderState.EnsureResourcesAreInitializeAsync(renderer))
				return;
			if (!shader.SupportsLayer(PrometheusRenderer.PrometheusRenderLayerToShaderPassLayer[shaderLayer]))
				return;

			// draw
			renderer.Device.ImmediateContext.InputAssembler.PrimitiveTopology = PrimitiveTopology.TriangleList;
			var positionCompressed = definitionBlock.render_info.section_info.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_position);
			var texcoordCompressed = definitionBlock.render_info.section_info.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed_texcoord);
			var compressionInfo = definitionBlock.render_info.section_info.compression_info.Count > 0 ? definitionBlock.render_info.section_info.compression_info[0] : null;
			renderer.UpdateGeometryCompressionConstants(positionCompressed, texcoordCompressed, compressionInfo);
			renderer.UpdateWorldMatrix(renderer.Camera.ViewMatrix * renderer.ProjectionMatrix);
			// Columns 1 to 3 of the instance matrix go into constants 50 to 52. This gives the
			// vertex shader the per-instance transform, while the world matrix constant holds only
			// view times projection.
			renderer.HaloVertexShaderConstants.ShaderConstants[VSConstant.constant50] = instanceBlock.transformation_matrix.Column1;
			renderer.HaloVertexShaderConstants.ShaderConstants[VSConstant.constant51] = instanceBlock.transformation_matrix.Column2;
			renderer.HaloVertexShaderConstants.ShaderConstants[VSConstant.constant52] = instanceBlock.transformation_matrix.Column3;

			var supportedVertexBuffers = new List<VertexBuffer>();
			for (int i = 0; i < definitionBlock.render_info.runtime_render_data.vertex_buffers.Count; i++)
			{
				renderer.Device.ImmediateContext.InputAssembler.SetVertexBuffers(i, new VertexBufferBinding(definitionBlock.render_info.runtime_render_data.vertex_buffers[i].vertex_buffer.Buffer,
						VertexDeclaration.BuiltInVertexDeclarations[(int)definitionBlock.render_info.runtime_render_data.vertex_buffers[i].vertex_buffer.Type].FixedStride, 0));
				supportedVertexBuffers.Add(definitionBlock.render_info.runtime_render_data.vertex_buffers[i].vertex_buffer);
			}
			renderer.Device.ImmediateContext.InputAssembler.SetIndexBuffer(definitionBlock.render_info.runtime_render_data.d3d_index_buffer, Format.R16_UInt, 0);

			ShaderResourceView lightmapBitmap = null;
			if (lightmap != null)
			{
				if (lightmap.lightmap_groups[0].instance_bucket_refs.Count > 0)
				{
					// When the lightmap has any bucket references, an instance past the end of
					// instance_bucket_refs is not drawn at all.
					if (instanceIndex >= lightmap.lightmap_groups[0].instance_bucket_refs.Count)
						return;

					var bucketIndex = lightmap.lightmap_groups[0].instance_bucket_refs[instanceIndex].bucket_index;
					// Lighting streams take the slots after the definition's buffers. The color
					// stream, from bucket vertex buffer 1, is bound first and advances the slot.
					// The incident direction stream, from buffer 0, uses the slot that follows.
					// Both start at section_offset times stride bytes into a buffer shared by many
					// instances. Example: 2 definition buffers, both flags, section_offset 100 and
					// stride 4 put color at slot 2 and direction at slot 3, each from byte 400.
					// With only the direction flag, direction lands at slot 2.
					var vbStartIndex = definitionBlock.render_info.runtime_render_data.vertex_buffers.Count;
					if (lightmap.lightmap_groups[0].geometry_buckets[bucketIndex].flags.HasFlag(lightmap_vertex_buffer_bucket_block.b_flags.color))
					{
						var transformStride = VertexDeclaration.BuiltInVertexDeclarations[(int)lightmap.lightmap_groups[0].geometry_buckets[bucketIndex].render_data.vertex_buffers[1].vertex_buffer.Type].FixedStride;
						renderer.Device.ImmediateContext.InputAssembler.SetVertexBuffers(vbStartIndex++, new SharpDX.Direct3D11.VertexBufferBinding(
									lightmap.lightmap_groups[0].geometry_buckets[bucketIndex].render_data.vertex_buffers[1].vertex_buffer.Buffer,
									transformStride,
									lightmap.lightmap_groups[0].instance_bucket_refs[instanceIndex].section_offsets[0].section_offset*transformStride));
						supportedVertexBuffers.Add(lightmap.lightmap_groups[0].geometry_buckets[bucketIndex].render_data.vertex_buffers[1].vertex_buffer);
					}
					if (lightmap.lightmap_groups[0].geometry_buckets[bucketIndex].flags.HasFlag(lightmap_vertex_buffer_bucket_block.b_flags.incident_direction))
					{
						var transformStride = VertexDeclaration.BuiltInVertexDeclarations[(int)lightmap.lightmap_groups[0].geometry_buckets[bucketIndex].render_data.vertex_buffers[0].vertex_buffer.Type].FixedStride;
						renderer.Device.ImmediateContext.InputAssembler.SetVertexBuffers(vbStartIndex, new SharpDX.Direct3D11.VertexBufferBinding(
									lightmap.lightmap_groups[0].geometry_buckets[bucketIndex].render_data.vertex_buffers[0].vertex_buffer.Buffer,
									transformStride,
									lightmap.lightmap_groups[0].instance_bucket_refs[instanceIndex].section_offsets[0].section_offset * transformStride));
						supportedVertexBuffers.Add(lightmap.lightmap_groups[0].geometry_buckets[bucketIndex].render_data.vertex_buffers[0].vertex_buffer);
					}
				}

				// The per-instance lightmap bitmap uses the same gray fallback as clusters. When
				// lightmap itself is null, no bitmap is chosen and null is passed on.
				if (lightmap.lightmap_groups[0].instance_render_info.Count > 0 && lightmap.lightmap_groups[0].instance_render_info[instanceIndex].bitmap_index != -1 && lightmap.lightmap_groups[0].bitmap_group.Datum != uint.MaxValue)
				{
					var bitmapBlock = lightmap.TagCacheOwner.GetTagInstance<bitmap_block>(lightmap.lightmap_groups[0].bitmap_group.Datum);
					lightmapBitmap = bitmapBlock.bitmaps[lightmap.lightmap_groups[0].instance_render_info[instanceIndex].bitmap_index].GetShaderResourceView(renderer);
				}
				else
				{
					if (renderer.Gray50PercentBitmap != null && renderer.Gray50PercentBitmap.bitmaps.Count > 0)
						lightmapBitmap = renderer.Gray50PercentBitmap.bitmaps[0].GetShaderResourceView(renderer);
				}
			}

			var geometryClassification = vertex_shader_block.GetFixedGeometryClassification(
												definitionBlock.render_info.section_info,
												definitionBlock.render_info.runtime_render_data.parts[partIndex]);
			// The instance's lightmapping_policy is passed through and takes part in choosing the
			// shader pass.
			DrawGeometryPart(renderer, PrometheusRenderer.PrometheusRenderLayerToShaderPassLayer[shaderLayer], shader, 0, (short)instanceBlock.lightmapping_policy, geometryClassification, supportedVertexBuffers.ToArray(),
				definitionBlock.render_info.runtime_render_data.parts[partIndex], lightmap, lightmapBitmap);
		}

		/// <summary>
		/// Draws water_definitions[0] with its own shader and the buffers built by
		/// InitializeWaterData. An fov of zero or less skips it.
		/// </summary>
		void DrawWaterDefinition(PrometheusRenderer renderer, PrometheusRenderLayer shaderLayer, scenario_structure_lightmap_block lightmap)
		{
			if (water_definitions[0].fov <= 0)
				return;

			renderer.Device.ImmediateContext.InputAssembler.PrimitiveTopology = PrimitiveTopology.TriangleList;
			renderer.UpdateWorldMatrix(renderer.Camera.ViewMatrix * renderer.ProjectionMatrix);
			// Water vertices are drawn without position or texcoord compression.
			renderer.UpdateGeometryCompressionConstants(false, false, null);
			SetWaterDefinitionShaderConstants(renderer);
			SetWaterDefinitionTransformationConstants(renderer);
			// Buffers are bound before the shader checks, so a shader that is not ready leaves
			// them bound but issues no draw.
			var stride = VertexDeclaration.BuiltInVertexDeclarations[(int)water_definitions[0].render_data.vertex_buffers[0].vertex_buffer.Type].FixedStride;
			renderer.Device.ImmediateContext.InputAssembler.SetVertexBuffers(0, new SharpDX.Direct3D11.VertexBufferBinding(
						water_definitions[0].render_data.vertex_buffers[0].vertex_buffer.Buffer,
						stride,
						0));
			renderer.Device.ImmediateContext.InputAssembler.SetIndexBuffer(water_definitions[0].render_data.d3d_index_buffer, Format.R16_UInt, 0);
			var shader = TagCacheOwner.GetTagInstance<shader_block>(water_definitions[0].shader.Datum);
			if (shader == null || !shader.RenderState.EnsureResourcesAreInitializeAsync(renderer))
				return;
			if (!shader.SupportsLayer(PrometheusRenderer.PrometheusRenderLayerToShaderPassLayer[shaderLayer]))
				return;
			// Pass 0, rigid classification and only vertex buffer 0 are used. A false result skips
			// the draw.
			if (!shader.DrawFrame(renderer, PrometheusRenderer.PrometheusRenderLayerToShaderPassLayer[shaderLayer], GeometryClassification.Rigid, 0, new VertexBuffer[] { water_definitions[0].render_data.vertex_buffers[0].vertex_buffer }, null))
				return;
			// The constant buffers are pushed after the shader has set its values.
			renderer.HaloVertexShaderConstants.DrawFrame(renderer);
			renderer.GenericPixelShaderConstants.DrawFrame(renderer);

			// Transparency blending uses a blend factor of all ones and a sample mask of -1, which
			// enables every sample.
			renderer.Device.ImmediateContext.OutputMerger.SetBlendState(renderer.TransparencyBlendState, new System.Nullable<SharpDX.Mathematics.Interop.RawColor4>(new SharpDX.Mathematics.Interop.RawColor4(1f, 1f, 1f, 1f)), -1);
			// Draws every unpacked index, starting at index 0 with base vertex 0.
			renderer.Device.ImmediateContext.DrawIndexed(water_definitions[0].render_data.unpacked_indices.Length, 0, 0);
		}

		/// <summary>
		/// Common last step of the cluster and instance draws. The caller must already have bound
		/// topology, vertex buffers, index buffer and geometry constants.
		/// </summary>
		void DrawGeometryPart(PrometheusRenderer renderer, ShaderPassLayer shaderLayer, shader_block shader, int lod, int lightmappingPolicy, GeometryClassification geometryClassification,
								VertexBuffer[] vertexBuffers, global_geometry_part_block_new partBlock, scenario_structure_lightmap_block lightmap, ShaderResourceView lightmapBitmap)
		{
			// The pass is chosen from lod, layer, shader, lightmapping policy and lightmap. If the
			// shader cannot set up that pass, nothing is drawn.
			var passIndex = GetShaderPassImplementationIndexForLayer(lod, shaderLayer, shader, lightmappingPolicy, lightmap);
			if (!shader.DrawFrame(renderer, shaderLayer, geometryClassification, passIndex, vertexBuffers, lightmapBitmap))
				return;
			// Shaders flagged as water also get the water constants, which are set only when the
			// BSP has at least one water definition.
			if (shader.flags.HasFlag(shader_block.b_flags.water))
			{
				if (water_definitions.Count > 0)
				{
					//draw water constants
					SetWaterDefinitionShaderConstants(renderer);
				}
			}
			renderer.HaloVertexShaderConstants.DrawFrame(renderer);
			renderer.GenericPixelShaderConstants.DrawFrame(renderer);
			// strip_start_index and strip_length select the part's range in the bound index
			// buffer, with base vertex 0.
			renderer.Device.ImmediateContext.DrawIndexed((int)partBlock.strip_length, (int)partBlock.strip_start_index, 0);
		}
	}
}
