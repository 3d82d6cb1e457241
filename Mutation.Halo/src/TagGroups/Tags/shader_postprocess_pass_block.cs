/*
 * Tag block element for the passes block of the level of detail element. It holds a shader pass
 * tag reference, which its attribute limits to one group tag, and an implementations index struct.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(10, 10, 18, 0, 4, 1024)]
	public class shader_postprocess_pass_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "shader pass", "", "", "")]
		[TagReference("spas")]
		public TagReference shader_pass = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "implementations", "", "", "")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block implementations = new tag_block_index_struct_block();
	}
}
