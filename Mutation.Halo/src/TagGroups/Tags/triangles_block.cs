/*
 * Lays out one triangle entry with the same leading fields as the box and polyhedron entries.
 * Three ReadOnly corner points a, b and c follow, then the name, material and phantom references,
 * and nine padding arrays close the entry.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(96, 220, 108, 0, 16, 1024)]
    public class triangles_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public triangles_block.b_flags flags;

        /// <summary>
        /// b_flags is a short-backed enum whose single bit, unused, has the value 1.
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

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "point a", "", "", "")]
        public RealVector3d point_a;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "point b", "", "", "")]
        public RealVector3d point_b;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "point c", "", "", "")]
        public RealVector3d point_c;

        /// <summary>
        /// name starts at string_id 0 and is the only field here flagged BlockName.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, "name", "", "", "")]
        public string_id name = (string_id)0;

        /// <summary>
        /// material and phantom start at -1 rather than 0, and the 2-byte Skip padding sits between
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

        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding1 = new byte[4];

        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding2 = new byte[4];

        /// <summary>
        /// _padding3, _padding4 and _padding5 are the only fields among these entries flagged
        /// TagFieldFlags.HEKTagOnly; the arrays around them carry no such flag.
        /// </summary>
        [Padding(PaddingType.Skip, 4)]
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        public byte[] _padding3 = new byte[4];

        [Padding(PaddingType.Padding, 4)]
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        public byte[] _padding4 = new byte[4];

        [Padding(PaddingType.Padding, 4)]
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        public byte[] _padding5 = new byte[4];

        /// <summary>
        /// Three final 4-byte Skip arrays close the entry, so the eight 4-byte arrays after phantom
        /// total 32 bytes.
        /// </summary>
        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding6 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding7 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding8 = new byte[4];
    }
}
