using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(cSize: 136, entriesOffset: 12, maxEntryCount: 255, minEntryCount: 0, maximumAlignment: 4, version: 12)]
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

		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "does not animate", "", "", "")]
			does_not_animate = 1 << 0,
		}
	}
}
