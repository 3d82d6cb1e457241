/*
 * Wraps a single TagReference, whose TagReferenceAttribute gives the group string "skin". The
 * reference is created in its initialiser, so it is not null on a new instance.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags{
	[Mutation.Halo.TagGroups.Attributes.TagBlockDefinitionAttribute(8, 8, 16, 0, 4, 32)]
    public class list_skin_reference_block
    {
        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"list item skins", @"", @"", @"")]
        [Mutation.Halo.TagGroups.Attributes.TagReferenceAttribute("skin")]
        public Mutation.Halo.TagGroups.FieldTypes.TagReference list_item_skins = new Mutation.Halo.TagGroups.FieldTypes.TagReference();
    }
}
