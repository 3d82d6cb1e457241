/*
 * Declares a tag block holding one tag reference, marked as the block's name and declared for the
 * item group.
 */
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(8, 8, 16, 0, 4, 20)]
	public class cheat_weapons_block
	{
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "weapon", "", "", "")]
		[TagReference("item")]
		public TagReference weapon = new TagReference();

	}
}
