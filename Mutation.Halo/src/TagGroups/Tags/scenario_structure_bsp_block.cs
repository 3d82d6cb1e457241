/*
 * Prepares a structure BSP for compilation and for display. PostprocessForCompilation rebuilds
 * every cluster's predicted-resource list. It gathers scenario object spawns and maps lightmap
 * scenery unique ids to their lightmap entries. Then, for each cluster, it adds sky, cluster,
 * lightmap, object, instanced-geometry and shader bitmap references, using GetClusterParts and
 * AddPredictedResourcesForObject, and finally drops runtime decals whose palette index is out of
 * range. BuildWaterGeometry generates a grid of water surface vertices and triangle indices from
 * the first water definition and hands them to the geometry writer. CollisionSurfaceGetSector maps
 * a collision surface to a pathfinding sector, either through instanced geometry references or by
 * projecting a point onto the surface's plane, and InitializeClustersData creates Direct3D
 * buffers, bounds and debug boxes for each cluster that has vertices.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mutation.Halo.Cache;
using Mutation.Halo.Debugging;
using Mutation.Halo.Geometry;
using Mutation.Halo.Geometry.Shaders;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Code.Geometry;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using SharpDX;
using SharpDX.Direct3D11;
using Buffer = SharpDX.Direct3D11.Buffer;
using Debug = System.Diagnostics.Debug;

namespace Mutation.Halo.TagGroups.Tags;

[TagGroupDefinition(
    0x24C,
    0x23C,
    0x318,
    0x0,
    "sbsp",
    "",
    "scenario_structure_bsp")]
[TagBlockDefinition(588U, 572U, 792U, 0U, 4, 1)]
public partial class scenario_structure_bsp_block : TagInstance, IRawDataOwner, GameToolsDotNet.Rendering.Interfaces.IRenderable
{
    [TagFieldFlags(TagFieldFlags.NonTagField)]
    DecoratorCellData[] decoratorCellData;

    [TagFieldFlags(TagFieldFlags.NonTagField)]
    GameToolsDotNet.Rendering.DirectX.Misc.VertexStream<Simple_WireframeMeshShader.Vertex, short> collisionBspMesh;

    [TagFieldFlags(TagFieldFlags.NonTagField)]
    Buffer collisionBspVertexBuffer;

    [TagFieldFlags(TagFieldFlags.NonTagField)]
    Buffer collisionBspIndexBuffer;

    [TagFieldFlags(TagFieldFlags.NonTagField)]
    GameToolsDotNet.Rendering.DirectX.Shaders.Shader simpleWireframeShader;

    [TagFieldFlags(TagFieldFlags.NonTagField)]
    RasterizerState collisionBspRasterState;

    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "checksum")] public int checksum;

    [EditorMarkUp(EditorMarkUpFlags.None, "vehicle floor",
        "world units",
        "height below which vehicles get pushed up by an unstoppable force")]
    public float vehicle_floor;

    [EditorMarkUp(EditorMarkUpFlags.None, "vehicle ceiling",
        "world units",
        "height above which vehicles get pushed down by an unstoppable force")]
    public float vehicle_ceiling;

    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "world bounds x")]
    public RealBounds world_bounds_x;

    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "world bounds y")]
    public RealBounds world_bounds_y;

    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "world bounds z")]
    public RealBounds world_bounds_z;

    [EditorMarkUp(EditorMarkUpFlags.None, "vehicle spherical limit radius",
        "",
        "distances this far from the limit origin and greater will pull you the fuck back in.")]
    public float vehicle_spherical_limit_radius;

    [EditorMarkUp(EditorMarkUpFlags.None, "vehicle spherical limit center",
        "",
        "center of the space in which the vehicle can move.")]
    public RealPoint3d vehicle_spherical_limit_center;

    /// <summary>
    /// Needs the scenario that owns this BSP; bspIndex selects this BSP's entry in
    /// scenario.structure_bsps and also filters the lightmap scenery list. Every cluster's
    /// predicted resources are cleared and rebuilt, so the lists reflect only the current scenario
    /// state.
    /// </summary>
    public void PostprocessForCompilation(scenario_block scenario, int bspIndex, TagCache mapTagCache)
    {
        sbsp_family_block data = new sbsp_family_block
        {
            bspIndex = bspIndex,
            scenario = scenario
        };

        // The cast requires this tag's owner to be a TagDependencyCache, otherwise it throws
        // InvalidCastException. ReferenceTag turns a tag path into the reference stored in
        // predicted resources, and this BSP's own reference is reused for every cluster, lightmap
        // and instance entry below.
        var scenarioTagCache = (TagDependencyCache)TagCacheOwner;
        var thisBspTagReference = scenarioTagCache.ReferenceTag(GetFullTagPath());
        // Each spawn records its type, unique id, object datum and spawn box. The four
        // AddSpawns calls receive data by reference, and the cluster loop later looks only at
        // this list for objects, so only the controls, light fixtures, machines and scenery passed
        // to those calls can contribute object resources.
        data.scenarioObjectSpawns = new List<(scenario_object_id_struct_block.e_type Type, int UniqueId, datum_index Object, BoundingBox SpawnBox)>();
        AddSpawns(
            data.scenario.controls,
            data.scenario.control_palette,
            scenario_object_id_struct_block.e_type.control,
            ref data);
        AddSpawns(
            data.scenario.light_fixtures,
            data.scenario.light_fixtures_palette,
            scenario_object_id_struct_block.e_type.light_fixture,
            ref data);
        AddSpawns(
            data.scenario.machines,
            data.scenario.machine_palette,
            scenario_object_id_struct_block.e_type.machine,
            ref data);
        AddSpawns(
            data.scenario.scenery,
            data.scenario.scenery_palette,
            scenario_object_id_struct_block.e_type.scenery,
            ref data);

        // Maps a scenery unique id to its position in lightmap group 0's scenery_object_info. The
        // position counts every entry, including those of other BSPs: if entries 0 and 1 belong to
        // BSP 1 and entry 2 to BSP 0, a BSP 0 scenery maps to 2, not 0. A repeated unique id for
        // this BSP makes Add throw ArgumentException.
        var lightmapSceneryUids = new Dictionary<int, int>();
        // A datum of uint.MaxValue skips the lookup; the map then stays empty, every spawn later
        // gets -1, and no lightmap object buckets are added.
        if (data.scenario.structure_bsps[data.bspIndex].structure_lightmap.Datum != uint.MaxValue)
        {
            var structureLightmap = data.scenario.TagCacheOwner.GetTagInstance<scenario_structure_lightmap_block>(
                data.scenario.structure_bsps[data.bspIndex].structure_lightmap.Datum);

            int i = 0;
            // Only the first lightmap group is read.
            foreach (var sceneryInstance in structureLightmap.lightmap_groups[0].scenery_object_info)
            {
                if (sceneryInstance.origin_bsp_index == bspIndex)
                    lightmapSceneryUids.Add(sceneryInstance.unique_id, i);

                ++i;
            }
        }

        // Each cluster's list is rebuilt in this order: sky model, cluster geometry, cluster
        // lightmap bitmaps, resources of intersecting objects, instanced geometry, then shader
        // bitmaps of the cluster's own parts.
        for (int i = 0; i < clusters.Count; ++i)
        {
            var cluster = clusters[i];
            cluster.predicted_resources.Clear();

            // A sky index of 255 skips the sky entry; any other value indexes scenario.skies and
            // the sky's render model is added as render model geometry.
            if (cluster.scenario_sky_index != 255)
            {
                var sky = data.scenario.TagCacheOwner.GetTagInstance<sky_block>(data.scenario.skies[cluster.scenario_sky_index].sky.Datum);
                var modelTagRef = sky.TagCacheOwner[sky.render_model.Datum].GetFullTagPath();

                predicted_resource_block.AddPredictedResource(
                    cluster.predicted_resources,
                    predicted_resource_block.e_type.render_model_geometry,
                    scenarioTagCache.ReferenceTag(modelTagRef));
            }

            // Cluster geometry is keyed by this BSP's reference plus the cluster index, so cluster
            // 3 gets an entry with index 3; the short cast wraps any index above 32767.
            predicted_resource_block.AddPredictedResource(
                cluster.predicted_resources,
                predicted_resource_block.e_type.cluster_geometry,
                thisBspTagReference, (short)i);

            // Only include lightmaps for when they actually are needed.
            if (data.scenario.IsLightmapValidForStructureBsp(data.bspIndex))
            {
                predicted_resource_block.AddPredictedResource(
                    cluster.predicted_resources,
                    predicted_resource_block.e_type.lightmap_cluster_bitmaps,
                    thisBspTagReference, (short)i);
            }

            // when a spawn box intersects the cluster bounding box, add its resources
            var clusterBoundingBox = new BoundingBox(
                new Vector3(cluster.bounds_x.lower, cluster.bounds_y.lower, cluster.bounds_z.lower),
                new Vector3(cluster.bounds_x.upper, cluster.bounds_y.upper, cluster.bounds_z.upper));
            for (int spawnIndex = 0; spawnIndex < data.scenarioObjectSpawns.Count; ++spawnIndex)
            {
                var spawn = data.scenarioObjectSpawns[spawnIndex];
                if (!spawn.SpawnBox.Intersects(clusterBoundingBox))
                    continue;

                // Only scenery whose unique id is in the lightmap map gets a lightmap index; other
                // types and unmatched scenery pass -1, which makes AddPredictedResourcesForObject
                // skip the lightmap object bucket.
                int lightmapSceneryBlockIndex =
                    (data.scenarioObjectSpawns[spawnIndex].Type == scenario_object_id_struct_block.e_type.scenery &&
                     lightmapSceneryUids.ContainsKey(data.scenarioObjectSpawns[spawnIndex].UniqueId))
                        ? lightmapSceneryUids[data.scenarioObjectSpawns[spawnIndex].UniqueId]
                        : -1;
                // Debug.WriteLine calls are compiled only into debug builds, so this trace costs
                // nothing in release builds.
                Debug.WriteLine(
                    $@"Cluster {i}: Predicted Resource ({data.scenarioObjectSpawns[spawnIndex].Type}) {data.scenario.TagCacheOwner[data.scenarioObjectSpawns[spawnIndex].Object].GetFullTagPath()}");
                // Resources go into cluster i's list; a spawn box touching several clusters adds
                // the same object to each of them.
                AddPredictedResourcesForObject(
                    scenarioTagCache,
                    data.scenario,
                    i,
                    data.scenarioObjectSpawns[spawnIndex].Object,
                    lightmapSceneryBlockIndex);
            }

            // instanced geometry resources
            for (int instIndex = 0; instIndex < cluster.instanced_geometry_indices.Count; ++instIndex)
            {
                // The lightmap check does not depend on the instance, so every iteration gets the
                // same answer; when it fails only the cluster_instanced_geometry entry is added.
                if (data.scenario.IsLightmapValidForStructureBsp(data.bspIndex))
                {
                    // Entries use the instanced geometry index taken from the cluster's list, not
                    // instIndex, so an instance shared by two clusters is listed under the same
                    // index in both.
                    predicted_resource_block.AddPredictedResource(
                        cluster.predicted_resources,
                        predicted_resource_block.e_type.lightmap_geometry_instance_buckets,
                        thisBspTagReference, (short)cluster.instanced_geometry_indices[instIndex].instanced_geometry_index);
                    predicted_resource_block.AddPredictedResource(
                        cluster.predicted_resources,
                        predicted_resource_block.e_type.lightmap_instance_bitmaps,
                        thisBspTagReference, (short)cluster.instanced_geometry_indices[instIndex].instanced_geometry_index);
                }

                predicted_resource_block.AddPredictedResource(
                    cluster.predicted_resources,
                    predicted_resource_block.e_type.cluster_instanced_geometry,
                    thisBspTagReference, (short)cluster.instanced_geometry_indices[instIndex].instanced_geometry_index);
            }

            // Since we're here, go through this cluster's geometry and add bitmap resources for each shader in the cluster.
            var parts = GetClusterParts(i);
            // GetClusterParts returns null when the cluster has no tag block resource with primary
            // locator 0, and then no shader bitmaps are added; a bad signature makes it throw
            // instead, which aborts the whole postprocess.
            if (parts != null)
            {
                foreach (var part in parts)
                {
                    // Parts with material -1, or whose material has no shader datum, contribute
                    // nothing.
                    if (part.material == -1)
                        continue;

                    if (materials[part.material].shader.Datum == uint.MaxValue)
                        continue;

                    var shader = TagCacheOwner.GetTagInstance<shader_block>(materials[part.material].shader.Datum);
                    // Only the first postprocess definition is read, so the shader must have at
                    // least one.
                    for (int k = 0; k < shader.postprocess_definition[0].bitmaps.Count; ++k)
                    {
                        if (shader.postprocess_definition[0].bitmaps[k].bitmap_group == uint.MaxValue)
                            continue;

                        var bitmapGroup = shader.TagCacheOwner.GetTagInstance<bitmap_block>(
                            shader.postprocess_definition[0].bitmaps[k].bitmap_group);

                        // A bitmap datum that resolves to no tag instance is skipped rather than
                        // added.
                        if (bitmapGroup == null)
                            continue;

                        var bitmapGroupTagRef =
                            shader.TagCacheOwner[shader.postprocess_definition[0].bitmaps[k].bitmap_group]
                                .GetFullTagPath();
                        // Unlike the object path, which adds only the bitmap_index the shader
                        // names, this adds every bitmap in the group: a group of 3 bitmaps yields
                        // entries with indices 0, 1 and 2.
                        for (int l = 0; l < bitmapGroup.bitmaps.Count; ++l)
                            predicted_resource_block.AddPredictedResource(
                                cluster.predicted_resources,
                                predicted_resource_block.e_type.bitmap,
                                scenarioTagCache.ReferenceTag(bitmapGroupTagRef), (short)l);
                    }
                }
            }
        }
        
        // Walking backwards keeps RemoveAt from shifting decals that are still to be visited; a
        // forward walk would skip the element after each removal. The logged index i is also the
        // decal's original position, because only later decals have been removed so far.
        for (int i = runtime_decals.Count - 1; i >= 0; --i)
        {
            if (runtime_decals[i].scenario_decal_palette_index >= scenario.decal_palette.Count)
            {
                runtime_decals.RemoveAt(i);
                DebugLog.WriteLine(DebugLogLevel.Error, $"bsp '{GetFullTagPath()}' runtime decal {i} references invalid scenario decal palette index, decal will be removed", Array.Empty<object>());
            }
        }
    }

    /// <summary>
    /// Returns true when there are no water definitions or the geometry was written, and false when
    /// the index count would reach 10000. Only the first water definition is used, and its
    /// geometry_block_info receives the result.
    /// </summary>
    bool BuildWaterGeometry()
    {
        if (water_definitions.Count == 0)
            return true;
        var geometryBlock = new global_geometry_section_struct_block();

        int numStrips = 0;
        // The view values are clamped from below: a fov under 1.0, an aspect under 4/3 or a farz
        // under 256 is raised to that value, so zero values still produce geometry.
        float fov = System.Math.Max(water_definitions[0].fov, 1.0f);
        float aspect = System.Math.Max(water_definitions[0].aspect, 4.0f / 3.0f);
        float farz = System.Math.Max(water_definitions[0].farz, 256.0f);
        // With t = (tan(fov/2) * aspect) squared, secant is sqrt(t + 1), so rowWidthFactor = t / ((t + 1) - t),
        // which equals t apart from rounding. For fov 1.0 and aspect 4/3: tan(0.5) = 0.5463, times
        // 1.3333 gives 0.7284, and t and rowWidthFactor are about 0.5306.
        float tanFovAspect = (float)System.Math.Tan(fov * 0.5f) * aspect;
        float tanF = tanFovAspect * tanFovAspect;
        float secant = (float)System.Math.Sqrt(tanF + 1.0f);
        float rowWidthFactor = tanF / (secant * secant - tanF);
        // Rows are spaced fov/25 apart in the swept angle, starting 12 steps below zero. With fov
        // 1.0 the step is 0.04, the first row is at -0.48, angleLimit is about 1.5575, and the loop
        // produces 51 rows.
        float stepX = fov / 25.0f;
        float angleLimit = 1.5707964f - stepX / 3.0f;
        float rowAngle = -(stepX * 12.0f);
        while (angleLimit > rowAngle)
        {
            // Each row sits at x = tan(angle) and spans y from +rowHalfWidth down to -rowHalfWidth, with rowHalfWidth =
            // sqrt((x² + 1) * rowWidthFactor), so rows with larger x are wider.
            float rowX = (float)System.Math.Tan(rowAngle);
            float rowHalfWidth = (float)System.Math.Sqrt((rowX * rowX + 1.0f) * rowWidthFactor);

            // The 29 vertices per row leave 28 equal gaps of rowHalfWidth/14: vertex 0 lies at +rowHalfWidth,
            // vertex 14 at 0 and vertex 28 at -rowHalfWidth.
            for (int i = 0; i < 29; ++i)
            {
                var vertex = new global_geometry_section_raw_vertex_block();
                float rowY = -(i * (rowHalfWidth / 14.0f) - rowHalfWidth);
                vertex.position = new RealPoint3d(rowX, rowY, 0.0f);
                geometryBlock.raw_vertices.Add(vertex);
            }

            ++numStrips;
            rowAngle += stepX;
        }

        // Because farz is clamped to at least 256, this branch always runs and appends one more
        // 29-vertex row at x = farz. It is counted in numStrips, so the index loop below joins it
        // to the last row.
        if (farz > 0.0f)
        {
            float farRowX = farz;
            float farRowHalfWidth = (float)System.Math.Sqrt((farRowX * farRowX + 1) * rowWidthFactor);
            for (int i = 0; i < 29; ++i)
            {
                var vertex = new global_geometry_section_raw_vertex_block();
                float rowY = -(i * (farRowHalfWidth / 14.0f) - farRowHalfWidth);
                vertex.position = new RealPoint3d(farRowX, rowY, 0.0f);
                geometryBlock.raw_vertices.Add(vertex);
            }

            ++numStrips;
        }

        // Each pair of adjacent rows yields 28 quads of 6 indices, 168 in all, so this is the
        // exact number of indices the loop below adds. With the 52 rows of the fov 1.0 example,
        // far row included, it is 8568, under the 10000 limit.
        int maxStripLength = numStrips * 168 - 168;

        if (maxStripLength >= 10000)
        {
            DebugLog.WriteLine(
                DebugLogLevel.Error,
                $"Water definition for bsp '{GetFullTagPath()}' exceeds index buffer limit {maxStripLength}",
                Array.Empty<object>());
            return false;
        }

        // Quad j between row i and row i+1 becomes two triangles, (a, b, a+1) and (a+1, b, b+1),
        // where a = 29i + j and b = a + 29. For i = 0 and j = 0 that gives 0, 29, 1 and 1, 29, 30,
        // so these are triangle list indices, six per quad.
        for (int i = 0; i < numStrips - 1; ++i)
        {
            var nextRowStart = i * 29 + 29;
            for (int j = 0; j < 28; ++j)
            {
                geometryBlock.strip_indices.Add(new global_geometry_section_strip_index_block { index = (short)(j + 29 * i) });
                geometryBlock.strip_indices.Add(new global_geometry_section_strip_index_block { index = (short)(j + nextRowStart) });
                geometryBlock.strip_indices.Add(new global_geometry_section_strip_index_block { index = (short)(j + 29 * i + 1) });
                geometryBlock.strip_indices.Add(new global_geometry_section_strip_index_block { index = (short)(j + 29 * i + 1) });
                geometryBlock.strip_indices.Add(new global_geometry_section_strip_index_block { index = (short)(j + nextRowStart) });
                geometryBlock.strip_indices.Add(new global_geometry_section_strip_index_block { index = (short)(j + nextRowStart + 1) });
            }
        }
        // The single vertex buffer declares a 12-byte stride, one position of three 4-byte floats
        // per vertex; Type and the 30 Remaining bytes are fixed values.
        geometryBlock.vertex_buffers.Add(new global_geometry_section_vertex_buffer_block()
        {
            vertex_buffer = new VertexBuffer()
            {
                Type = 1,
                Stride = 12,
                Remaining = new byte[30]
            }
        });

        // The built block is only passed to the writer; it is not kept on this BSP.
        GeometryWriter.WriteGeometryBlockForBSPWater(water_definitions[0].geometry_block_info, geometryBlock);
        return true;
    }

    /// <summary>
    /// Adds one object's render model, its shader bitmaps and, when lightmapSceneryBlockIndex is
    /// not -1, its lightmap object bucket to the given cluster's list. Objects without a model or
    /// render model add nothing, and clusterIndex must be a valid index into clusters.
    /// </summary>
    void AddPredictedResourcesForObject(
        TagDependencyCache tagCacheOwner,
        scenario_block scenario,
        int clusterIndex,
        datum_index objectDatum,
        int lightmapSceneryBlockIndex)
    {
        // objectDatum comes from the spawn list, so it is resolved through the scenario's tag
        // cache, while the references it produces are created in tagCacheOwner.
        object_block obj = scenario.TagCacheOwner.GetTagInstance<object_block>(objectDatum);
        if (obj.model.Datum != uint.MaxValue)
        {
            var model = obj.TagCacheOwner.GetTagInstance<model_block>(obj.model.Datum);
            if (model.render_model.Datum != uint.MaxValue)
            {
                var modelRenderModel = model.TagCacheOwner.GetTagInstance<render_model_block>(model.render_model.Datum);

                var modelTagRef = modelRenderModel.GetFullTagPath();

                predicted_resource_block.AddPredictedResource(
                    clusters[clusterIndex].predicted_resources,
                    predicted_resource_block.e_type.render_model_geometry,
                    tagCacheOwner.ReferenceTag(modelTagRef));

                for (int i = 0; i < modelRenderModel.materials.Count; ++i)
                {
                    if (modelRenderModel.materials[i].shader.Datum != uint.MaxValue)
                    {
                        var shader = modelRenderModel.TagCacheOwner.GetTagInstance<shader_block>(modelRenderModel.materials[i].shader.Datum);
                        // Each shader bitmap adds one entry keyed by its bitmap group reference
                        // and the bitmap_index the shader names, so a shader pointing at index 2
                        // of a group adds only that bitmap.
                        for (int j = 0; j < shader.postprocess_definition[0].bitmaps.Count; ++j)
                        {
                            if (shader.postprocess_definition[0].bitmaps[j].bitmap_group == uint.MaxValue)
                                continue;

                            var bitmapTagRef = shader.TagCacheOwner[shader.postprocess_definition[0].bitmaps[j].bitmap_group].GetFullTagPath();

                            predicted_resource_block.AddPredictedResource(
                                clusters[clusterIndex].predicted_resources,
                                predicted_resource_block.e_type.bitmap,
                                tagCacheOwner.ReferenceTag(bitmapTagRef), (short)shader.postprocess_definition[0].bitmaps[j].bitmap_index
                            );
                        }
                    }
                }

                // The lightmap bucket is keyed by the render model reference rather than the
                // object, plus the scenery's position in the lightmap list that the caller
                // computed.
                if (lightmapSceneryBlockIndex != -1)
                {
                    predicted_resource_block.AddPredictedResource(
                        clusters[clusterIndex].predicted_resources,
                        predicted_resource_block.e_type.lightmap_geometry_object_buckets,
                        tagCacheOwner.ReferenceTag(modelRenderModel.GetFullTagPath()),
                        (short)lightmapSceneryBlockIndex);
                }
            }
        }
    }

    /// <summary>
    /// Reads the cluster's raw geometry data and returns the parts from the first tag block
    /// resource whose primary_locator is 0, or null when there is none. The data must begin with
    /// 'blkh' and the part data must be preceded by 'rsrc'; otherwise the error is logged and
    /// InvalidDataException is thrown.
    /// </summary>
    global_geometry_part_block_new[] GetClusterParts(int clusterIndex)
    {
        using (var stream = new MemoryStream(clusters[clusterIndex].geometry_block_info.raw_data.Data))
        {
            var reader = new TagDataReader(stream);
            // Parts are always decoded with the Halo2Xbox layout, whatever engine version this tag
            // was loaded as.
            var deserializer = new TagDataDeserializer(EngineVersion.Halo2Xbox);

            int rawDataChunkSig = reader.ReadInt32();
            if (rawDataChunkSig != 0x626C6B68 /* 'blkh' */)
            {
                DebugLog.WriteLine(DebugLogLevel.Error, "GetClusterParts: invalid raw data block!", Array.Empty<object>());
                throw new InvalidDataException();
            }

            for (int i = 0; i < clusters[clusterIndex].geometry_block_info.resources.Count; ++i)
            {
                if (clusters[clusterIndex].geometry_block_info.resources[i].type != global_geometry_block_resource_block.e_type.tag_block)
                    continue;

                if (clusters[clusterIndex].geometry_block_info.resources[i].primary_locator == (short)PrimaryLocatorBlockType.Parts)
                {
                    // Advance to part data for this tag block resource
                    reader.BaseStream.Position = clusters[clusterIndex].geometry_block_info.section_data_size + 8 +
                                        clusters[clusterIndex].geometry_block_info.resources[i].resource_data_offset - 4;

                    // The seek target is section_data_size + 8 + resource_data_offset - 4, so
                    // reading this 4-byte signature leaves the stream where the parts begin. For
                    // example, a section_data_size of 100 and an offset of 16 seek to 120, and the
                    // parts start at 124.
                    int rawSectionDataTagBlockSectionSig = reader.ReadInt32();
                    if (rawSectionDataTagBlockSectionSig != 0x72737263 /* 'rsrc' */)
                    {
                        DebugLog.WriteLine(
                            DebugLogLevel.Error,
                            $"GetClusterParts: parts resource {i} has invalid section header!", Array.Empty<object>());
                        throw new InvalidDataException();
                    }
                    // The part count is the resource size divided by secondary_locator, so a
                    // 288-byte resource with a secondary_locator of 72 gives 4 parts; integer
                    // division drops any remainder.
                    int partsCount = clusters[clusterIndex].geometry_block_info.resources[i].resource_data_size /
                                     clusters[clusterIndex].geometry_block_info.resources[i].secondary_locator;

                    return MeshUtilities.DeserializeBlock<global_geometry_part_block_new>(reader, deserializer, partsCount);
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Returns exactly what CollisionSurfaceGetSectorInternal returns and adds only a debug trace
    /// of the arguments and result.
    /// </summary>
    public int CollisionSurfaceGetSector(int surfaceIndex, int bspInstanceGeometryInstanceIndex,
        datum_index objectDatum,
        int bspReferenceIndex, Vector3 point)
    {
        var sector = CollisionSurfaceGetSectorInternal(surfaceIndex, bspInstanceGeometryInstanceIndex,
            objectDatum, bspReferenceIndex, point);
        Debug.WriteLine(
            $"CollisionSurfaceGetSector: surfaceIndex: {surfaceIndex} bspInstanceGeometryInstanceIndex: { bspInstanceGeometryInstanceIndex} objectDatum: 0x{objectDatum.datum.ToString("X")} point: {{ {point.X}, {point.Y}, {point.Z} }} -> {sector}");
        return sector;
    }

    /// <summary>
    /// Returns a pathfinding sector index, or -1 when the BSP has no collision or pathfinding data
    /// or an index is out of range. Only the first collision BSP and the first pathfinding entry
    /// are used. A real objectDatum, or a surface flagged invalid, throws NotSupportedException, so
    /// callers pass uint.MaxValue for the object.
    /// </summary>
    protected int CollisionSurfaceGetSectorInternal(int surfaceIndex, int bspInstanceGeometryInstanceIndex,
        datum_index objectDatum,
        int bspReferenceIndex, Vector3 point)
    {
        if (collision_bsp.Count == 0 || pathfinding_data.Count == 0)
            return -1;

        if (objectDatum != uint.MaxValue)
        {
            throw new NotSupportedException();
        }

        // For instanced geometry the surface index is relative to the object's sector range, and
        // the point is not used: the sector is first_sector + surfaceIndex. With first_sector 10
        // and last_sector 15, surface 3 gives 13, while surface 5 falls outside the range of 5 and
        // returns -1.
        if (bspInstanceGeometryInstanceIndex != -1)
        {
            if (bspInstanceGeometryInstanceIndex < 0 || bspInstanceGeometryInstanceIndex >= pathfinding_data[0].instanced_geometry_refs.Count)
                return -1;

            var iigr = pathfinding_data[0].instanced_geometry_refs[bspInstanceGeometryInstanceIndex];
            int pathfindingObjectIndex = iigr.pathfinding_object_index;
            if (pathfindingObjectIndex < 0 || pathfindingObjectIndex >= pathfinding_data[0].object_refs.Count)
                return -1;

            var objRefs = pathfinding_data[0].object_refs[pathfindingObjectIndex];
            if (objRefs.first_sector == -1)
                return -1;

            int localSurfaceIndex = objRefs.first_sector + surfaceIndex;
            if (surfaceIndex < 0 || surfaceIndex >= objRefs.last_sector - objRefs.first_sector || localSurfaceIndex < 0)
                return -1;

            if (localSurfaceIndex >= pathfinding_data[0].sectors.Count)
                return -1;

            return localSurfaceIndex;
        }
        else
        {
            // The same index selects both pathfinding_data[0].refs and collision_bsp[0].surfaces,
            // so the two lists must line up; only refs is bounds-checked.
            if (surfaceIndex < 0 || surfaceIndex >= pathfinding_data[0].refs.Count)
                return -1;

            var bspRef = pathfinding_data[0].refs[surfaceIndex];

            var surf = collision_bsp[0].surfaces[surfaceIndex];
            if (surf.flags.HasFlag(surfaces_block.b_flags.invalid))
            {
                throw new NotSupportedException();
            }

            Vector4 plane;

            // Bit 15 of surf.plane negates the plane and the low 15 bits index planes, so a value
            // of 0x8003 uses plane 3 negated.
            planes_block planeBlock = collision_bsp[0].planes[surf.plane & 0x7FFF];
            if ((surf.plane & 0x8000) == 0)
                plane = planeBlock.plane.ToVector4();
            else
                plane = -planeBlock.plane.ToVector4();

            // for some strange reason this is required to ensure all planes are "ok", otherwise you will find the final 2D location
            // snaps oddly in some maps. the y component will be wrong for "facing the correct direction" and the expected actual bsp node will not be hit from our call
            // to the higher up function (unless, for some strange reason, we happen to land the point you passed exactly on the actual bsp node edge walls?)
            float xAbs = System.Math.Abs(plane.X);
            float yAbs = System.Math.Abs(plane.Y);
            float zAbs = System.Math.Abs(plane.Z);
            int[] indices = null;

            // The axis of the largest normal component is dropped and the point is projected onto
            // the other two, ordered by that component's sign: a normal of (0, 0, 1) keeps (x, y),
            // while (0, 0, -1) keeps (y, x). On a tie z is dropped before y and y before x, as in
            // global_collision_bsp_block.FindNodeFromPointAndDirectionInternal.
            if (xAbs > yAbs && xAbs > zAbs)
            {
                if (plane.X > 0.0f)
                    indices = new[] { 1, 2 };
                else
                    indices = new[] { 2, 1 };
            }
            else if (yAbs >= xAbs && yAbs > zAbs)
            {
                if (plane.Y > 0.0f)
                    indices = new[] { 2, 0 };
                else
                    indices = new[] { 0, 2 };
            }
            else if (zAbs >= yAbs && zAbs >= xAbs)
            {
                if (plane.Z > 0.0f)
                    indices = new[] { 0, 1 };
                else
                    indices = new[] { 1, 0 };
            }

            Vector2 transformedPoint = new Vector2
            {
                X = point[indices[0]],
                Y = point[indices[1]]
            };
            // The projected point and the ref's node_ref_or_sector_ref go to Find2dNodeFromPoint,
            // whose result is returned as the sector.
            return pathfinding_data[0].Find2dNodeFromPoint(bspRef.node_ref_or_sector_ref, transformedPoint);
        }
    }

    /// <summary>
    /// Needs loaded cluster data and a renderer with a ready Device. Clusters with zero vertices
    /// get no render data, buffers or gizmo, so their render_data stays as it was.
    /// </summary>
    void InitializeClustersData(Rendering.PrometheusRenderer renderer, scenario_structure_lightmap_block lightmap)
    {
        for (int i = 0; i < clusters.Count; ++i)
        {
            if (clusters[i].section_info.total_vertex_count == 0)
            {
                continue;
            }

            // Parsed geometry replaces any earlier render_data for this cluster; the buffers below
            // are created from its vertex data and strip indices.
            clusters[i].render_data = GeometryParser.ParseBSPGeometryBlock(clusters[i].geometry_block_info);

            // Create buffers
            for (int j = 0; j < clusters[i].render_data.vertex_buffers.Count; ++j)
            {
                clusters[i].render_data.vertex_buffers[j].vertex_buffer.Buffer = Buffer.Create(
                    renderer.Device,
                    BindFlags.VertexBuffer,
                    clusters[i].render_data.vertex_buffers[j].vertex_buffer.VertexData);
            }

            // Index buffer needs the unpacked indices per its requirement to be a 16-bit int.
            clusters[i].render_data.unpacked_indices = clusters[i].render_data.strip_indices
                .Select(b => (ushort)b.index).ToArray();
            // unpacked_indices stays on render_data after the buffer is built from it; each short
            // index is reinterpreted as ushort, so -1 would become 65535.
            clusters[i].render_data.d3d_index_buffer = Buffer.Create(
                renderer.Device,
                BindFlags.IndexBuffer,
                clusters[i].render_data.unpacked_indices);

            // The same cluster bounds used for the spawn intersection test in
            // PostprocessForCompilation become the cluster's BoundingBox here.
            var bbMin = new Vector3(clusters[i].bounds_x.lower, clusters[i].bounds_y.lower, clusters[i].bounds_z.lower);
            var bbMax = new Vector3(clusters[i].bounds_x.upper, clusters[i].bounds_y.upper, clusters[i].bounds_z.upper);
            clusters[i].bounding_box = new BoundingBox(bbMin, bbMax);
            // Gizmo colours cycle through DebugGeometryColors by cluster index; with a palette of
            // 4 colours, cluster 5 takes colour 1. The gizmo gets its graphics resources from the
            // renderer right after construction.
            clusters[i].bounding_box_gizmo =
                new GameToolsDotNet.Rendering.DirectX.Gizmos.BoundingBox(new Vector4(bbMin, 0.0f), new Vector4(bbMax, 0.0f),
                    (Color4)PrometheusRenderer.DebugGeometryColors[
                        i % PrometheusRenderer.DebugGeometryColors.Length]);
            clusters[i].bounding_box_gizmo.InitializeGraphics(renderer);
        }
    }
}
