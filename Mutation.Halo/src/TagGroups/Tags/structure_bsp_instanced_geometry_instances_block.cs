/*
 * Describes one placed instance of instanced geometry. Its serialized fields are a scale, forward,
 * left and up vectors, a position, a flags word, and a bounding sphere origin and radius. These
 * are followed by a read-only checksum, pathfinding and lightmapping policies, an index into the
 * instanced geometry definition block and a name. A matrix, a bounding sphere and a culled flag
 * are kept as NonTagField members next to these and hold their default values on a new instance.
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
    [TagBlockDefinition(88, 212, 88, 2, 4, 1024)]
    public class structure_bsp_instanced_geometry_instances_block
    {
        [System.Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "not in lightprobes", "", "", "")]
            not_in_lightprobes = (1 << 0)
        }
        public enum e_pathfinding_policy : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "cut-out", "", "", "")]
            cut_out = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "static", "", "", "")]
            @static = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
            none = 2
        }
        /// <summary>
        /// Values 0 and 1; because a new instance's field holds 0, it reads as per_pixel until set.
        /// </summary>
        public enum e_lightmapping_policy : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "per-pixel", "", "", "")]
            per_pixel = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "per-vertex", "", "", "")]
            per_vertex = 1
        }
        /// <summary>
        /// SharpDX Matrix and BoundingSphere are structs, so these hold all-zero values rather than
        /// null until assigned.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public Matrix transformation_matrix;
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public BoundingSphere bounding_sphere;
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public bool culled;
        [EditorMarkUp(EditorMarkUpFlags.None, "scale", "", "", "")]
        public float scale;
        [EditorMarkUp(EditorMarkUpFlags.None, "forward", "", "", "")]
        public RealVector3d forward;
        [EditorMarkUp(EditorMarkUpFlags.None, "left", "", "", "")]
        public RealVector3d left;
        [EditorMarkUp(EditorMarkUpFlags.None, "up", "", "", "")]
        public RealVector3d up;
        [EditorMarkUp(EditorMarkUpFlags.None, "position", "", "", "")]
        public RealPoint3d position;
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "bounding sphere origin", "", "", "")]
        public RealPoint3d bounding_sphere_origin;
        [EditorMarkUp(EditorMarkUpFlags.None, "bounding sphere radius", "", "", "")]
        public float bounding_sphere_radius;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "checksum", "", "", "")]
        public int checksum;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "pathfinding policy", "", "", "")]
        public e_pathfinding_policy pathfinding_policy;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "lightmapping policy", "", "", "")]
        public e_lightmapping_policy lightmapping_policy;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "instance definition", "", "", "")]
        [BlockIndex("structure_bsp_instanced_geometry_definition_block")]
        public short instance_definition = -1;
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding0 = new byte[4];
        /// <summary>
        /// ReadOnly and BlockName are OR-ed together, so the field is both read-only in the editor
        /// and marked as the block's name; it starts at 0.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, "name", "", "", "")]
        public string_id name = 0;
    }
}
