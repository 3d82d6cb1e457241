/*
 * Wraps a single Euler-angle orientation as a block of its own, with no other fields or padding.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0x0C, 0x0C, 0x0C, 0, 0x04, 0x1)]
	public class scenario_netgame_equipment_orientation_struct_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "orientation", "", "")]
		public RealEulerAngle3d orientation;
	}
}
