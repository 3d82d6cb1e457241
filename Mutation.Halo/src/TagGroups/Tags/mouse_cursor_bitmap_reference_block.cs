/*
 * Wraps a single reference that accepts only tags of the bitm group, forming one entry in a list
 * of cursor bitmaps.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System.Windows.Forms;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(8, 8, 16, 0, 4, 4)]
	public class mouse_cursor_bitmap_reference_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "bitmap", "", "", "")]
		[TagReference("bitm")]
		public TagReference bitmap = new TagReference();
	}
}
