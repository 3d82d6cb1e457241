/*
 * Tag block element pairing a short bitmap index with a short animated parameter index, both
 * signed 16-bit values.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(4, 4, 4, 0, 4, 5)]
	public class shader_postprocess_bitmap_property_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "bitmap index", "", "", "")]
		public short bitmap_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "animated parameter index", "", "", "")]
		public short animated_parameter_index;
	}
}
