/*
 * Describes a weather polyhedron as a bounding sphere, given as a centre point and a radius, plus
 * a nested block of planes. Each plane is held in structure_bsp_weather_polyhedron_plane_block.
 * All fields are read-only.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0x18, 0x18, 0x1C, 0x0, 0x4, 0x20)]
	public class structure_bsp_weather_polyhedron_block
	{
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "bounding sphere center")]
		public RealPoint3d bounding_sphere_center;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "bounding sphere radius")]
		public float bounding_sphere_radius;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "planes")]
		public tag_block<structure_bsp_weather_polyhedron_plane_block> planes = new tag_block<structure_bsp_weather_polyhedron_plane_block>();
		
		public structure_bsp_weather_polyhedron_block()
		{
		}
	}
}
