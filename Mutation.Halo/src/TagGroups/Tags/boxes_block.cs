/*
 * Lays out one box-shaped entry as public fields with attributes that give each field's editor
 * label and markup flags, plus the block that each reference field indexes. Only flags, relative
 * mass scale, friction and restitution have no ReadOnly flag. The class has no methods, and its
 * sizing data is held in the class-level TagBlockDefinition attribute and in the Padding
 * attributes on the byte arrays.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(144, 268, 144, 0, 16, 1024)]
    public class boxes_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public boxes_block.b_flags flags;

        /// <summary>
        /// b_flags is backed by short, so the flags field takes two bytes; its only bit is unused,
        /// which has the value 1 (bit 0).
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

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "half extents", "", "", "")]
        public RealVector3d half_extents;

        /// <summary>
        /// size1 and count1 show the same editor labels as size and count above, and the trailing 1
        /// only keeps the C# field names distinct.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "size", "", "", "")]
        public short size1;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "count", "", "", "")]
        public short count1;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "rotation i", "", "", "")]
        public RealVector3d rotation_i;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "rotation j", "", "", "")]
        public RealVector3d rotation_j;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "rotation k", "", "", "")]
        public RealVector3d rotation_k;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "translation", "", "", "")]
        public RealVector3d translation;

        /// <summary>
        /// name starts at string_id 0 and is the only field here that also carries the BlockName
        /// flag.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, "name", "", "", "")]
        public string_id name = (string_id)0;

        /// <summary>
        /// material and phantom start at -1 rather than 0, so a new entry does not begin by holding
        /// index 0 into phmo_materials_block or phantoms_block.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "material", "", "", "")]
        [BlockIndex("phmo_materials_block", null, null)]
        public short material = (short)-1;

        /// <summary>
        /// Each padding array is allocated at the length its Padding attribute gives: 2 bytes here,
        /// after the 2-byte material short, and 4 bytes for each array below.
        /// </summary>
        [Padding(PaddingType.Skip, 2)]
        public byte[] _padding0 = new byte[2];

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "phantom", "", "", "")]
        [BlockIndex("phantoms_block", null, null)]
        public short phantom = (short)-1;

        /// <summary>
        /// The ten 4-byte arrays after phantom add 40 bytes; _padding1, _padding4 and _padding6 are
        /// PaddingType.Padding and the other seven are Skip.
        /// </summary>
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding1 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding2 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding3 = new byte[4];

        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding4 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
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
    }
}
