/*
 * Tag block element of three fields, in declaration order: a short ps fragments index, a byte of
 * flags and a byte parameter index.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(4, 4, 4, 0, 4, 1024)]
	public class shader_postprocess_animated_parameter_reference_new_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "ps fragments index", "", "", "")]
		public short ps_fragments_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public byte flags;

		[EditorMarkUp(EditorMarkUpFlags.None, "parameter index", "", "", "")]
		public byte parameter_index;
	}
}
