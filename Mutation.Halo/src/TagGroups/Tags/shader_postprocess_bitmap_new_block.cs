/*
 * Tag block element that describes a bitmap with an int index, a float log bitmap dimension and a
 * bitmap group datum index.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(12, 12, 12, 0, 4, 1024)]
	public class shader_postprocess_bitmap_new_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "bitmap index", "", "", "")]
		public int bitmap_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "log bitmap dimension", "", "", "")]
		public float log_bitmap_dimension;

		/// <summary>
		/// Defaults to all bits set instead of zero, and the cast is unchecked.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "bitmap group", "", "", "")]
		[HEKSpecialCaseAttribute(HEKSpecialCase.PostprocessedDatumIndex)]
		public datum_index bitmap_group = unchecked((datum_index)0xFFFFFFFF);
	}
}
