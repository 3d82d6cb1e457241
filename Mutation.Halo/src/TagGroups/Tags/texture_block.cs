/*
 * Tag block element of four bytes, in this order: a stage index, a parameter index, a global
 * texture index and a flags byte.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(4, 4, 4, 0, 4, 1024)]
	public class texture_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "stage index", "", "", "")]
		public byte stage_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "parameter index", "", "", "")]
		public byte parameter_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "global texture index", "", "", "")]
		public byte global_texture_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public byte flags;
	}
}
