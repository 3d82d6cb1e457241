/*
 * Declares a tag block holding a single tag reference declared for the vrtx group, used as list
 * entries in the rasterizer data block.
 */
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(8, 8, 16, 0, 4, 32)]
	public class vertex_shader_reference_block
	{
        [EditorMarkUp(EditorMarkUpFlags.None, "vertex shader", "", "", "")]
		[TagReference("vrtx")]
		public TagReference vertex_shader = new TagReference();

	}
}
