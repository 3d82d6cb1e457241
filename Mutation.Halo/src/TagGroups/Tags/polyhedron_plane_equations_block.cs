/*
 * Defines an entry that exposes no named values, only a single 16-byte Skip padding array.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(16, 16, 16, 0, 16, 1024)]
    public class polyhedron_plane_equations_block
    {
        [Padding(PaddingType.Skip, 16)]
        public byte[] _padding0 = new byte[16];
    }
}
