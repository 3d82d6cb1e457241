/*
 * Holds a single read-only instanced geometry index as a short. It has no BlockIndexAttribute, so
 * a new element starts at 0 rather than -1.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0x2, 0x2, 0x2, 0x0, 0x4, 0x400)]
	public class structure_bsp_cluster_instanced_geometry_index_block
	{
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "instanced geometry index")]
		public short instanced_geometry_index;
		
		public structure_bsp_cluster_instanced_geometry_index_block()
		{
		}
	}
}
