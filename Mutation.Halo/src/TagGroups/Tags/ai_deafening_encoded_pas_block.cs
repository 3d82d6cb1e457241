/*
 * Each row holds one unlabeled 32-bit value of encoded deafening data, 4 bytes per row.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(4, 4, 4, 0, 4, 4088)]
    public class ai_deafening_encoded_pas_block
    {
        public int _noNameField0;
    }
}
