/*
 * Describes one cell of a table view row: text flags, cell width, bitmap placement, render depth
 * bias, a bitmap tag reference and a string id. Fields are declared in layout order, with one
 * two-byte padding array after render_depth_bias and another at the end. Rows reach these cells
 * through their row_cells list.
 */
using System;
using Mutation.Halo.TagGroups.FieldTypes;
using Attr= Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[Attr.TagBlockDefinition(28, 152, 36, 0, 4, 8)]
	public class table_view_list_item_reference_block
	{ 
		[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "text flags", "", "", "")]
		public b_text_flags text_flags;
		/// <summary>
		/// Bits combine, so left justify plus callout is 1 + 8 = 9, and the small buffer bit is 1
		/// &lt;&lt; 4 = 16; no bit above that is named.
		/// </summary>
		[Flags]
		public enum b_text_flags : uint
		{
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "left justify text", "", "", "")]left_justify_text = 1 << 0,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "right justify text", "", "", "")]right_justify_text = 1 << 1,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "pulsating text", "", "", "")]pulsating_text = 1 << 2,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "callout text", "", "", "")]callout_text = 1 << 3,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "small (31 char) buffer", "", "", "")]small__31_char__buffer = 1 << 4,
		};
		[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "cell width", "", "", "")]
		public short cell_width;
		/// <summary>
		/// The editor note on this field says it applies only when there is a bitmap.
		/// </summary>
		[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "bitmap top-left", "if there is a bitmap", "", "")]
		public Point2d bitmap_top_left;
		[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "render depth bias", "", "", "")]
		public short render_depth_bias;
		/// <summary>
		/// The array length matches the Padding attribute's count of 2.
		/// </summary>
		[Attr.Padding(Attr.PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "bitmap tag", "", "", "")]
		[Attr.TagReference("bitm")]
		public TagReference bitmap_tag = new TagReference();
		[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "string id", "", "", "")]
		public string_id string_id = new string_id();
		/// <summary>
		/// A second two-byte padding array closes the block after string_id.
		/// </summary>
		[Attr.Padding(Attr.PaddingType.Padding, 2)]
		public byte[] _padding1 = new byte[2];

	};
} // namespace Mutation.Halo.TagGroups.Tags
