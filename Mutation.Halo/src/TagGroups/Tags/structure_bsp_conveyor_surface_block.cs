/*
 * Stores a conveyor surface as two editable vectors, u and v. Collision materials pick one of
 * these by its conveyor surface index.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0x18, 0x18, 0x18, 0x0, 0x4, 0x200)]
	public class structure_bsp_conveyor_surface_block
	{
		[EditorMarkUpAttribute(EditorMarkUpFlags.None, "u")]
		public RealVector3d u;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.None, "v")]
		public RealVector3d v;
		
		public structure_bsp_conveyor_surface_block()
		{
		}
	}
}
