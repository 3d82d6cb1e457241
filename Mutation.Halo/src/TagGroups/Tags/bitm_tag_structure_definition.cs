/*
 * Declares five fixed-layout data blocks as plain classes with no logic, which never refer to one
 * another. Each field carries a display label and editor flags. Where a block is built from plain
 * numbers, its fields add up to the byte count given first in its block attribute. Adding,
 * removing, reordering or resizing a field changes that total and must be matched in the
 * attribute.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Tags;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// A single Int16 makes the block 2 bytes, which matches the first three attribute values.
    /// </summary>
    [TagBlockDefinition(2, 2, 2, 0, 4, 65535)]
    public class global_geometry_section_strip_index_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "index", "", "", "")]
        public Int16 index;
    };

    /// <summary>
    /// Four Int16 fields give 4 × 2 = 8 bytes, the size the attribute declares. Widening any of
    /// them to int would push the block to 10 bytes and break that match.
    /// </summary>
    [TagBlockDefinition(8, 8, 8, 0, 4, 32768)]
    public class global_subparts_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "indices_start_index", "", "", "")]
        public Int16 indices_start_index;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "indices_length", "", "", "")]
        public Int16 indices_length;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "visibility_bounds_index", "", "", "")]
        public Int16 visibility_bounds_index;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "part index", "", "", "")]
        public Int16 part_index;
    };

    /// <summary>
    /// Four floats (16 bytes) plus node_0 (1 byte) make 17 bytes, and the 3-byte padding array
    /// brings the total to the declared 20.
    /// </summary>
    [TagBlockDefinition(20, 20, 20, 0, 4, 32768)]
    public class global_visibility_bounds_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "position x", "", "", "")]
        public float position_x;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "position y", "", "", "")]
        public float position_y;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "position z", "", "", "")]
        public float position_z;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "radius", "", "", "")]
        public float radius;

        /// <summary>
        /// node_0 is the only byte-sized field in this block. Widening it would mean shrinking the
        /// padding array by the same amount to keep the block at 20 bytes.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node 0", "", "", "")]
        public byte node_0;

		// Padding
		[Padding(PaddingType.Padding, 3)]
		public byte[] _padding0 = new byte[3];
    };

    /// <summary>
    /// The three trailing padding arrays add 12 + 8 + 12 = 32 bytes toward the declared 196, so the
    /// named fields must account for the remaining 164.
    /// </summary>
    [TagBlockDefinition(196, 196, 196, 0, 4, 32767)]
    public class global_geometry_section_raw_vertex_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "position", "", "", "")]
        public RealPoint3d position;

        /// <summary>
        /// The old node indices, the weights and the new node indices each come as a set of four
        /// same-typed fields. The four entries in a set share one editor label and are told apart
        /// only by field name and order.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node index (OLD)", "", "", "")]
        public int node_index__old;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node index (OLD)", "", "", "")]
        public int node_index__old1;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node index (OLD)", "", "", "")]
        public int node_index__old2;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node index (OLD)", "", "", "")]
        public int node_index__old3;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node_weight", "", "", "")]
        public float node_weight;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node_weight", "", "", "")]
        public float node_weight1;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node_weight", "", "", "")]
        public float node_weight2;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node_weight", "", "", "")]
        public float node_weight3;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node index (NEW)", "", "", "")]
        public int node_index__new;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node index (NEW)", "", "", "")]
        public int node_index__new1;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node index (NEW)", "", "", "")]
        public int node_index__new2;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node index (NEW)", "", "", "")]
        public int node_index__new3;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "use new node indices", "", "", "")]
        public int use_new_node_indices;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "adjusted compound node index", "", "", "")]
        public int adjusted_compound_node_index;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "texcoord", "", "", "")]
        public RealPoint2d texcoord;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "normal", "", "", "")]
        public RealVector3d normal;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "binormal", "", "", "")]
        public RealVector3d binormal;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "tangent", "", "", "")]
        public RealVector3d tangent;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "anisotropic binormal", "", "", "")]
        public RealVector3d anisotropic_binormal;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "secondary texcoord", "", "", "")]
        public RealPoint2d secondary_texcoord;

        /// <summary>
        /// These three lightmap fields are the only ones in the file marked EditorMarkUpFlags.None
        /// rather than ReadOnly.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "primary lightmap color", "", "", "")]
        public RealColorRgb primary_lightmap_color;

        [EditorMarkUp(EditorMarkUpFlags.None, "primary lightmap texcoord", "", "", "")]
        public RealPoint2d primary_lightmap_texcoord;

        [EditorMarkUp(EditorMarkUpFlags.None, "primary lightmap incident direction", "", "", "")]
        public RealVector3d primary_lightmap_incident_direction;

		// Padding
		[Padding(PaddingType.Padding, 12)]
		public byte[] _padding0 = new byte[12];

		// Padding
		[Padding(PaddingType.Padding, 8)]
		public byte[] _padding1 = new byte[8];

		// Padding
		[Padding(PaddingType.Padding, 12)]
		public byte[] _padding2 = new byte[12];
    };

    /// <summary>
    /// The block holds one VertexBuffer field against a declared 32 bytes, so that type's layout
    /// alone must fill the block.
    /// </summary>
    [TagBlockDefinition(32, 32, 32, 0, 4, 512)]
    public class global_geometry_section_vertex_buffer_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "vertex buffer", "", "", "")]
        public VertexBuffer vertex_buffer;
    };
}
