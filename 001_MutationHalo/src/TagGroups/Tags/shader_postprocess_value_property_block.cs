using Mutation.Halo.TagGroups.Primitives;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.FieldTypes.PhysicsModelEnums;
using Mutation.Halo.TagGroups.Enums;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(4, 4, 4, 0, 4, 6)]
	public class shader_postprocess_value_property_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "value", "", "", "")]
		public float value;
	}
}
