/*
 * Tag block element grouping five index structs: bitmap transforms, render states, texture states,
 * pixel constants and vertex constants. All five share one struct type and one TagStruct tag, and
 * each is created at construction.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(10, 10, 10, 0, 4, 1024)]
	public class shader_postprocess_implementation_new_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "bitmap transforms", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block bitmap_transforms = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "render states", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block render_states = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "texture states", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block texture_states = new tag_block_index_struct_block();

		/// <summary>
		/// Has the same name as the definition's pixel constants block, but here it is an index
		/// struct rather than a block of colors.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "pixel constants", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block pixel_constants = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "vertex constants", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block vertex_constants = new tag_block_index_struct_block();
	}
}
