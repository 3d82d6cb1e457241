/*
 * Describes one BSP cluster. Its serialized fields are read-only x, y and z bounds and byte
 * indices for sky, media, visible sky, atmospheric fog, planar fog and fog plane. A transition BSP
 * index, flags and a checksum follow, then SINF and BLOK structs, cluster data, and sound and
 * weather palette indices. The last fields are predicted resources, portal and instanced geometry
 * index blocks, an index reorder table and collision mopp data. Four NonTagField members (render
 * data, two bounding boxes and a culled flag) sit beside these and hold their default values on a
 * new instance.
 */
using System;
using System.Linq;

using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

using GameToolsDotNet;
using GameToolsDotNet.Rendering;
using GameToolsDotNet.IO;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Shaders;
using GameToolsDotNet.Rendering.DirectX.Gizmos;
using GameToolsDotNet.Bitmaps;
using Force.Crc32;
using SharpDX;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using ImGuiNET;

namespace Mutation.Halo.TagGroups.Tags
    {
    [TagBlockDefinition(176, 184, 216, 2, 4, 512)]
    public class structure_bsp_cluster_block
    {
        /// <summary>
        /// Bits combine freely; for example 12 is postprocessed_geometry (4) plus is_the_sky (8),
        /// and 3 sets both one_way_portal and door_portal.
        /// </summary>
        [System.Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "one way portal", "", "", "")]
            one_way_portal = (1 << 0),
            [EditorMarkUp(EditorMarkUpFlags.None, "door portal", "", "", "")]
            door_portal = (1 << 1),
            [EditorMarkUp(EditorMarkUpFlags.None, "postprocessed geometry", "", "", "")]
            postprocessed_geometry = (1 << 2),
            [EditorMarkUp(EditorMarkUpFlags.None, "is the sky", "", "", "")]
            is_the_sky = (1 << 3)
        }
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public global_geometry_section_struct_block render_data; //POSTPROCESSED ONLY
        /// <summary>
        /// Written fully qualified because both SharpDX and
        /// GameToolsDotNet.Rendering.DirectX.Gizmos are imported and each has a BoundingBox, so a
        /// bare BoundingBox would be ambiguous and fail to compile; the next field uses the other
        /// type.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public SharpDX.BoundingBox bounding_box; // postprocessed only
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public GameToolsDotNet.Rendering.DirectX.Gizmos.BoundingBox bounding_box_gizmo; // postprocessed only
        /// <summary>
        /// Defaults to false, so a new cluster counts as not culled until something sets it.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public bool culled; // postprocessed only
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bounds x", "", "", "")]
        public RealBounds bounds_x;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bounds y", "", "", "")]
        public RealBounds bounds_y;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bounds z", "", "", "")]
        public RealBounds bounds_z;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "scenario sky index", "", "", "")]
        public byte scenario_sky_index; // postprocessed
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "media index", "", "", "")]
        public byte media_index; // postprocessed
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "scenario visible sky index", "", "", "")]
        public byte scenario_visible_sky_index; // postprocessed
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "scenario atmospheric fog index", "", "", "")]
        public byte scenario_atmospheric_fog_index; // postprocessed
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "planar fog designator", "", "", "")]
        public byte planar_fog_designator;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "visible fog plane index", "", "", "")]
        public byte visible_fog_plane_index;
        /// <summary>
        /// No initializer, so a new instance holds 0 here, unlike the palette indices below, which
        /// start at -1.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "transition structure bsp", "", "", "")]
        public short transition_structure_bsp;
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "checksum from structure", "", "", "")]
        public int checksum_from_structure;  // postprocessed
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "section info", "", "", "")]
        [TagStruct("SINF")]
        public global_geometry_section_info_struct_block section_info = new global_geometry_section_info_struct_block();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "geometry block info", "", "", "")]
        [TagStruct("BLOK")]
        public global_geometry_block_info_struct_block geometry_block_info = new global_geometry_block_info_struct_block();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "cluster data", "", "", "")]
        public tag_block<structure_bsp_cluster_data_block_new> cluster_data = new tag_block<structure_bsp_cluster_data_block_new>();
            /// <summary>
            /// An Explanation object labelled CLUSTER INFO, with no EditorMarkUp of its own, placed
            /// just before the sound and weather indices.
            /// </summary>
            public Explanation _explanationField0 = new Explanation("CLUSTER INFO", "");
        /// <summary>
        /// The palette indices start at -1 rather than 0, so a new cluster does not point at the
        /// first palette entry; -1 is outside every valid index.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "background sound", "", "", "")]
        [BlockIndex("structure_bsp_background_sound_palette_block")]
        public short background_sound = -1;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sound environment", "", "", "")]
        [BlockIndex("structure_bsp_sound_environment_palette_block")]
        public short sound_environment = -1;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "weather", "", "", "")]
        [BlockIndex("structure_bsp_weather_palette_block")]
        public short weather = -1;
        /// <summary>
        /// Three 2-byte indices (6 bytes) are followed by 2, 4 and 2 padding bytes, 14 bytes in all
        /// before predicted_resources; each array length matches its Padding size.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding1 = new byte[4];
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding2 = new byte[2];
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "predicted resources", "", "", "")]
        public tag_block<predicted_resource_block> predicted_resources = new tag_block<predicted_resource_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "portals", "", "", "")]
        public tag_block<structure_bsp_cluster_portal_index_block> portals = new tag_block<structure_bsp_cluster_portal_index_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "instanced geometry indices", "", "", "")]
        public tag_block<structure_bsp_cluster_instanced_geometry_index_block> instanced_geometry_indices = new tag_block<structure_bsp_cluster_instanced_geometry_index_block>();
        /// <summary>
        /// The same strip index block type is used for the index reorder table in the instanced
        /// geometry render info struct.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "index reorder table", "", "", "")]
        public tag_block<global_geometry_section_strip_index_block> index_reorder_table = new tag_block<global_geometry_section_strip_index_block>();
        /// <summary>
        /// Starts as an empty TagData object; the attribute's first argument evaluates to
        /// 1,048,576.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "collision mopp code", "", "", "")]
        [TagData(1024 * 1024, 16, "k_meg")]
        public TagData collision_mopp_code = new TagData();
    }
}
