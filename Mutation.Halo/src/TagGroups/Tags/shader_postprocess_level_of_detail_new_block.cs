/*
 * Tag block element for the definition's levels of detail: an int of available layer flags plus a
 * layers index struct created at construction.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(6, 6, 6, 0, 4, 1024)]
	public class shader_postprocess_level_of_detail_new_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "available layer flags", "", "", "")]
		public int available_layer_flags;

		[EditorMarkUp(EditorMarkUpFlags.None, "layers", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block layers = new tag_block_index_struct_block();
	}
}
