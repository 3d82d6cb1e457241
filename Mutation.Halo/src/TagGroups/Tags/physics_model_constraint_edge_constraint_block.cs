/*
 * Describes one constraint on an edge between two nodes: a read-only joint type, two behavior
 * flags, a friction override and a read-only 16-bit index. Entries of this type are held in the
 * constraints list of physics_model_node_constraint_edge_block.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(12, 12, 12, 0, 4, 64)]
	public class physics_model_constraint_edge_constraint_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "type", "", "", "")]
		public e_type type;
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "friction", "", "0 is the default (takes what it was set in max) anything else overrides that value", "")]
		public float friction;
		/// <summary>
		/// Starts at -1. Its BlockIndex gives no block name and instead names resolver methods on
		/// BlockIndexAttribute, so this declaration does not fix which block the index points into.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "index", "", "", "")]
		[BlockIndex("", "Mutation.Halo.TagGroups.Attributes.BlockIndexAttribute::GetBlockNotImplemented", "Mutation.Halo.TagGroups.Attributes.BlockIndexAttribute::IsValidSourceBlockNotImplemented")]
		public short index = -1;

		/// <summary>
		/// Uses a 32-bit field, though only bits 0 and 1 are defined.
		/// </summary>
		[Flags]
		public enum b_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "is rigid", "", "this constraint makes the edge rigid until it is loosened by damage", "")]
			is_rigid = 1 << 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "disable effects", "", "this constraint will not generate impact effects", "")]
			disable_effects = 1 << 1,
		}
		/// <summary>
		/// Joint kinds stored as a 16-bit value from 0 to 5. The type field that uses it is
		/// read-only in the editor.
		/// </summary>
		public enum e_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "hinge", "", "", "")]
			hinge = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "limited hinge", "", "", "")]
			limited_hinge = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "ragdoll", "", "", "")]
			ragdoll = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "stiff spring", "", "", "")]
			stiff_spring = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "ball and socket", "", "", "")]
			ball_and_socket = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "prismatic", "", "", "")]
			prismatic = 5,
		}
	}
}
