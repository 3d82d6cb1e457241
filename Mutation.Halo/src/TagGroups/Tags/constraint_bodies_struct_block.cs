/*
 * Holds a read-only pair of body frames, a and b. Each frame has a scale, forward, left and up
 * vectors, and a position. The frames are followed by a name and three indices into other records.
 * The name has the BlockName flag as well as ReadOnly. Two bytes of padding follow the last index.
 */
using GameToolsDotNet.IO;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(116U, 240, 116U, 0, 4, 1U)]
	public class constraint_bodies_struct_block
	{
		public constraint_bodies_struct_block()
		{
		}

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "a scale", "", "", "")]
		public float a_scale;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "a forward", "", "", "")]
		public RealVector3d a_forward;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "a left", "", "", "")]
		public RealVector3d a_left;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "a up", "", "", "")]
		public RealVector3d a_up;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "a position", "", "", "")]
		public RealPoint3d a_position;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "b scale", "", "", "")]
		public float b_scale;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "b forward", "", "", "")]
		public RealVector3d b_forward;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "b left", "", "", "")]
		public RealVector3d b_left;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "b up", "", "", "")]
		public RealVector3d b_up;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "b position", "", "", "")]
		public RealPoint3d b_position;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, "name", "", "", "")]
		public string_id name = (string_id)0;

		/// <summary>
		/// Both node fields refer to nodes_block, and edge_index refers to
		/// physics_model_node_constraint_edge_block. Each defaults to -1, which lies outside every
		/// block's index range, so a new record refers to no entry.
		/// </summary>
		[BlockIndex("nodes_block", null, null)]
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node a", "", "", "")]
		public short node_a = -1;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node b", "", "", "")]
		[BlockIndex("nodes_block", null, null)]
		public short node_b = -1;

		[BlockIndex("physics_model_node_constraint_edge_block", null, null)]
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "edge index", "", "", "")]
		public short edge_index = -1;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
	}
}
