/*
 * Describes a breakable surface: its own index, a centroid and radius, a collision surface index
 * and an instanced geometry instance index. All fields are read-only.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0x18, 0x18, 0x18, 0x0, 0x4, 0x2100)]
	public class structure_bsp_breakable_surface_block
	{
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "breakable surface index")]
		public short breakable_surface_index;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "centroid")]
		public RealPoint3d centroid;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "radius")]
		public float radius;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "collision surface index")]
		public int collision_surface_index;
		
		/// <summary>
		/// Indexes structure_bsp_instanced_geometry_instances_block and starts at -1, so a new
		/// element refers to no instance. The other two indexes in this element default to 0.
		/// </summary>
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "instanced geometry instance")]
		[BlockIndexAttribute("structure_bsp_instanced_geometry_instances_block", null, null)]
		public short instanced_geometry_instance = -1;
		
		public structure_bsp_breakable_surface_block()
		{
		}
	}
}
