/*
 * Lays out one polyhedron entry as attributed public fields and starts with the same fields, in
 * the same order, as the box and triangle entries. It then adds a bounding box given as half
 * extents and center, and three labeled triplets of four-vector x, y and z. Size and capacity ints
 * for four-vectors and for plane equations follow, with a vertex count between those pairs. The
 * name, material and phantom fields come next, and seventeen padding arrays close the entry.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(256, 380, 256, 0, 16, 1024)]
    public class polyhedra_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public polyhedra_block.b_flags flags;

        /// <summary>
        /// b_flags has one bit, unused at value 1, and its short backing keeps the flags field at
        /// two bytes.
        /// </summary>
        [Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
            unused = (0x1 << 0),
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "relative mass scale", "", "", "")]
        public float relative_mass_scale;

        [EditorMarkUp(EditorMarkUpFlags.None, "friction", "", "", "")]
        public float friction;

        [EditorMarkUp(EditorMarkUpFlags.None, "restitution", "", "", "")]
        public float restitution;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "volume ", "", "", "")]
        public float volume;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "mass", "", "", "")]
        public float mass;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "size", "", "", "")]
        public short size;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "count", "", "", "")]
        public short count;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "radius", "", "", "")]
        public float radius;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "aabb half extents", "", "", "")]
        public RealVector3d aabb_half_extents;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "aabb center", "", "", "")]
        public RealVector3d aabb_center;

        /// <summary>
        /// The four-vector count is kept as a pair of ReadOnly ints, a size and a capacity, rather
        /// than as a single value.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "four vectors size", "", "", "")]
        public int four_vectors_size;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "four vectors capacity", "", "", "")]
        public int four_vectors_capacity;

        /// <summary>
        /// The x, y and z labels repeat three times, and the suffixes 1 and 2 only keep the C#
        /// names of the second and third triplets unique. Each triplet has the same three-vector
        /// shape as one polyhedron_four_vectors_block entry.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "four vectors x", "", "", "")]
        public RealVector3d four_vectors_x;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "four vectors y", "", "", "")]
        public RealVector3d four_vectors_y;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "four vectors z", "", "", "")]
        public RealVector3d four_vectors_z;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "four vectors x", "", "", "")]
        public RealVector3d four_vectors_x1;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "four vectors y", "", "", "")]
        public RealVector3d four_vectors_y1;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "four vectors z", "", "", "")]
        public RealVector3d four_vectors_z1;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "four vectors x", "", "", "")]
        public RealVector3d four_vectors_x2;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "four vectors y", "", "", "")]
        public RealVector3d four_vectors_y2;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "four vectors z", "", "", "")]
        public RealVector3d four_vectors_z2;

        /// <summary>
        /// num_vertices is its own int, separate from the four-vector size and capacity above.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "num vertices", "", "", "")]
        public int num_vertices;

        /// <summary>
        /// plane_equations_size and plane_equations_capacity form a size and capacity pair like the
        /// four-vector counters; a polyhedron_plane_equations_block entry exposes no named fields
        /// of its own.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "plane equations size", "", "", "")]
        public int plane_equations_size;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "plane equations capacity", "", "", "")]
        public int plane_equations_capacity;

        /// <summary>
        /// name starts at string_id 0 and, as in the box and triangle entries, is the only field
        /// flagged BlockName.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, "name", "", "", "")]
        public string_id name = (string_id)0;

        /// <summary>
        /// material and phantom default to -1 instead of 0, and a 2-byte Skip padding sits between
        /// the material short and the phantom short.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "material", "", "", "")]
        [BlockIndex("phmo_materials_block", null, null)]
        public short material = (short)-1;

        [Padding(PaddingType.Skip, 2)]
        public byte[] _padding0 = new byte[2];

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "phantom", "", "", "")]
        [BlockIndex("phantoms_block", null, null)]
        public short phantom = (short)-1;

        /// <summary>
        /// The sixteen 4-byte arrays after phantom add 64 bytes: _padding1, 2, 5, 6 and 16 are
        /// PaddingType.Padding and the other eleven are Skip, and each array is allocated at its
        /// attribute size.
        /// </summary>
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding1 = new byte[4];

        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding2 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding3 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding4 = new byte[4];

        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding5 = new byte[4];

        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding6 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding7 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding8 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding9 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding10 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding11 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding12 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding13 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding14 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding15 = new byte[4];

        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding16 = new byte[4];
    }
}
