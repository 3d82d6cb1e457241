/*
 * Describes a tag block that holds one bitmap reference, with the reference field marked for the
 * bitm tag group.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Attr= Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[Attr.TagBlockDefinition(8, 8, 16, 0, 4, 16)]
	public class local_bitmap_reference_block
	{ 
		[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "bitmap", "", "", "")]
		[Attr.TagReference("bitm")]
		public TagReference bitmap = new TagReference();

	};
} // namespace Mutation.Halo.TagGroups.Tags
