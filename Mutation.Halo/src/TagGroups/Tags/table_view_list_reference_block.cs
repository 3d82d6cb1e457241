/*
 * Describes a table view list with flags, an intro animation choice and delay, a custom font, a
 * text color, a top-left position and a nested list of rows. The data forms a three-level tree:
 * this block holds table_rows of table_view_list_row_reference_block, each row holds row_cells of
 * table_view_list_item_reference_block, and each cell carries its own text flags, bitmap tag and
 * string id. Editor labels come from the EditorMarkUp attributes. Enum member names follow those
 * labels, lowercased with underscores, and get a leading underscore where the label begins with a
 * digit.
 */
using System;
using Mutation.Halo.TagGroups.FieldTypes;
using Attr= Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[Attr.TagBlockDefinition(40, 40, 44, 0, 4, 1)]
	public class table_view_list_reference_block
	{ 
		/// <summary>
		/// Only one bit is named, bit 0 with value 1, labelled unused.
		/// </summary>
		[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		[Flags]
		public enum b_flags : uint
		{
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "unused", "", "", "")]unused = 1 << 0,
		};
		/// <summary>
		/// Stored as a short. none is 0, and each numbered label sits one above its number, so "00"
		/// is 1 and "63" is 64, which gives stored values 0 to 64.
		/// </summary>
		[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "animation index", "", "", "")]
		public e_animation_index animation_index;
		public enum e_animation_index : short
		{
			/// <summary>
			/// none takes the implicit value 0, and every later member counts up by one in
			/// declaration order, so inserting or reordering members shifts the stored value of
			/// each one after it.
			/// </summary>
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "NONE", "", "", "")]none,
			/// <summary>
			/// _00 is 1, not 0, because none comes first.
			/// </summary>
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "00", "", "", "")]_00,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "01", "", "", "")]_01,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "02", "", "", "")]_02,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "03", "", "", "")]_03,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "04", "", "", "")]_04,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "05", "", "", "")]_05,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "06", "", "", "")]_06,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "07", "", "", "")]_07,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "08", "", "", "")]_08,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "09", "", "", "")]_09,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "10", "", "", "")]_10,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "11", "", "", "")]_11,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "12", "", "", "")]_12,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "13", "", "", "")]_13,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "14", "", "", "")]_14,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "15", "", "", "")]_15,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "16", "", "", "")]_16,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "17", "", "", "")]_17,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "18", "", "", "")]_18,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "19", "", "", "")]_19,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "20", "", "", "")]_20,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "21", "", "", "")]_21,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "22", "", "", "")]_22,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "23", "", "", "")]_23,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "24", "", "", "")]_24,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "25", "", "", "")]_25,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "26", "", "", "")]_26,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "27", "", "", "")]_27,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "28", "", "", "")]_28,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "29", "", "", "")]_29,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "30", "", "", "")]_30,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "31", "", "", "")]_31,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "32", "", "", "")]_32,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "33", "", "", "")]_33,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "34", "", "", "")]_34,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "35", "", "", "")]_35,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "36", "", "", "")]_36,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "37", "", "", "")]_37,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "38", "", "", "")]_38,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "39", "", "", "")]_39,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "40", "", "", "")]_40,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "41", "", "", "")]_41,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "42", "", "", "")]_42,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "43", "", "", "")]_43,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "44", "", "", "")]_44,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "45", "", "", "")]_45,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "46", "", "", "")]_46,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "47", "", "", "")]_47,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "48", "", "", "")]_48,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "49", "", "", "")]_49,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "50", "", "", "")]_50,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "51", "", "", "")]_51,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "52", "", "", "")]_52,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "53", "", "", "")]_53,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "54", "", "", "")]_54,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "55", "", "", "")]_55,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "56", "", "", "")]_56,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "57", "", "", "")]_57,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "58", "", "", "")]_58,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "59", "", "", "")]_59,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "60", "", "", "")]_60,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "61", "", "", "")]_61,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "62", "", "", "")]_62,
			/// <summary>
			/// _63 is the last member, with value 64.
			/// </summary>
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "63", "", "", "")]_63,
		};
		/// <summary>
		/// Held in a short, so the largest delay it can express is 32767 milliseconds, about 32.8
		/// seconds. Negative values also fit the type.
		/// </summary>
		[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "intro animation delay milliseconds", "", "", "")]
		public short intro_animation_delay_milliseconds;
		/// <summary>
		/// Stored as a short using the implicit numbering of e_custom_font.
		/// </summary>
		[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "custom font", "", "", "")]
		public e_custom_font custom_font;
		public enum e_custom_font : short
		{
			/// <summary>
			/// Members number implicitly from terminal = 0 through text_chat_font = 11. For
			/// example, large_body_text is 4, hud_number_text is 8 and main_menu_font is 10, so
			/// reordering these lines changes what stored numbers mean.
			/// </summary>
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "terminal", "", "", "")]terminal,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "body text", "", "", "")]body_text,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "title", "", "", "")]title,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "super large font", "", "", "")]super_large_font,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "large body text", "", "", "")]large_body_text,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "split screen hud message", "", "", "")]split_screen_hud_message,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "full screen hud message", "", "", "")]full_screen_hud_message,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "english body text", "", "", "")]english_body_text,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "HUD number text", "", "", "")]hud_number_text,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "subtitle font", "", "", "")]subtitle_font,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "main menu font", "", "", "")]main_menu_font,
			[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "text chat font", "", "", "")]text_chat_font,
		};
		/// <summary>
		/// Uses the RealColorArgb field type for the list's text color.
		/// </summary>
		[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "text color", "", "", "")]
		public RealColorArgb text_color;
		/// <summary>
		/// Uses Point2d, the same type each cell uses for bitmap_top_left.
		/// </summary>
		[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "top-left", "", "", "")]
		public Point2d top_left;
		/// <summary>
		/// Two padding bytes sit between top_left and table_rows. The array length matches the
		/// attribute's count of 2.
		/// </summary>
		[Attr.Padding(Attr.PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		/// <summary>
		/// Each row here nests its own row_cells list, so a cell is reached through table_rows and
		/// then row_cells.
		/// </summary>
		[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "table rows", "", "", "")]
		public tag_block<table_view_list_row_reference_block> table_rows = new tag_block<table_view_list_row_reference_block>();

	};
} // namespace Mutation.Halo.TagGroups.Tags
