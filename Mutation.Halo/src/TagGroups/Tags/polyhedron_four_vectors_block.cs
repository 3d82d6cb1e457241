/*
 * Holds one entry of three ReadOnly vectors labeled four vectors x, y and z, followed by three
 * 4-byte Skip paddings.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(48, 48, 48, 0, 16, 4096)]
    public class polyhedron_four_vectors_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "four vectors x", "", "", "")]
        public RealVector3d four_vectors_x;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "four vectors y", "", "", "")]
        public RealVector3d four_vectors_y;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "four vectors z", "", "", "")]
        public RealVector3d four_vectors_z;

        /// <summary>
        /// These three arrays add 12 bytes with no named data after the vectors.
        /// </summary>
        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding0 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding1 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding2 = new byte[4];
    }
}
