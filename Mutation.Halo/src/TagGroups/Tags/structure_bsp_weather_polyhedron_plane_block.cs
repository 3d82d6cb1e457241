/*
 * Holds one plane of a weather polyhedron as a single read-only RealPlane3d.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0x10, 0x10, 0x10, 0x0, 0x4, 0x10)]
	public class structure_bsp_weather_polyhedron_plane_block
	{
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "plane")]
		public RealPlane3d plane;
		
		public structure_bsp_weather_polyhedron_plane_block()
		{
		}
	}
}
