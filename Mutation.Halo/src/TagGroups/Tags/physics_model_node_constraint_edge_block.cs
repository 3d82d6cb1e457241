/*
 * Describes one edge that links two entries of nodes_block, node a and node b. Each end is a
 * read-only index that starts at -1, and the edge also holds a nested list of per-edge constraints
 * and an optional material id for each end.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(24, 272, 28, 0, 4, 4096)]
	public class physics_model_node_constraint_edge_block
	{
		/// <summary>
		/// Four reserved bytes lead the record, so node_a does not sit at its start. The array
		/// length must match the attribute's count.
		/// </summary>
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node a", "", "", "")]
		[BlockIndex("nodes_block", null, null)]
		public short node_a = -1;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node b", "", "", "")]
		[BlockIndex("nodes_block", null, null)]
		public short node_b = -1;
		/// <summary>
		/// Created empty, so the list is non-null from construction. Each entry is a
		/// physics_model_constraint_edge_constraint_block.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "constraints", "", "", "")]
		public tag_block<physics_model_constraint_edge_constraint_block> constraints =
			new tag_block<physics_model_constraint_edge_constraint_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "node a material", "", "if you don't fill this out we will pluck the material from the first primitive, of the first rigid body attached to node a", "")]
		public string_id node_a_material = (string_id)0;
		[EditorMarkUp(EditorMarkUpFlags.None, "node b material", "", "if you don't fill this out we will pluck the material from the first primitive, of the first rigid body attached to node b, if node b is none we use whatever material a has", "")]
		public string_id node_b_material = (string_id)0;
	}
}
