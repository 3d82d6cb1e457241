/*
 * Lets a user build AI pathfinding sectors by picking triangles of the active BSP's clusters, then
 * writes those sectors into the BSP tag. InitializeGraphics puts every usable cluster into one
 * shared vertex/index stream and records each cluster's slice in a PathfindingStructure.
 * DrawFrameLate ray-tests every triangle against the mouse ray and caches the closest hit in
 * hoveredStructureIndex and hoveredTriangleIndex. It then draws the clusters, the sectors and a
 * translucent highlight. HandleInput uses that cached hit to add or remove the triangle in the
 * active sector's own GPU stream, while DrawUI manages sectors, the tool choice and saving.
 * SaveSectorsToBsp turns each sector's triangle corners into a closed ring of pathfinding vertices
 * and links, and InitializeGraphics must run before drawing or input because both read
 * clustersVertexStream and the highlight buffers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SharpDX;
using SharpDX.Direct3D11;
using Buffer = SharpDX.Direct3D11.Buffer;
using GameToolsDotNet.Extensions;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.DirectX.Shaders;
using static Mutation.Halo.TagGroups.Tags.scenario_block;
using ImGuiNET;
using SharpDX.Mathematics.Interop;
using SharpDX.DXGI;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Tags;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.Utilities.Extensions;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Prometheus.Rendering.UI.Tools
{
    /// <summary>
    /// State falls into three groups: cluster geometry rebuilt per bsp, the hover result refreshed
    /// every frame, and a list of sectors that each own their GPU buffers and a CPU copy of their
    /// triangles.
    /// </summary>
    public class AIPathfindingTool : ToolBase
    {
        /// <summary>
        /// InitializeGraphics only ever assigns BspCluster; the other kinds are not produced in
        /// this class.
        /// </summary>
        public enum PathfindingStructureType
        {
            BspCluster,
            BpsInstanceGeometry,
            Scenery
        }

        /// <summary>
        /// Describes one cluster's slice of clustersVertexStream. Indices inside the slice stay
        /// relative to the cluster's own vertices, so corner c of triangle t is
        /// Vertices[VertexStart + Indices[IndexStart + t*3 + c]]. MinExtents and MaxExtents are not
        /// filled by InitializeGraphics.
        /// </summary>
        public class PathfindingStructure
        {
            public PathfindingStructureType Type;
            public Vector4 MinExtents;
            public Vector4 MaxExtents;

            public int VertexStart;
            public int VertexCount;
            public int IndexStart;
            public int IndexCount;
        }

        /// <summary>
        /// Chosen by the toggles in DrawUI and read by HandleInput; only one tool can be active
        /// because this is a single value.
        /// </summary>
        public enum PathfindingTool
        {
            None,
            AddToSector,
            RemoveFromSector
        }

        /// <summary>
        /// CPU copy of every cluster's triangles. The ray tests, the highlight and
        /// AddTriangleToSector all read positions from it, so it has to match what was uploaded
        /// into clustersVertexBuffer.
        /// </summary>
        public VertexStream<Mutation.Halo.Geometry.Shaders.Simple_WireframeMeshShader.Vertex, short> clustersVertexStream;
        private Buffer clustersVertexBuffer;
        private Buffer clustersIndexBuffer;
        private List<PathfindingStructure> pathfindingStructures = new List<PathfindingStructure>();

        /// <summary>
        /// Holds exactly one triangle and is rewritten only when the hovered triangle changes.
        /// </summary>
        public VertexStream<Mutation.Halo.Geometry.Shaders.Simple_WireframeMeshShader.Vertex, short> highlightVertexStream;
        private Buffer highlightVertexBuffer;
        private Buffer highlightIndexBuffer;

        private Shader wireframeShader = null;
        /// <summary>
        /// A single constant buffer whose color override is switched on or off before each draw
        /// call.
        /// </summary>
        ShaderConstantManager<Mutation.Halo.Geometry.Shaders.Simple_WireframeMeshShader.ShaderConstants> shaderConstantsManager =
            new ShaderConstantManager<Mutation.Halo.Geometry.Shaders.Simple_WireframeMeshShader.ShaderConstants>(1);

        private RasterizerState rasterHighlightState = null;
        private BlendState transparencyBlendState = null;

        /// <summary>
        /// A value of -1 means nothing is hovered. DrawFrameLate sets both indices together when it
        /// gets a hit, and HandleInput, DoPickingTest and DrawUI read them.
        /// </summary>
        private int hoveredStructureIndex = -1;
        private int hoveredTriangleIndex = -1;
        /// <summary>
        /// Distance along the mouse ray to the last closest hit; it is not reset on a miss.
        /// </summary>
        private float triangleDistance;

        /// <summary>
        /// Index into sectors, or -1; DrawUI moves it back into range after a sector is removed.
        /// </summary>
        int activeSector = -1;
        PathfindingTool activeTool = PathfindingTool.None;
        List<AISectorData> sectors = new List<AISectorData>();
        bool drawAllSectors = false;

        public AIPathfindingTool() : base("AI pathfinding", "AI pathfinding tools")
        {

        }

        /// <summary>
        /// The shader, the states and the highlight buffers are created only on the first call,
        /// guarded by wireframeShader being null. The cluster geometry is rebuilt on every call, so
        /// calling this again replaces the shared stream and buffers and clears the hover state.
        /// </summary>
        public override bool InitializeGraphics(PrometheusUIRenderer renderer, scenario_block scenario)
        {
            if (wireframeShader == null)
            {
                wireframeShader = new Mutation.Halo.Geometry.Shaders.Simple_WireframeMeshShader();
                if (!wireframeShader.InitializeGraphics(renderer) || !shaderConstantsManager.InitializeGraphics(renderer))
                    return false;

                // Solid fill with culling off is used for sectors and the highlight, so picked
                // triangles show from either side.
                rasterHighlightState = new RasterizerState(renderer.Device, new RasterizerStateDescription()
                {
                    FillMode = FillMode.Solid,
                    CullMode = CullMode.None,
                    IsDepthClipEnabled = true,
                });
                // Taken from the renderer rather than created here.
                transparencyBlendState = renderer.TransparencyBlendState;

                // Sized for 3 vertices and 3 indices, one triangle.
                highlightVertexStream = new VertexStream<Mutation.Halo.Geometry.Shaders.Simple_WireframeMeshShader.Vertex, short>(3, 3);
                highlightVertexBuffer = Buffer.Create(renderer.Device, BindFlags.VertexBuffer, highlightVertexStream.Vertices);
                highlightIndexBuffer = Buffer.Create(renderer.Device, BindFlags.IndexBuffer, highlightVertexStream.Indices);
            }

            // One pathfinding structure per cluster of the active bsp, its triangles in one stream
            var vertices = new List<Mutation.Halo.Geometry.Shaders.Simple_WireframeMeshShader.Vertex>();
            var indices = new List<short>();
            pathfindingStructures.Clear();
            hoveredStructureIndex = hoveredTriangleIndex = -1;
            // Clusters without render data or unpacked indices are skipped, so a structure index
            // counts only the usable clusters. For example, if cluster 1 is skipped, cluster 2
            // becomes structure 1, and that is the number DrawUI shows as the hovered cluster.
            foreach (var cluster in renderer.ActiveBsp.clusters)
            {
                if (cluster.render_data == null || cluster.render_data.unpacked_indices == null)
                    continue;

                // Positions are parsed only once and cached on the render data, so later calls
                // reuse them. Compression info is passed only when the compressed flag is set.
                if (cluster.render_data.mesh_vertices == null)
                {
                    var parsed = new List<Vector3>();
                    bool compressed = cluster.section_info.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed);
                    Mutation.Halo.Geometry.GeometryParser.ParseBspGeometryBlockForVertices(cluster.render_data, compressed ? cluster.section_info.compression_info[0] : null, parsed);
                    cluster.render_data.mesh_vertices = parsed.ToArray();
                }

                // IndexCount rounds down to whole triangles: 10 unpacked indices give 10 / 3 * 3 =
                // 9, and the trailing index is dropped by the Take below.
                var structure = new PathfindingStructure()
                {
                    Type = PathfindingStructureType.BspCluster,
                    VertexStart = vertices.Count,
                    VertexCount = cluster.render_data.mesh_vertices.Length,
                    IndexStart = indices.Count,
                    IndexCount = cluster.render_data.unpacked_indices.Length / 3 * 3,
                };
                vertices.AddRange(cluster.render_data.mesh_vertices.Select(position => new Mutation.Halo.Geometry.Shaders.Simple_WireframeMeshShader.Vertex() { Position = new Vector4(position, 1) }));
                // Indices are cast to short for the R16 index buffer and are not rebased by
                // VertexStart; the ray test and copy code add VertexStart when they look them up.
                indices.AddRange(cluster.render_data.unpacked_indices.Take(structure.IndexCount).Select(i => (short)i));
                pathfindingStructures.Add(structure);
            }

            // The previous cluster buffers are released before being replaced; the
            // null-conditional covers the first call.
            clustersVertexBuffer?.Dispose();
            clustersIndexBuffer?.Dispose();
            // Math.Max keeps both arrays at least one element long, so the GPU buffers are never
            // created with zero size when no cluster is usable. In that case pathfindingStructures
            // is empty and nothing is tested.
            clustersVertexStream = new VertexStream<Mutation.Halo.Geometry.Shaders.Simple_WireframeMeshShader.Vertex, short>(Math.Max(vertices.Count, 1), Math.Max(indices.Count, 1));
            vertices.CopyTo(clustersVertexStream.Vertices);
            indices.CopyTo(clustersVertexStream.Indices);
            clustersVertexBuffer = Buffer.Create(renderer.Device, BindFlags.VertexBuffer, clustersVertexStream.Vertices);
            clustersIndexBuffer = Buffer.Create(renderer.Device, BindFlags.IndexBuffer, clustersVertexStream.Indices);
            return true;
        }

        /// <summary>
        /// Finds the hovered triangle first and then draws in this order: clusters, sectors, then
        /// the highlight on top.
        /// </summary>
        public override bool DrawFrameLate(PrometheusUIRenderer renderer, scenario_block scenario)
        {
            if (!IsVisible) return true;

            scenario_structure_bsp_block header = scenario.TagCacheOwner.GetTagInstance<scenario_structure_bsp_block>(scenario.structure_bsps[scenario.ActiveBspIndex].structure_bsp.Datum);

            // Find triangle that we are pointing at
            int closestStructureIndex = -1;
            float closestDistance = float.MaxValue;

            // Reset distance
            closestDistance = float.MaxValue;
            int closestTriangleIndex = -1;

            // Tests every triangle of every structure on each frame, so the cost grows with the
            // total triangle count. Because the comparison is strict, a tie keeps the triangle
            // found first.
            for (int j = 0; j < pathfindingStructures.Count; j++)
            {
                var structure = pathfindingStructures[j];
                for (int i = 0; i < (structure.IndexCount) / 3; i++)
                {
                    Vector3 c1 = clustersVertexStream.Vertices[structure.VertexStart + clustersVertexStream.Indices[structure.IndexStart + (i * 3) + 0]].Position.ToVector3();
                    Vector3 c2 = clustersVertexStream.Vertices[structure.VertexStart + clustersVertexStream.Indices[structure.IndexStart + (i * 3) + 1]].Position.ToVector3();
                    Vector3 c3 = clustersVertexStream.Vertices[structure.VertexStart + clustersVertexStream.Indices[structure.IndexStart + (i * 3) + 2]].Position.ToVector3();

                    if (renderer.MouseToWorldRay.Intersects(ref c1, ref c2, ref c3, out float distance))
                    {
                        if (distance < closestDistance)
                        {
                            // Assume that this surface is now the closest surface to the camera
                            closestStructureIndex = j;
                            closestTriangleIndex = i;
                            closestDistance = distance;

                            // Remember the distance to the surface we are currently pointing at
                            triangleDistance = closestDistance;
                        }
                    }
                }
            }

            // On a hit, the highlight is uploaded only when the structure/triangle pair differs
            // from last frame. On a miss, only hoveredTriangleIndex is cleared; input and picking
            // test that field, while DrawUI still shows the last structure number.
            if (closestTriangleIndex != -1)
            {
                if (hoveredStructureIndex != closestStructureIndex || hoveredTriangleIndex != closestTriangleIndex)
                {
                    hoveredStructureIndex = closestStructureIndex;
                    hoveredTriangleIndex = closestTriangleIndex;

                    // The three corners are copied in triangle order with indices 0, 1, 2 and a
                    // translucent red color, and the stream arrays are then uploaded to the
                    // highlight buffers.
                    var v = highlightVertexStream.SpliceVertexBuffer(0, 3);
                    var idx = highlightVertexStream.SpliceIndexBuffer(0, 3);
                    for (int i = 0; i < 3; i++)
                    {
                        v[i] = new Mutation.Halo.Geometry.Shaders.Simple_WireframeMeshShader.Vertex()
                        {
                            Position = clustersVertexStream.Vertices[pathfindingStructures[hoveredStructureIndex].VertexStart + clustersVertexStream.Indices[pathfindingStructures[hoveredStructureIndex].IndexStart + (hoveredTriangleIndex * 3) + i]].Position,
                            Color = new Vector4(1, 0, 0, 0.35f),
                        };
                        idx[i] = (short)i;
                    }
                    renderer.Device.ImmediateContext.UpdateSubresource(highlightVertexStream.Vertices, highlightVertexBuffer);
                    renderer.Device.ImmediateContext.UpdateSubresource(highlightVertexStream.Indices, highlightIndexBuffer);
                }
            } 
            else
            {
                hoveredTriangleIndex = -1;
            }

            renderer.Device.ImmediateContext.OutputMerger.SetDepthStencilState(renderer.DepthStencilState, 0);

            // Update camera constants
            {
                // The cluster positions are used as stored. The world-view-projection is built
                // from this transform, the camera view and the projection, and it is transposed
                // before being written to the camera constants.
                var t = Matrix.Transformation(new Vector3(0), new Quaternion(0), Vector3.One, new Vector3(0), Quaternion.Identity, Vector3.Zero);
                renderer.CameraShaderConstants.ShaderConstants.gWorldViewProjectionMatrix = Matrix.Transpose(t * renderer.Camera.ViewMatrix * renderer.ProjectionMatrix);
                renderer.UpdateShaderConstants();
            }

            // Clusters draw with the color override off; sectors turn it on for each draw, and the
            // highlight turns it off again.
            shaderConstantsManager.ShaderConstants.gColorOverrideEnabled = 0;
            shaderConstantsManager.DrawFrame(renderer);

            // Render the surfaces
            renderer.Device.ImmediateContext.InputAssembler.SetVertexBuffers(0, new VertexBufferBinding(clustersVertexBuffer, 32, 0));
            // R16_UInt matches the short indices stored in the streams.
            renderer.Device.ImmediateContext.InputAssembler.SetIndexBuffer(clustersIndexBuffer, SharpDX.DXGI.Format.R16_UInt, 0);
            wireframeShader.DrawFrame(renderer);

            renderer.Device.ImmediateContext.Rasterizer.State = renderer.NoCullingRasterizerState;

            DrawPathfindingSectors(renderer);

            // The highlight is drawn last with the transparency blend state, so the red triangle
            // is blended over the clusters and sectors already drawn.
            if (hoveredTriangleIndex != -1)
            {
                renderer.Device.ImmediateContext.OutputMerger.SetBlendState(transparencyBlendState, new RawColor4(1, 1, 1, 1), -1);

                renderer.Device.ImmediateContext.Rasterizer.State = rasterHighlightState;
                shaderConstantsManager.ShaderConstants.gColorOverrideEnabled = 0;
                shaderConstantsManager.DrawFrame(renderer);

                renderer.Device.ImmediateContext.InputAssembler.SetVertexBuffers(0, new VertexBufferBinding(highlightVertexBuffer, 32, 0));
                renderer.Device.ImmediateContext.InputAssembler.SetIndexBuffer(highlightIndexBuffer, Format.R16_UInt, 0);

                renderer.Device.ImmediateContext.DrawIndexed(3, 0, 0);
            }

            return true;
        }

        /// <summary>
        /// Draws either every sector or only the active one, each from its own buffers with its
        /// mesh color forced through the override. Only pathfindingIndexCount indices are drawn, so
        /// the unused capacity in a sector's buffers is never drawn. When there is nothing to draw
        /// it returns early, but the blend and rasterizer states set at the top stay in place.
        /// </summary>
        void DrawPathfindingSectors(PrometheusUIRenderer renderer)
        {
            renderer.Device.ImmediateContext.OutputMerger.SetBlendState(transparencyBlendState, new RawColor4(1, 1, 1, 1), -1);
            renderer.Device.ImmediateContext.Rasterizer.State = rasterHighlightState;

            int startIndex = 0;
            int count = 0;

            // Draw all sectors takes precedence over the single active sector.
            if (drawAllSectors)
            {
                startIndex = 0;
                count = sectors.Count;
            } 
            else if (activeSector != -1)
            {
                startIndex = activeSector;
                count = 1;
            } else
            {
                return;
            }

            for (int i = 0; i < count; i++)
            {
                shaderConstantsManager.ShaderConstants.gColorOverrideEnabled = 1;
                shaderConstantsManager.ShaderConstants.gWireframeColor = sectors[startIndex + i].meshColor;
                shaderConstantsManager.DrawFrame(renderer);

                renderer.Device.ImmediateContext.InputAssembler.SetVertexBuffers(0, new VertexBufferBinding(sectors[startIndex + i].vertexBuffer, 32, 0));
                renderer.Device.ImmediateContext.InputAssembler.SetIndexBuffer(sectors[startIndex + i].indexBuffer, Format.R16_UInt, 0);
                renderer.Device.ImmediateContext.DrawIndexed(sectors[startIndex + i].pathfindingIndexCount, 0, 0);
            }
        }

        public override void DrawUI(PrometheusUIRenderer renderer, scenario_block scenario)
        {
            if (!isVisible) return;
            scenario_structure_bsp_block bsp = scenario.TagCacheOwner.GetTagInstance<scenario_structure_bsp_block>(scenario.structure_bsps[scenario.ActiveBspIndex].structure_bsp.Datum);

            // isVisible is passed by reference, so closing the window hides the tool.
            if (ImGui.Begin("AI Pathfinding Tools", ref isVisible, ImGuiWindowFlags.NoSavedSettings))
            {
                ImGui.SetWindowPos(new Vector2((renderer.ViewSize.Width / 4) + 20, 100), ImGuiCond.Once);
                ImGui.SetWindowSize(new Vector2(500, 0), ImGuiCond.Once);

                ImGui.Text($"Hovered cluster: {hoveredStructureIndex}");
                ImGui.Text($"Hovered triangle: {hoveredTriangleIndex}");
                ImGui.Separator();

                // Sectors are removed from the end so that no removal shifts the ones still to be
                // removed. The empty list is then saved at once, which writes a pathfinding block
                // with no sectors into the tag.
                if (ImGui.Button("Clear pathfinding data"))
                {
                    while (sectors.Count > 0) RemoveSector(sectors.Count - 1);
                    activeSector = -1;
                    SaveSectorsToBsp(scenario);
                }
                if (ImGui.Button("Save to bsp"))
                {
                    SaveSectorsToBsp(scenario);
                }

                ImGui.Separator();

                // Draw all sectors checkbox
                ImGui.Checkbox("Draw all sectors", ref drawAllSectors);

                // Create string for selected sector
                string selectedSectorText = activeSector != -1 ? $"Sector {activeSector}" : "";

                // Build dropdown for sector selection
                ImGui.Text("Sector: ");
                ImGui.SameLine();
                if (ImGui.BeginCombo("##sector_select_cmb", selectedSectorText))
                {
                    // Add option for each sector
                    for (int i = 0; i < sectors.Count; i++)
                    {
                        if (ImGui.Selectable($"Sector {i}##option_{i}", activeSector == i)) activeSector = i;
                    }
                    ImGui.EndCombo();
                }
                ImGui.SameLine();
                // The new sector is appended, so sectors.Count - 1 selects it.
                if (ImGui.Button("+##add_sector_btn"))
                {
                    // Add new world sector to world
                    AddSector(renderer);

                    // Make the newly added sector active
                    activeSector = sectors.Count - 1;

                }
                bool disabled = false;
                // The minus button is disabled when there are no sectors, so RemoveSector is not
                // called on an empty list through this button.
                if (sectors.Count == 0) { ImGui.BeginDisabled(); disabled = true; }
                ImGui.SameLine();
                if (ImGui.Button("-##delete_sector_btn"))
                {
                    // Delete current world sector
                    RemoveSector(activeSector);

                    // If the removed sector was the last one, the selection moves to the new last
                    // sector. For example, removing sector 2 of 3 leaves a count of 2, so
                    // activeSector becomes 1.
                    if (sectors.Count == 0) activeSector = -1; 
                    else if (sectors.Count <= activeSector) { activeSector = sectors.Count - 1; }
                }
                if (disabled) ImGui.EndDisabled();

                disabled = false;
                // The tool toggles are disabled while no sector is active. activeTool itself is
                // not reset, which is why HandleInput also checks activeSector.
                if (activeSector == -1) { ImGui.BeginDisabled(); disabled = true; }

                ImGui.Text("Sector tools: ");
                ImGui.SameLine();

                // A border box is drawn around each toggle: a 26x17 rectangle shifted up-left from
                // an 18-wide selectable. The rounding is a quarter of the frame height halved, so
                // a frame height of 20 gives a radius of 2.5.
                var p = ImGui.GetCursorScreenPos().ToSharpDX() - new Vector2(4, 2);
                var p2 = p + new Vector2(26, 17);

                Vector2 size = new Vector2(ImGui.GetFrameHeight() * 0.25f, ImGui.GetFrameHeight()) * 0.5f;
                ImGui.GetWindowDrawList().AddRect(p, p2, ImGui.GetColorU32(ImGuiCol.Border), size.X);

                // Clicking the selected tool again switches to None; clicking the other tool
                // replaces it.
                if (ImGui.Selectable("+S##add_to_sector_btn", (activeTool == PathfindingTool.AddToSector), ImGuiSelectableFlags.None, new Vector2(18, 0)))
                {
                    if (activeTool != PathfindingTool.AddToSector) activeTool = PathfindingTool.AddToSector;
                    else activeTool = PathfindingTool.None;
                }

                ImGui.SameLine(); ImGui.Dummy(new Vector2(0, 0)); ImGui.SameLine();

                p = ImGui.GetCursorScreenPos().ToSharpDX() - new Vector2(4, 2);
                p2 = p + new Vector2(26, 17);
                ImGui.GetWindowDrawList().AddRect(p, p2, ImGui.GetColorU32(ImGuiCol.Border), size.X);

                if (ImGui.Selectable("-S##remove_from_sector_btn", (activeTool == PathfindingTool.RemoveFromSector), ImGuiSelectableFlags.None, new Vector2(18, 0)))
                {
                    if (activeTool != PathfindingTool.RemoveFromSector) activeTool = PathfindingTool.RemoveFromSector;
                    else activeTool = PathfindingTool.None;
                }

                if (disabled) ImGui.EndDisabled();

                ImGui.Separator();

                if (activeSector != -1)
                {
                    // The color is copied out component by component and written back to the
                    // sector only when ColorEdit4 reports a change.
                    var color = new Vector4(sectors[activeSector].meshColor.X, sectors[activeSector].meshColor.Y, sectors[activeSector].meshColor.Z, sectors[activeSector].meshColor.W);
                    if (ImGui.ColorEdit4("##sector_mesh_color", ref color, ImGuiColorEditFlags.NoInputs))
                        sectors[activeSector].meshColor = new Vector4(color.X, color.Y, color.Z, color.W);
                    ImGui.SameLine();
                    ImGui.Text("Mesh color");
                }
            }
            ImGui.End();
        }

        /// <summary>
        /// Replaces the active bsp's pathfinding data with one block built from all sectors and
        /// saves the tag file. Vertices are shared across sectors wherever the coordinates are
        /// exactly equal. It throws if the save fails or if the owner is not a TagFile.
        /// </summary>
        void SaveSectorsToBsp(scenario_block scenario)
        {
            scenario_structure_bsp_block block = scenario.TagCacheOwner.GetTagInstance<scenario_structure_bsp_block>(scenario.structure_bsps[scenario.ActiveBspIndex].structure_bsp.Datum);

            // Clear existing data
            block.pathfinding_data.Clear();

            // Create pathfinding data block
            var pathfindingData = new pathfinding_data_block();

            for (int k = 0; k < sectors.Count; k++)
            {
                var sector = new sector_block();
                // Every sector is written as a walkable floor with no hint; its first link is
                // filled in when its first edge is created.
                sector.path_finding_sector_flags = sector_block.b_path_finding_sector_flags.SectorWalkable | sector_block.b_path_finding_sector_flags.Floor;
                sector.hint_index = -1;
                sector.first_link__do_not_set_manually = -1;

                // Find vertices that only pertain to this sector
                List<Vector4> vertices = new List<Vector4>();

                // A sector's corner count is an upper bound on its unique positions, so counts can
                // be indexed by position in vertices. Positions are compared on X, Y and Z only.
                // Example: corners a,b,c,b,d,c give vertices a,b,c,d with counts 1,2,2,1.
                int[] counts = new int[sectors[k].pathfindingVertexCount];

                for (int i = 0; i < sectors[k].pathfindingVertexCount; i++)
                {
                    // Determine if we've already added this vertex
                    int existingVertex = vertices.IndexOf(v => v.X == sectors[k].vertexStream.Vertices[i].Position.X && v.Y == sectors[k].vertexStream.Vertices[i].Position.Y && v.Z == sectors[k].vertexStream.Vertices[i].Position.Z);

                    // We already have this vertex
                    if (existingVertex != -1)
                    {
                        counts[existingVertex]++;
                    }
                    else
                    {
                        // Add the endpoint vertex
                        vertices.Add(sectors[k].vertexStream.Vertices[i].Position);

                        // Increment endpoint count
                        counts[vertices.Count - 1]++;
                    }
                }

                // A sector with no corners is still written, with first link -1 and no links.
                if (vertices.Count == 0)
                {
                    pathfindingData.sectors.Add(sector);
                    continue;
                }

                // Remove the most frequently used vertex
                int maxIndex = 0;
                for (int i = 1; i < counts.Length; i++)
                {
                    if (counts[i] > counts[maxIndex]) maxIndex = i;
                }
                vertices.RemoveAt(maxIndex);

                // Now that we've got our vertices for this sector, build vertices and links for this sector
                int previousIndex = -1;
                int sectorFirstLink = pathfindingData.links.Count;

                for (int i = 0; i < vertices.Count; i++)
                {
                    // Check if we already have this vertex
                    int index1 = pathfindingData.vertices.IndexOf(v => v.point.x == vertices[i].X && v.point.y == vertices[i].Y && v.point.z == vertices[i].Z);
                    if (index1 == -1)
                    {
                        index1 = pathfindingData.vertices.Count;
                        pathfindingData.vertices.Add(new sector_vertex_block() { point = new RealPoint3d(vertices[i].X, vertices[i].Y, vertices[i].Z) });
                    }

                    // Wraps to 0 for the last position. If only one position remains, index1
                    // equals index2 and the link joins that vertex to itself.
                    int vIndex = i + 1 < vertices.Count ? i + 1 : 0;
                    int index2 = pathfindingData.vertices.IndexOf(v => v.point.x == vertices[vIndex].X && v.point.y == vertices[vIndex].Y && v.point.z == vertices[vIndex].Z);
                    if (index2 == -1)
                    {
                        index2 = pathfindingData.vertices.Count;
                        pathfindingData.vertices.Add(new sector_vertex_block() { point = new RealPoint3d(vertices[vIndex].X, vertices[vIndex].Y, vertices[vIndex].Z) });

                    }

                    // Only this sector's own links are looked up: a link of an earlier sector keeps that sector's forward and reverse links
                    int linkStart = pathfindingData.links.FindIndex(sectorFirstLink, link => (link.vertex_1 == index1 && link.vertex_2 == index2) || (link.vertex_1 == index2 && link.vertex_2 == index1));
                    if (linkStart == -1)
                    {
                        // The new link stores the vertex indices as shorts and has no sectors on
                        // either side yet.
                        linkStart = pathfindingData.links.Count;
                        pathfindingData.links.Add(new sector_link_block()
                        {
                            vertex_1 = (short)index1,
                            vertex_2 = (short)index2,
                            link_flags = sector_link_block.b_link_flags.SectorLinkFromCollisionEdge,
                            hint_index = -1,
                            left_sector = -1,
                            right_sector = -1
                        });
                    }

                    // The first edge processed becomes the sector's first link.
                    if (sector.first_link__do_not_set_manually == -1)
                        sector.first_link__do_not_set_manually = linkStart;

                    // Each link is chained to the one before it in both directions, building a
                    // doubly linked ring of this sector's edges.
                    if (previousIndex != -1)
                    {
                        pathfindingData.links[previousIndex].forward_link = (short)linkStart;
                        pathfindingData.links[linkStart].reverse_link = (short)previousIndex;
                    }

                    previousIndex = linkStart;
                }

                // Closes the ring. With links L0, L1, L2, forward runs L0→L1→L2→L0 and reverse
                // runs the other way.
                pathfindingData.links[previousIndex].forward_link = (short)sector.first_link__do_not_set_manually;
                pathfindingData.links[sector.first_link__do_not_set_manually].reverse_link = (short)previousIndex;


                pathfindingData.sectors.Add(sector);
            }

            // This single block replaces everything cleared above.
            block.pathfinding_data.Add(pathfindingData);

            if (block.TagCacheOwner.Owner is TagFile tagFile)
            {
                // A failed save raises a plain Exception with no message.
                if (!tagFile.Save()) throw new Exception();
            }
            else throw new NotSupportedException("Tag owner type not supported for saving");
        }

        /// <summary>
        /// A new sector starts with room for 128 vertices and 128 indices. Its GPU buffers are
        /// created from the full arrays, so later edits can upload with UpdateSubresource until the
        /// capacity has to grow.
        /// </summary>
        void AddSector(RenderManager manager)
        {
            // Create new world sector
            AISectorData newSector = new AISectorData();
            newSector.vertexStream = new GameToolsDotNet.Rendering.DirectX.Misc.VertexStream<Mutation.Halo.Geometry.Shaders.Simple_WireframeMeshShader.Vertex, short>(128, 128);
            newSector.vertexBuffer = Buffer.Create(manager.Device, BindFlags.VertexBuffer, newSector.vertexStream.Vertices);
            newSector.indexBuffer = Buffer.Create(manager.Device, BindFlags.IndexBuffer, newSector.vertexStream.Indices);
            sectors.Add(newSector);
        }

        /// <summary>
        /// Later sectors shift down by one index, which is why DrawUI corrects activeSector
        /// afterwards.
        /// </summary>
        void RemoveSector(int index)
        {
            // Destroy world sector
            sectors[index].vertexBuffer.Dispose();
            sectors[index].indexBuffer.Dispose();
            sectors.RemoveAt(index);
        }

        /// <summary>
        /// Appends a copy of the given cluster triangle to the active sector. Duplicates are
        /// detected by the (structure, triangle) pair, not by position.
        /// </summary>
        void AddTriangleToSector(RenderManager manager, int structureIndex, int triangleIndex)
        {
            // Don't let me add the same triangle twice
            if (sectors[activeSector].triangles.Contains((structureIndex, triangleIndex))) return;

            // Check that we have capacity to add 3 more vertices.. (resize as necessary)
            if (!(sectors[activeSector].pathfindingVertexCount + 3 < sectors[activeSector].vertexStream.Vertices.Length))
            {
                // Resize the vertex and index buffers to add more room
                sectors[activeSector].vertexStream.ResizeVertexBuffer(sectors[activeSector].vertexStream.Vertices.Length + 128);
                // The index array grows in step because every triangle adds exactly three vertices
                // and three indices.
                sectors[activeSector].vertexStream.ResizeIndexBuffer(sectors[activeSector].vertexStream.Indices.Length + 128);

                // Recreate the Direct3D vertex and index buffers
                sectors[activeSector].vertexBuffer.Dispose();
                sectors[activeSector].vertexBuffer = Buffer.Create(manager.Device, BindFlags.VertexBuffer, sectors[activeSector].vertexStream.Vertices);
                sectors[activeSector].indexBuffer.Dispose();
                sectors[activeSector].indexBuffer = Buffer.Create(manager.Device, BindFlags.IndexBuffer, sectors[activeSector].vertexStream.Indices);
            }

            PathfindingStructure structure = pathfindingStructures[structureIndex];
            // Corners are appended after the used region and never shared, so in every sector
            // index n points to vertex n and both counts stay equal.
            var v = sectors[activeSector].vertexStream.SpliceVertexBuffer(sectors[activeSector].pathfindingVertexCount, 3);
            var idx = sectors[activeSector].vertexStream.SpliceIndexBuffer(sectors[activeSector].pathfindingIndexCount, 3);

            for (int i = 0; i < 3; i++)
            {
                v[i] = new Mutation.Halo.Geometry.Shaders.Simple_WireframeMeshShader.Vertex()
                {
                    Position = clustersVertexStream.Vertices[structure.VertexStart + clustersVertexStream.Indices[structure.IndexStart + (triangleIndex * 3) + i]].Position,
                    Color = new Vector4(0, 1, 0, 0.35f),
                };
                // Post-increment uses the current vertex count as the index and then advances it.
                idx[i] = (short)sectors[activeSector].pathfindingVertexCount++;
                sectors[activeSector].pathfindingIndexCount++;
            }

            // The triangle is recorded, then the whole vertex and index arrays are uploaded.
            sectors[activeSector].triangles.Add((structureIndex, triangleIndex));
            manager.Device.ImmediateContext.UpdateSubresource(sectors[activeSector].vertexStream.Vertices, sectors[activeSector].vertexBuffer);
            manager.Device.ImmediateContext.UpdateSubresource(sectors[activeSector].vertexStream.Indices, sectors[activeSector].indexBuffer);
        }

        /// <summary>
        /// Removes a triangle by finding three consecutive sector vertices whose positions match
        /// its corners in order, and shifting everything after them down by three slots.
        /// </summary>
        void RemoveTriangle(RenderManager manager, int structureIndex, int triangleIndex)
        {
            // We can't remove a face that was never added
            if (!sectors[activeSector].triangles.Contains((structureIndex, triangleIndex))) return;

            // Find the target
            PathfindingStructure structure = pathfindingStructures[structureIndex];
            Vector4 t1 = clustersVertexStream.Vertices[structure.VertexStart + clustersVertexStream.Indices[structure.IndexStart + (triangleIndex * 3) + 0]].Position;
            Vector4 t2 = clustersVertexStream.Vertices[structure.VertexStart + clustersVertexStream.Indices[structure.IndexStart + (triangleIndex * 3) + 1]].Position;
            Vector4 t3 = clustersVertexStream.Vertices[structure.VertexStart + clustersVertexStream.Indices[structure.IndexStart + (triangleIndex * 3) + 2]].Position;

            var v = sectors[activeSector].vertexStream.SpliceVertexBuffer(0, sectors[activeSector].pathfindingVertexCount);
            var idx = sectors[activeSector].vertexStream.SpliceIndexBuffer(0, sectors[activeSector].pathfindingIndexCount);

            // Remove the vertices that were invisibly added when we added this triangle
            bool foundTriangle = false;
            // The first matching run of three is taken. Because index n always equals n, idx[i +
            // 3] - 3 equals i, so the index list stays 0, 1, 2, ... after the shift.
            for (int i = 0; i < v.Length - 3; i++)
            {
                if (!foundTriangle && v[i].Position == t1 && v[i + 1].Position == t2 && v[i + 2].Position == t3)
                    foundTriangle = true;
                if (foundTriangle)
                {
                    v[i] = v[i + 3];
                    idx[i] = (short)(idx[i + 3] - 3);
                }
            }

            // The counts drop by three once the pair has been found in triangles.
            sectors[activeSector].pathfindingVertexCount -= 3;
            sectors[activeSector].pathfindingIndexCount -= 3;
            sectors[activeSector].triangles.Remove((structureIndex, triangleIndex));
            manager.Device.ImmediateContext.UpdateSubresource(sectors[activeSector].vertexStream.Vertices, sectors[activeSector].vertexBuffer);
            manager.Device.ImmediateContext.UpdateSubresource(sectors[activeSector].vertexStream.Indices, sectors[activeSector].indexBuffer);
        }

        /// <summary>
        /// The button state is the held state, so while it is down every call acts on whatever is
        /// hovered. The duplicate and missing-triangle guards make repeats do nothing, so dragging
        /// paints or erases surfaces.
        /// </summary>
        public override bool HandleInput(RenderManager manager, object context)
        {
            // Left mouse
            if (manager.InputManager.MouseButtonState[(int)GameToolsDotNet.Input.MouseButton.LeftButton] && hoveredTriangleIndex != -1 && activeSector != -1)
            {
                if (activeTool == PathfindingTool.AddToSector)
                {
                    // Add the surface we're pointing at to the sector
                    AddTriangleToSector(manager, hoveredStructureIndex, hoveredTriangleIndex);
                }
                else if (activeTool == PathfindingTool.RemoveFromSector)
                {
                    // Remove the last raycast result from the structure triangle list
                    RemoveTriangle(manager, hoveredStructureIndex, hoveredTriangleIndex);
                }
            }

            // Returns true whenever a sector tool is selected, even without a click.
            return activeTool != PathfindingTool.None;
        }

        /// <summary>
        /// Ignores pickingRay and reports the hit found in DrawFrameLate. The context is the
        /// (structure, triangle) tuple, or null when nothing is hovered.
        /// </summary>
        public override bool DoPickingTest(RenderManager manager, Ray pickingRay, object context, out float distance, out object pickedObjectContext)
        {
            // The surface under the mouse is found each frame in DrawFrameLate
            distance = triangleDistance;
            pickedObjectContext = hoveredTriangleIndex != -1 ? (object)(hoveredStructureIndex, hoveredTriangleIndex) : null;
            return pickedObjectContext != null;
        }

        public override void SelectObject(RenderManager manager, object context)
        {
            // Surfaces are added to or removed from the active sector by HandleInput; nothing stays selected
        }

        /// <summary>
        /// There is no selection state to clear, so deselecting always succeeds.
        /// </summary>
        public override bool DeselectObject(RenderManager manager, object context)
        {
            return true;
        }
    }
}
