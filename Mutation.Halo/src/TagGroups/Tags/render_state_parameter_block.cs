/*
 * Tag block element of three byte fields: a parameter index, a parameter type and a state index.
 * Being bytes, each field is limited to 0 through 255.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(3, 3, 3, 0, 4, 1024)]
	public class render_state_parameter_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "parameter index", "", "", "")]
		public byte parameter_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "parameter type", "", "", "")]
		public byte parameter_type;

		[EditorMarkUp(EditorMarkUpFlags.None, "state index", "", "", "")]
		public byte state_index;
	}
}
