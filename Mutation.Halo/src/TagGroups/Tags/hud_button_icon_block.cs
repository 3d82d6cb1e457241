/*
 * Describes one HUD button icon: a sequence index into an icon bitmap, spacing and position
 * offsets, an override color, a frame rate, option flags and a text index, each labeled for the
 * editor by its markup attribute.
 */
using System;
using System.Linq;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using SharpDX;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(16, 16, 16, 0, 4, 18)]
	public class hud_button_icon_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "sequence index", "", "sequence index into the global hud icon bitmap", "")]
		public Int16 sequence_index;
		[EditorMarkUp(EditorMarkUpFlags.None, "width offset", "", "extra spacing beyond bitmap width for text alignment", "")]
		public Int16 width_offset;
		[EditorMarkUp(EditorMarkUpFlags.None, "offset from reference corner", "", "", "")]
		public Point2d offset_from_reference_corner;
		[EditorMarkUp(EditorMarkUpFlags.None, "override icon color", "", "", "")]
		public ColorArgb override_icon_color;
		/// <summary>
		/// The [0,30] range is stated only in the label; the field is a plain byte, so nothing in
		/// this class stops values up to 255.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "frame rate [0,30]", "", "", "")]
		public Byte frame_rate__0_30;
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;

		/// <summary>
		/// Values 1, 2 and 4 are separate bits of one byte and combine: 6 sets both the color
		/// override and the absolute-width option.
		/// </summary>
		[Flags] public enum b_flags : byte {
			[EditorMarkUp(EditorMarkUpFlags.None, "use text from string_list instead", "", "", "")]
			use_text_from_string_list_instead = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "override default color", "", "", "")]
			override_default_color = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "width offset is absolute icon width", "", "", "")]
			width_offset_is_absolute_icon_width = 4,
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "text index", "", "", "")]
		public Int16 text_index;
	}
}
