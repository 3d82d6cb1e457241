/*
 * Declares a tag block whose only field is a vertex buffer, which the editor shows as read-only.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(32, 32, 32, 0, 4, 1)]
	public class cached_data_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "vertex buffer", "", "", "")]
		public VertexBuffer vertex_buffer;
	}
}
