/*
 * Tag block element pairing byte state and stage indices with an int state value, so the value
 * itself is not limited to a byte's range.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(6, 6, 6, 0, 4, 1024)]
	public class texture_stage_state_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "state index", "", "", "")]
		public byte state_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "stage index", "", "", "")]
		public byte stage_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "state value", "", "", "")]
		public int state_value;
	}
}
