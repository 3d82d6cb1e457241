/*
 * Holds a single read-only byte named midpoint for each pathfinding edge element and stores
 * nothing else.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0x1, 0x1, 0x1, 0x0, 0x4, 0x40000)]
	public class structure_bsp_pathfinding_edges_block
	{
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "midpoint")]
		public byte midpoint;
		
		public structure_bsp_pathfinding_edges_block()
		{
		}
	}
}
