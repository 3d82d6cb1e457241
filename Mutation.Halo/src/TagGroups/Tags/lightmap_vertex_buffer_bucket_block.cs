/*
 * Describes one lightmap vertex buffer bucket: a flags word, two padding bytes, a block of raw
 * vertices, a BLOK geometry info struct and a block of cache data entries. render_data is marked
 * NonTagField, has the same type as one cache_data element, and is null on a new instance because
 * it has no initializer.
 */
using System;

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
    [TagBlockDefinition(56, 64, 68, 0, 4, 1024)]
    public class lightmap_vertex_buffer_bucket_block
    {
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public lightmap_vertex_buffer_bucket_cache_data_block render_data;
        /// <summary>
        /// Bits combine: a value of 3 sets both incident_direction and color, 1 sets only
        /// incident_direction, and 0 sets neither.
        /// </summary>
        [System.Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "incident direction", "", "", "")]
            incident_direction = (1 << 0),
            [EditorMarkUp(EditorMarkUpFlags.None, "color", "", "", "")]
            color = (1 << 1)
        }
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        /// <summary>
        /// The 2-byte flags plus these 2 bytes make 4 bytes ahead of raw_vertices; the array length
        /// matches the Padding size of 2.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];
        [EditorMarkUp(EditorMarkUpFlags.None, "raw vertices", "", "", "")]
        public tag_block<lightmap_bucket_raw_vertex_block> raw_vertices = new tag_block<lightmap_bucket_raw_vertex_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "geometry block info", "", "", "")]
        [TagStruct("BLOK")]
        public global_geometry_block_info_struct_block geometry_block_info = new global_geometry_block_info_struct_block();
        [EditorMarkUp(EditorMarkUpFlags.None, "cache data", "", "", "")]
        public tag_block<lightmap_vertex_buffer_bucket_cache_data_block> cache_data = new tag_block<lightmap_vertex_buffer_bucket_cache_data_block>();
    }
}
