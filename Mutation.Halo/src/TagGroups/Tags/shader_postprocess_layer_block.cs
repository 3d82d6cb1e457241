/*
 * Element of the layers block in shader_postprocess_level_of_detail_block, holding one passes
 * index struct that is created at construction.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(2, 2, 2, 0, 4, 25)]
	public class shader_postprocess_layer_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "passes", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block passes = new tag_block_index_struct_block();
	}
}
