/*
 * Defines one entry of a node list for the tag editor. It holds a flags word, a read-only name,
 * and three read-only indices that all point back into this same nodes_block list, so entries can
 * refer to one another as parent, sibling and child. Each index starts at -1, which is outside any
 * valid position.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(12, 136, 12, 0, 4, 255)]
	public class nodes_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, "name", "", "", "")]
		public string_id name = (string_id)0;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "parent", "", "", "")]
		[BlockIndex("nodes_block", null, null)]
		public short parent = -1;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sibling", "", "", "")]
		[BlockIndex("nodes_block", null, null)]
		public short sibling = -1;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "child", "", "", "")]
		[BlockIndex("nodes_block", null, null)]
		public short child = -1;

		/// <summary>
		/// Stored as a 16-bit value, and only bit 0 is defined.
		/// </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "does not animate", "", "", "")]
			does_not_animate = 1 << 0,
		}
	}
}
