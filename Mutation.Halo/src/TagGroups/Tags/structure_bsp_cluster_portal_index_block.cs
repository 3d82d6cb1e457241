/*
 * Holds a single read-only portal index as a short. Unlike the block-index fields elsewhere, it
 * has no BlockIndexAttribute and defaults to 0.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0x2, 0x2, 0x2, 0x0, 0x4, 0x200)]
	public class structure_bsp_cluster_portal_index_block
	{
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "portal index")]
		public short portal_index;
		
		public structure_bsp_cluster_portal_index_block()
		{
		}
	}
}
