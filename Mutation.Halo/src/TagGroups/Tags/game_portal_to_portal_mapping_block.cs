/*
 * Each row holds one signed 16-bit portal index, so a row is 2 bytes, the same as the first two
 * numbers on the block attribute.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(2, 2, 2, 0, 4, 128)]
    public class game_portal_to_portal_mapping_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "portal index", "", "", "")]
        public short portal_index;
    }
}
