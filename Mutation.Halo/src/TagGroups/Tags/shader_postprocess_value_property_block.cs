/*
 * Tag block element holding one float, which is the definition's value property entry.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(4, 4, 4, 0, 4, 6)]
	public class shader_postprocess_value_property_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "value", "", "", "")]
		public float value;
	}
}
