/*
 * Tag block element holding only an overlay references index struct, created at construction so
 * that a new element already has one.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(2, 2, 2, 0, 4, 1024)]
	public class shader_postprocess_animated_parameter_new_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "overlay references", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block overlay_references = new tag_block_index_struct_block();
	}
}
