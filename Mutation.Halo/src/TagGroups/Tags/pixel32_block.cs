/*
 * Tag block element holding one ARGB color value, which the editor shows as color.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(4, 4, 4, 0, 4, 1024)]
	public class pixel32_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "color", "", "", "")]
		public ColorArgb color;
	}
}
