/*
 * Holds one palette entry: a reference that accepts only tags of group dobc and serves as the
 * entry's name in the editor, followed by 32 bytes of padding.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0x28, 0x28, 0x30, 0, 0x04, 0x20)]
	public class scenario_detail_object_collection_palette_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "")]
		[TagReference("dobc")]
		public TagReference name = new TagReference();

		[Padding(PaddingType.Padding, 0x20)]
		public byte[] _padding0 = new byte[0x20];
	}
}
