/*
 * Holds the structure BSP tag of a level. It lists every sub-block, data blob and reference of the
 * record, with editor labels and serialization flags, plus a few view-only settings that are not
 * tag fields. GetClusterIndexFromPosition walks the first collision BSP's 3D node tree from the
 * root, testing the position against each node's plane until it reaches a leaf. It then maps that
 * leaf to a cluster through the leaves block. CacheRawData copies the geometry bytes of clusters,
 * instanced geometry definitions, water definitions and decorator cache blocks out of the
 * serialization context into each block's raw_data, so the geometry can travel with the tag.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    using System;
    using GameToolsDotNet.Rendering;
    using Mutation.Halo.TagGroups.Attributes;
    using Mutation.Halo.TagGroups.FieldTypes;
    using Mutation.Halo.TagGroups.Serialization;
    using GameToolsDotNet.Rendering.Interfaces;
    using GameToolsDotNet.Rendering.DirectX.Shaders;
    using Mutation.Halo.Geometry.Shaders;
    using SharpDX;
    using GameToolsDotNet;
    using GameToolsDotNet.Rendering.DirectX;
    using SharpDX.Direct3D11;
    using SharpDX.DXGI;
    using Buffer = SharpDX.Direct3D11.Buffer;

    public partial class scenario_structure_bsp_block : TagInstance, IRawDataOwner, IRenderable
    {

        /// <summary>
        /// Shader constant store for the wireframe pass, built with a count of 1. It is flagged
        /// NonTagField, unlike the tag data fields below.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        ShaderConstantManager<Simple_WireframeMeshShader.ShaderConstants> wireframeShaderConstants = new ShaderConstantManager<Simple_WireframeMeshShader.ShaderConstants>(1);

        /// <summary>
        /// This field and the five after it are flagged NonTagField and hold viewer toggles rather
        /// than tag data. Wireframe, pathfinding and collision drawing start off, while decorator
        /// drawing and decorator fade distance start on.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public bool drawWireframe = false;
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public bool drawAIPathfindingData = false;
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public bool drawCollisionBsp = false;
        /// <summary>
        /// Tint for collision BSP drawing, with components (0, 1, 0.5, 0) in X, Y, Z, W order.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public SharpDX.Vector4 collisionBspColor = new SharpDX.Vector4(0, 1, 0.5f, 0);
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public bool drawDecorators = true;
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public bool useDecoratorFadeDistance = true;

        // The map header of the bsp region: its size, the bsp and lightmap addresses and the
        // signature, in this order (CacheMapBuilder writes them over these fields).
        [TagFieldFlags(TagFieldFlags.CacheMapOnly)]
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "BSP Size")]
        [EngineVersion(EngineVersion.Halo2Xbox)]
        public int bsp_size;

        [TagFieldFlags(TagFieldFlags.CacheMapOnly)]
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "BSP Address")]
        [EngineVersion(EngineVersion.Halo2Xbox)]
        public int bsp_address;

        [TagFieldFlags(TagFieldFlags.CacheMapOnly)]
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Lightmap Address")]
        [EngineVersion(EngineVersion.Halo2Xbox)]
        public int lightmap_address;

        /// <summary>
        /// Group tag "sbsp", present only in cache maps and only for the Halo2Xbox engine version.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.CacheMapOnly)]
        [EditorMarkUp(EditorMarkUpFlags.None, "Signature", "", "", "")]
        [EngineVersion(EngineVersion.Halo2Xbox)]
        public GroupTag signature = new GroupTag("sbsp");
        /// <summary>
        /// Flagged StripOnCompile, so compiled output does not carry it.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.StripOnCompile)]
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "import info", "", "", "")]
        public tag_block<global_tag_import_info_block> import_info = new tag_block<global_tag_import_info_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "collision materials", "", "", "")]
        public tag_block<structure_collision_materials_block> collision_materials = new tag_block<structure_collision_materials_block>();
        /// <summary>
        /// GetClusterIndexFromPosition reads only element 0 of this block, using its planes and
        /// bsp3d_nodes. The block must have at least one entry before that method is called.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "collision bsp", "", "", "")]
        public tag_block<global_collision_bsp_block> collision_bsp = new tag_block<global_collision_bsp_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "UNUSED nodes", "", "", "")]
        public tag_block<unused_structure_bsp_node_block> unused_nodes = new tag_block<unused_structure_bsp_node_block>();
        /// <summary>
        /// Indexed by the leaf number that the collision tree walk ends on. Each entry's cluster
        /// value is the result returned for a position.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "leaves", "", "", "")]
        public tag_block<structure_bsp_leaf_block> leaves = new tag_block<structure_bsp_leaf_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "surface references", "", "", "")]
        public tag_block<structure_bsp_surface_reference_block> surface_references = new tag_block<structure_bsp_surface_reference_block>();
        /// <summary>
        /// Raw data field with a declared maximum of 0x10000 bytes (65536), named by the attribute
        /// as MAXIMUM_CLUSTER_DATA_SIZE.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "cluster data", "", "", "")]
        [TagData(0x10000, 4, "MAXIMUM_CLUSTER_DATA_SIZE")]
        public TagData cluster_data = new TagData();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "cluster portals", "", "", "")]
        public tag_block<structure_bsp_cluster_portal_block> cluster_portals = new tag_block<structure_bsp_cluster_portal_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "fog planes", "", "", "")]
        public tag_block<structure_bsp_fog_plane_block> fog_planes = new tag_block<structure_bsp_fog_plane_block>();
        /// <summary>
        /// Reserves 24 bytes at this point in the field order, as the Padding attribute declares.
        /// </summary>
        [Padding(PaddingType.Padding, 24)]
        public byte[] _padding0 = new byte[24];
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "weather palette", "", "", "")]
        public tag_block<structure_bsp_weather_palette_block> weather_palette = new tag_block<structure_bsp_weather_palette_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "weather polyhedra", "", "", "")]
        public tag_block<structure_bsp_weather_polyhedron_block> weather_polyhedra = new tag_block<structure_bsp_weather_polyhedron_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "detail objects", "", "", "")]
        public tag_block<structure_bsp_detail_object_data_block> detail_objects = new tag_block<structure_bsp_detail_object_data_block>();
        /// <summary>
        /// Each cluster's geometry_block_info is one of the four kinds of block that CacheRawData
        /// fills with raw bytes.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "clusters", "", "", "")]
        public tag_block<structure_bsp_cluster_block> clusters = new tag_block<structure_bsp_cluster_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "materials", "", "", "")]
        public tag_block<global_geometry_material_block> materials = new tag_block<global_geometry_material_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sky owner cluster", "", "", "")]
        public tag_block<structure_bsp_sky_owner_cluster_block> sky_owner_cluster = new tag_block<structure_bsp_sky_owner_cluster_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "conveyor surfaces", "", "", "")]
        public tag_block<structure_bsp_conveyor_surface_block> conveyor_surfaces = new tag_block<structure_bsp_conveyor_surface_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "breakable surfaces", "", "", "")]
        public tag_block<structure_bsp_breakable_surface_block> breakable_surfaces = new tag_block<structure_bsp_breakable_surface_block>();
        /// <summary>
        /// Marked EditorMarkUpFlags.None rather than ReadOnly, unlike most blocks here.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "pathfinding data", "", "", "")]
        public tag_block<pathfinding_data_block> pathfinding_data = new tag_block<pathfinding_data_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "pathfinding edges", "", "", "")]
        public tag_block<structure_bsp_pathfinding_edges_block> pathfinding_edges = new tag_block<structure_bsp_pathfinding_edges_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "background sound palette", "", "", "")]
        public tag_block<structure_bsp_background_sound_palette_block> background_sound_palette = new tag_block<structure_bsp_background_sound_palette_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sound environment palette", "", "", "")]
        public tag_block<structure_bsp_sound_environment_palette_block> sound_environment_palette = new tag_block<structure_bsp_sound_environment_palette_block>();
        /// <summary>
        /// Capped at 0x20000 bytes (131072). The attribute's formula allots one byte per half of
        /// the squared maximum cluster count.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sound PAS data", "", "", "")]
        [TagData(0x20000, 4, "(MAXIMUM_CLUSTERS_PER_STRUCTURE*MAXIMUM_CLUSTERS_PER_STRUCTURE/2)*sizeof(byte)")]
        public TagData sound_pas_data = new TagData();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "markers", "", "", "")]
        public tag_block<structure_bsp_marker_block> markers = new tag_block<structure_bsp_marker_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "runtime decals", "", "", "")]
        public tag_block<structure_bsp_runtime_decal_block> runtime_decals = new tag_block<structure_bsp_runtime_decal_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "environment object palette", "", "", "")]
        public tag_block<structure_bsp_environment_object_palette_block> environment_object_palette = new tag_block<structure_bsp_environment_object_palette_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "environment objects", "", "", "")]
        public tag_block<structure_bsp_environment_object_block> environment_objects = new tag_block<structure_bsp_environment_object_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "lightmaps", "", "", "")]
        public tag_block<structure_bsp_lightmap_data_block> lightmaps = new tag_block<structure_bsp_lightmap_data_block>();
        /// <summary>
        /// Reserves 4 bytes at this point in the field order.
        /// </summary>
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding1 = new byte[4];
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "leaf map leaves", "", "", "")]
        public tag_block<global_map_leaf_block> leaf_map_leaves = new tag_block<global_map_leaf_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "leaf map connections", "", "", "")]
        public tag_block<global_leaf_connection_block> leaf_map_connections = new tag_block<global_leaf_connection_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "errors", "", "", "")]
        public tag_block<global_error_report_categories_block> errors = new tag_block<global_error_report_categories_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "precomputed lighting", "", "", "")]
        public tag_block<structure_bsp_precomputed_lighting_block> precomputed_lighting = new tag_block<structure_bsp_precomputed_lighting_block>();
        /// <summary>
        /// CacheRawData reaches each definition's geometry through render_info.geometry_block_info,
        /// one level deeper than clusters and water.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "instanced geometries definitions", "", "", "")]
        public tag_block<structure_bsp_instanced_geometry_definition_block> instanced_geometries_definitions = new tag_block<structure_bsp_instanced_geometry_definition_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "instanced geometry instances", "", "", "")]
        public tag_block<structure_bsp_instanced_geometry_instances_block> instanced_geometry_instances = new tag_block<structure_bsp_instanced_geometry_instances_block>();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "ambience sound clusters", "", "", "")]
        public tag_block<structure_bsp_sound_cluster_block> ambience_sound_clusters = new tag_block<structure_bsp_sound_cluster_block>();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "reverb sound clusters", "", "", "")]
        public tag_block<structure_bsp_sound_cluster_block> reverb_sound_clusters = new tag_block<structure_bsp_sound_cluster_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "transparent planes", "", "", "")]
        public tag_block<transparent_planes_block> transparent_planes = new tag_block<transparent_planes_block>();
        /// <summary>
        /// Reserves 96 bytes at this point in the field order.
        /// </summary>
        [Padding(PaddingType.Padding, 96)]
        public byte[] _padding2 = new byte[96];
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "debug info", "", "", "")]
        public tag_block<structure_bsp_debug_info_block> debug_info = new tag_block<structure_bsp_debug_info_block>();
        /// <summary>
        /// Reference restricted to the "DECP" group. It shares the editor label "decorators" with
        /// decorators1 further down, so the two are told apart by field name.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "decorators", "", "", "")]
        [TagReference("DECP")]
        public TagReference decorators = new TagReference();

        /// <summary>
        /// Embedded struct tagged "spdf" rather than a block, so it holds one instance.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "structure_physics", "", "", "")]
        [TagStruct("spdf")]
        public global_structure_physics_struct_block structure_physics = new global_structure_physics_struct_block();
        /// <summary>
        /// Each water definition's geometry_block_info is loaded by CacheRawData.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "water definitions", "", "", "")]
        public tag_block<global_water_definitions_block> water_definitions = new tag_block<global_water_definitions_block>();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "portal=>device mapping", "", "", "")]
        public tag_block<structure_portal_device_mapping_block> portal__device_mapping = new tag_block<structure_portal_device_mapping_block>();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "audibility", "", "", "")]
        public tag_block<structure_bsp_audibility_block> audibility = new tag_block<structure_bsp_audibility_block>();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "object fake lightprobes", "", "", "")]
        public tag_block<structure_bsp_fake_lightprobes_block> object_fake_lightprobes = new tag_block<structure_bsp_fake_lightprobes_block>();
        /// <summary>
        /// Decorator placements. The geometry_block_info of each entry in cache_blocks is one of
        /// the raw data targets in CacheRawData, walked by a nested loop.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "decorators", "", "", "")]
        public tag_block<decorator_placement_definition_block> decorators1 = new tag_block<decorator_placement_definition_block>();

        /// <summary>
        /// Descends the first collision BSP's 3D node tree and returns the cluster of the leaf
        /// reached, or -1 when the walk ends on index 0xFFFF. For example, with a node plane of
        /// i=0, j=0, k=1, d=2 and a position at Z=5, the distance is 3. The walk takes the front
        /// child, and stops if that child's flags have bit 0x80 set.
        /// </summary>
        public int GetClusterIndexFromPosition(Vector3 position)
        {
            // Node 0 is the root. The walk always starts here.
            int nodeIndex = 0;
            int childFlags = 0;
            // Runs at least once. It continues while the chosen child's flags lack bit 0x80, in
            // which case the child index names another node. Once the bit is set, the index names
            // a leaf.
            do
            {
                // The node's plane field indexes the planes block of the same collision BSP.
                planes_block plane = this.collision_bsp[0].planes[(int)collision_bsp[0].bsp3d_nodes[nodeIndex].plane];
                // Signed distance from the plane: the dot product of the normal (i, j, k) with the
                // position, minus d. Positive values lie on the front side.
                float distance = plane.plane.i * position.X + plane.plane.j * position.Y + plane.plane.k * position.Z - plane.plane.d;
                // A point exactly on the plane (distance 0) takes the front branch.
                if (distance >= 0.0f)
                {
                    childFlags = this.collision_bsp[0].bsp3d_nodes[nodeIndex].front_child_flags;
                    // The cast to ushort makes a child value of -1 read as 0xFFFF, which the final
                    // check tests for.
                    nodeIndex = (ushort)this.collision_bsp[0].bsp3d_nodes[nodeIndex].front_child;
                }
                else
                {
                    childFlags = this.collision_bsp[0].bsp3d_nodes[nodeIndex].back_child_flags;
                    nodeIndex = (ushort)this.collision_bsp[0].bsp3d_nodes[nodeIndex].back_child;
                }
            }
            while ((childFlags & 0x80) == 0x00);
            // 0xFFFF marks a child with no leaf. Any other value indexes the leaves block, whose
            // cluster is returned as an int.
            if (nodeIndex != 0xFFFF) return (int)leaves[nodeIndex].cluster;
            return -1;
        }

        /// <summary>
        /// Derives two axes from the inputs and writes them, with vec2, into chosen slots of a new
        /// Matrix by flat index. Slot 0 is 1, and slots 10 to 12 are set to 0.
        /// </summary>
        private Matrix BuildBasisMatrix(Vector3 vec1, Vector3 vec2)
        {
            Matrix result = new Matrix();
            result[0] = 1.0f;
            result[7] = (float)(vec2.X);
            result[8] = (float)(vec2.Y);
            result[9] = (float)(vec2.Z);
            // The first axis is perpendicular to both vec1 and vec2. If the two inputs are
            // parallel, the cross product is the zero vector.
            Vector3 axisJ = Vector3.Cross(vec1, vec2);
            axisJ.Normalize();
            result[4] = (float)(axisJ.X);   // j 
            result[5] = (float)(axisJ.Y);
            result[6] = (float)(axisJ.Z);
            // The second axis is perpendicular to both the first axis and vec2, which completes a
            // set of mutually perpendicular directions around vec2.
            Vector3 axisI = Vector3.Cross(axisJ, vec2);
            axisI.Normalize();
            result[1] = (float)(axisI.X);     // i 
            result[2] = (float)(axisI.Y);
            result[3] = (float)(axisI.Z);
            result[10] = 0;
            result[11] = 0;
            result[12] = 0;
            return result;
        }

        public void CacheRawData(ISerializationContext context, EngineVersion version, SerializationFlags flags)
        {
            if (flags.HasFlag(SerializationFlags.Operation_Decompile))
            {
                for (int i = 0; i < clusters.Count; i++)
                {
                    // For Halo2Xbox, a block whose offset the resource map cache places at a
                    // location other than 0 is left untouched. It gets no raw_data and keeps its
                    // offset and size.
                    if (version == EngineVersion.Halo2Xbox && Halo.Cache.Map.ResourceMapCache.GetCacheFileLocationForOffset(clusters[i].geometry_block_info.block_offset) != 0) continue;
                    // Reading must come before the two lines below. LocateRawData needs the
                    // original offset and size, which are zeroed right after.
                    clusters[i].geometry_block_info.raw_data = new TagData(context.LocateRawData(clusters[i].geometry_block_info.block_offset, clusters[i].geometry_block_info.block_size));
                    clusters[i].geometry_block_info.block_offset = 0;
                    clusters[i].geometry_block_info.block_size = 0;
                }
                for (int i = 0; i < instanced_geometries_definitions.Count; i++)
                {
                    if (version == EngineVersion.Halo2Xbox && Halo.Cache.Map.ResourceMapCache.GetCacheFileLocationForOffset(instanced_geometries_definitions[i].render_info.geometry_block_info.block_offset) != 0) continue;
                    instanced_geometries_definitions[i].render_info.geometry_block_info.raw_data = new TagData(context.LocateRawData(instanced_geometries_definitions[i].render_info.geometry_block_info.block_offset, instanced_geometries_definitions[i].render_info.geometry_block_info.block_size));
                    instanced_geometries_definitions[i].render_info.geometry_block_info.block_offset = 0;
                    instanced_geometries_definitions[i].render_info.geometry_block_info.block_size = 0;
                }
                for (int i = 0; i < water_definitions.Count; i++)
                {
                    if (version == EngineVersion.Halo2Xbox && Halo.Cache.Map.ResourceMapCache.GetCacheFileLocationForOffset(water_definitions[i].geometry_block_info.block_offset) != 0) continue;
                    water_definitions[i].geometry_block_info.raw_data = new TagData(context.LocateRawData(water_definitions[i].geometry_block_info.block_offset, water_definitions[i].geometry_block_info.block_size));
                    water_definitions[i].geometry_block_info.block_offset = 0;
                    water_definitions[i].geometry_block_info.block_size = 0;
                }
                // Decorators hold geometry one level deeper, so every cache block of every
                // placement is visited. The same Halo2Xbox location check applies to each cache
                // block.
                for (int i = 0; i < decorators1.Count; i++)
                {
                    for (int j = 0; j < decorators1[i].cache_blocks.Count; j++)
                    {
                        if (version == EngineVersion.Halo2Xbox && Halo.Cache.Map.ResourceMapCache.GetCacheFileLocationForOffset(decorators1[i].cache_blocks[j].geometry_block_info.block_offset) != 0) continue;
                        decorators1[i].cache_blocks[j].geometry_block_info.raw_data = new TagData(context.LocateRawData(decorators1[i].cache_blocks[j].geometry_block_info.block_offset, decorators1[i].cache_blocks[j].geometry_block_info.block_size));
                        decorators1[i].cache_blocks[j].geometry_block_info.block_offset = 0;
                        decorators1[i].cache_blocks[j].geometry_block_info.block_size = 0;
                    }
                }
            }
            else
            {
                for (int i = 0; i < clusters.Count; i++)
                {
                    if (clusters[i].geometry_block_info.raw_data.Size == 0) clusters[i].geometry_block_info.raw_data = new TagData(context.LocateRawData(clusters[i].geometry_block_info.block_offset, clusters[i].geometry_block_info.block_size));
                }
                for (int i = 0; i < instanced_geometries_definitions.Count; i++)
                {
                    if (instanced_geometries_definitions[i].render_info.geometry_block_info.raw_data.Size == 0) instanced_geometries_definitions[i].render_info.geometry_block_info.raw_data = new TagData(context.LocateRawData(instanced_geometries_definitions[i].render_info.geometry_block_info.block_offset, instanced_geometries_definitions[i].render_info.geometry_block_info.block_size));
                }
                for (int i = 0; i < water_definitions.Count; i++)
                {
                    if (water_definitions[i].geometry_block_info.raw_data.Size == 0) water_definitions[i].geometry_block_info.raw_data = new TagData(context.LocateRawData(water_definitions[i].geometry_block_info.block_offset, water_definitions[i].geometry_block_info.block_size));
                }
                for (int i = 0; i < decorators1.Count; i++)
                {
                    for (int j = 0; j < decorators1[i].cache_blocks.Count; j++)
                    {
                        if (decorators1[i].cache_blocks[j].geometry_block_info.raw_data.Size == 0) decorators1[i].cache_blocks[j].geometry_block_info.raw_data = new TagData(context.LocateRawData(decorators1[i].cache_blocks[j].geometry_block_info.block_offset, decorators1[i].cache_blocks[j].geometry_block_info.block_size));
                    }
                }
            }
        }
    }
}
