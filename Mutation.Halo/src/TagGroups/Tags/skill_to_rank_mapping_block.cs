/*
 * Holds a single ShortBounds named skill_bounds per element; the class has no other fields,
 * initialisers or methods.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags{
	[Mutation.Halo.TagGroups.Attributes.TagBlockDefinitionAttribute(4, 4, 4, 0, 4, 65535)]
    public class skill_to_rank_mapping_block
    {
        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"skill bounds", @"", @"", @"")]
        public ShortBounds skill_bounds;
    }
}
