/*
 * Tag block element for the definition's overlay references block, pairing a short overlay index
 * with a short transform index.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(4, 4, 4, 0, 4, 1024)]
	public class shader_postprocess_overlay_reference_new_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "overlay index", "", "", "")]
		public short overlay_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "transform index", "", "", "")]
		public short transform_index;
	}
}
