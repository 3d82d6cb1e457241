/*
 * Holds one mass-distribution entry: a ReadOnly center of mass and three ReadOnly vectors labeled
 * inertia tensor i, j and k, followed by four 4-byte Skip paddings.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(64, 64, 64, 0, 16, 256)]
    public class mass_distributions_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "center of mass", "", "", "")]
        public RealVector3d center_of_mass;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "inertia tensor i", "", "", "")]
        public RealVector3d inertia_tensor_i;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "inertia tensor j", "", "", "")]
        public RealVector3d inertia_tensor_j;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "inertia tensor k", "", "", "")]
        public RealVector3d inertia_tensor_k;

        /// <summary>
        /// The four Skip arrays add 16 bytes after the four vectors and hold no named data.
        /// </summary>
        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding0 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding1 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding2 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding3 = new byte[4];
    }
}
