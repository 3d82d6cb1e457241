/*
 * Holds render info for instanced geometry. It has the same SINF section info, BLOK geometry info,
 * cluster data and index reorder table members as structure_bsp_cluster_block, plus a NonTagField
 * runtime_render_data that is null on a new instance.
 */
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
    [TagBlockDefinition(92, 100, 108, 1, 4, 1)]
    public class structure_instanced_geometry_render_info_struct_block
    {
        /// <summary>
        /// In structure_bsp_cluster_block the runtime field of this type is called render_data, but
        /// here it is runtime_render_data, and render_data is the serialized cluster data block;
        /// code working across both classes must choose fields by type, not by name.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public global_geometry_section_struct_block runtime_render_data;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "section info", "", "", "")]
        [TagStruct("SINF")]
        public global_geometry_section_info_struct_block section_info = new global_geometry_section_info_struct_block();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "geometry block info", "", "", "")]
        [TagStruct("BLOK")]
        public global_geometry_block_info_struct_block geometry_block_info = new global_geometry_block_info_struct_block();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "render data", "", "", "")]
        public tag_block<structure_bsp_cluster_data_block_new> render_data = new tag_block<structure_bsp_cluster_data_block_new>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "index reorder table", "", "", "")]
        public tag_block<global_geometry_section_strip_index_block> index_reorder_table = new tag_block<global_geometry_section_strip_index_block>();
    }
}
