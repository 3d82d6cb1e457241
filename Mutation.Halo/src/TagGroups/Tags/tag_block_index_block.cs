/*
 * Holds one indices struct tagged "shtb"; the field is created at construction, so a new instance
 * never has it null.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(2, 2, 2, 0, 4, 1024)]
    public class tag_block_index_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "indices", "")]
        [TagStruct("shtb")]
        public tag_block_index_struct_block indices = new tag_block_index_struct_block();
    }
}
