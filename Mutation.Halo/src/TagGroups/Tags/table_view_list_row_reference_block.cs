/*
 * Describes one row of a table view list: a flags word with a single named bit, a row height held
 * in a short, two padding bytes, and a row_cells list of table_view_list_item_reference_block
 * cells. Rows sit inside table_view_list_reference_block through its table_rows list.
 */
using System;
using Mutation.Halo.TagGroups.FieldTypes;
using Attr= Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[Attr.TagBlockDefinition(16, 16, 20, 0, 4, 16)]
	public class table_view_list_row_reference_block
	{ 
		[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		[Flags]
		public enum b_flags : uint
		{
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "unused", "", "", "")]unused = 1 << 0,
		};
		[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "row height", "", "", "")]
		public short row_height;
		/// <summary>
		/// The array length matches the Padding attribute's count of 2.
		/// </summary>
		[Attr.Padding(Attr.PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "row cells", "", "", "")]
		public tag_block<table_view_list_item_reference_block> row_cells = new tag_block<table_view_list_item_reference_block>();

	};
} // namespace Mutation.Halo.TagGroups.Tags
