using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.BlockFieldTypes;
using Mutation.Halo.TagGroups.Enums;
using Mutation.Halo.TagGroups.RawFieldTypes;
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
