using Mutation.Halo.TagGroups.Primitives;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.FieldTypes.PhysicsModelEnums;
using Mutation.Halo.TagGroups.Enums;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(12, 12, 12, 0, 4, 2)]
	public class shader_postprocess_color_property_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "color", "", "", "")]
		public RealColorRgb color;
	}
}
