/*
 * Describes a portal between two clusters: back and front cluster numbers, a plane index, a
 * centroid with a bounding radius, flag bits and a nested block of vertex points. Every field is
 * read-only in the editor. Its vertices use structure_bsp_cluster_portal_vertex_block, which holds
 * one point per element.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0x24, 0x24, 0x28, 0x0, 0x4, 0x200)]
	public class structure_bsp_cluster_portal_block
	{
		/// <summary>
		/// The flags are stored as a uint. Each value is a distinct power of two, so several can be
		/// set at once; for example, one-way plus door gives 0x6.
		/// </summary>
		[Flags]
		public enum b_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "ai can't hear through this shit")]
			ai_can_t_hear_through_this_shit = 0x1u,
			
			[EditorMarkUp(EditorMarkUpFlags.None, "one-way")]
			one_way = 0x2u,
			
			[EditorMarkUp(EditorMarkUpFlags.None, "door")]
			door = 0x4u,
			
			[EditorMarkUp(EditorMarkUpFlags.None, "no-way")]
			no_way = 0x8u,
			
			[EditorMarkUp(EditorMarkUpFlags.None, "one-way-reversed")]
			one_way_reversed = 0x10u,
			
			[EditorMarkUp(EditorMarkUpFlags.None, "no one can hear through this")]
			no_one_can_hear_through_this = 0x20u
		}
		
		/// <summary>
		/// The cluster numbers and the plane index are plain integers with no BlockIndexAttribute,
		/// so they default to 0 rather than -1.
		/// </summary>
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "back cluster")]
		public short back_cluster;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "front cluster")]
		public short front_cluster;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "plane index")]
		public int plane_index;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "centroid")]
		public RealPoint3d centroid;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "bounding radius")]
		public float bounding_radius;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "flags")]
		public b_flags flags;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "vertices")]
		public tag_block<structure_bsp_cluster_portal_vertex_block> vertices = new tag_block<structure_bsp_cluster_portal_vertex_block>();
		
		public structure_bsp_cluster_portal_block()
		{
		}
	}
}
