/*
 * Each row holds one unlabeled 32-bit value, so a row is exactly 4 bytes.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(4, 4, 4, 0, 4, 4096)]
    public class door_encoded_pas_block
    {
        public int _noNameField0;
    }
}
