/*
 * Holds one read-only cluster owner value, a short, per element. The constructor leaves it at 0.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0x2, 0x2, 0x2, 0x0, 0x4, 0x20)]
	public class structure_bsp_sky_owner_cluster_block
	{
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "cluster owner")]
		public short cluster_owner;
		
		public structure_bsp_sky_owner_cluster_block()
		{
		}
	}
}
