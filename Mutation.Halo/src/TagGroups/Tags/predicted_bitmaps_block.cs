/*
 * Holds one entry of an item's predicted bitmaps list: a single reference limited to "bitm" tags,
 * whose BlockName markup lets the editor use it to label the entry.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(8, 8, 16, 0, 4, 8)]
	public class predicted_bitmaps_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "bitmap", "", "", "")]
		[TagReference("bitm")]
		public TagReference bitmap = new TagReference();
	}
}
