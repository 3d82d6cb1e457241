/*
 * Tag block element of four bytes: a register index, a parameter index, a destination mask and a
 * scale by texture stage value. It is not the element type of the level of detail element's vertex
 * shader constants block.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(4, 4, 4, 0, 4, 1024)]
	public class vertex_shader_constant_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "register index", "", "", "")]
		public byte register_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "parameter index", "", "", "")]
		public byte parameter_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "destination mask", "", "", "")]
		public byte destination_mask;

		[EditorMarkUp(EditorMarkUpFlags.None, "scale by texture stage", "", "", "")]
		public byte scale_by_texture_stage;
	}
}
