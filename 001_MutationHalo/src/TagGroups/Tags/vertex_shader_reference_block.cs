using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(Align = 4, MaxElements = 32, Size = 16, CRC = 8, VersionedSize = null)]
	public class vertex_shader_reference_block
	{
        [EditorMarkUp(EditorMarkUpFlags.None, "vertex shader", "", "", "")]
		[TagReference("vrtx")]
		public TagReference vertex_shader = new TagReference();

	}
}
