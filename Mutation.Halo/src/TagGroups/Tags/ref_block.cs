/*
 * Describes a 4-byte record whose single int holds either a node or a sector reference, with no
 * field saying which kind it is.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(4, 4, 4, 0, 4, 131072)] // size = 4, 4 bit align
    public class ref_block
    {
                [EditorMarkUp(EditorMarkUpFlags.None, "node ref or sector ref")]
        public int node_ref_or_sector_ref;
    }
}
