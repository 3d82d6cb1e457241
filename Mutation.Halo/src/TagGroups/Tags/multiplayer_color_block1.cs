/*
 * Holds a single RGB color as one block entry; multiplayer_universal_block uses it for its team
 * colors.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System.Windows.Forms;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(12, 12, 12, 0, 4, 32)]
	public class multiplayer_color_block1
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "color", "", "", "")]
		public RealColorRgb color;
	}
}
