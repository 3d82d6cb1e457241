/*
 * Declares a tag block holding one 16-bit signed field, labelled "data" for the editor.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(2, 2, 2, 0, 4, 8192)]
	public class compiled_shader_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "data", "", "", "")]
		public short data;
	}
}
