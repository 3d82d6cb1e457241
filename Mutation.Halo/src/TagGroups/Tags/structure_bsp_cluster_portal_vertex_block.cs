/*
 * Holds one portal vertex as a single read-only point, used in the vertices block of a cluster
 * portal.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0xC, 0xC, 0xC, 0x0, 0x4, 0x80)]
	public class structure_bsp_cluster_portal_vertex_block
	{
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "point")]
		public RealPoint3d point;
		
		public structure_bsp_cluster_portal_vertex_block()
		{
		}
	}
}
