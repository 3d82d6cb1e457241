/*
 * Describes an instanced geometry definition: a checksum, a bounding sphere, embedded render and
 * collision structures, and blocks for physics, render leaves and surface references. The checksum
 * and the three blocks are read-only. The bounding sphere and the two embedded structures are
 * editable.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0xC8, 0xD0, 0x104, 0x0, 0x4, 0x200)]
	public class structure_bsp_instanced_geometry_definition_block
	{
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "checksum")]
		public int checksum;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.None, "bounding sphere center")]
		public RealPoint3d bounding_sphere_center;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.None, "bounding sphere radius")]
		public float bounding_sphere_radius;
		
		/// <summary>
		/// render_info and collision_info are embedded structs marked igri and cbsp. They are
		/// created when the object is constructed rather than held in tag_block lists, so each
		/// definition holds exactly one of each.
		/// </summary>
		[EditorMarkUpAttribute(EditorMarkUpFlags.None, "render info")]
		[TagStruct("igri")]
		public structure_instanced_geometry_render_info_struct_block render_info = new structure_instanced_geometry_render_info_struct_block();
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.None, "collision info")]
		[TagStruct("cbsp")]
		public global_collision_bsp_block collision_info = new global_collision_bsp_block();
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "bsp_physics")]
		public tag_block<collision_bsp_physics_block> bsp_physics = new tag_block<collision_bsp_physics_block>();
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "render leaves")]
		public tag_block<structure_bsp_leaf_block> render_leaves = new tag_block<structure_bsp_leaf_block>();
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "surface references")]
		public tag_block<structure_bsp_surface_reference_block> surface_references = new tag_block<structure_bsp_surface_reference_block>();
		
		public structure_bsp_instanced_geometry_definition_block()
		{
		}
	}
}
