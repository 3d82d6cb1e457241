/*
 * Holds the HUD-wide settings of the "hudg" tag group: anchoring and scaling, display timing, four
 * parallel color-and-flash groups, offsets, text indexes, bitmap, string and sound references, two
 * nested block lists and a nested struct. Every data field carries an editor markup attribute with
 * its label and, for some, a help string or an Advanced or ReadOnly flag. Explanation fields hold
 * section titles, and padding fields reserve fixed byte runs between the data fields. All
 * reference, block, struct and padding fields are built in their initializers, so a new instance
 * has no null members.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using SharpDX;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// The group attribute pairs the four-character code "hudg" with the name hud_globals, and the
	/// block attribute repeats the same first four numbers.
	/// </summary>
	[TagGroupDefinition(1160, 1408, 1364, 0, "hudg", "", "hud_globals")]
	[TagBlockDefinition(1160, 1408, 1364, 0, 4, 1)]
	public class hud_globals_block : TagInstance
	{
		/// <summary>
		/// Stored as a short; the defined values run from 0 (top left) to 5 (crosshair).
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "anchor", "", "", "")]
		public e_anchor anchor;
		[EditorMarkUp(EditorMarkUpFlags.None, "anchor offset", "", "", "")]
		public Point2d anchor_offset;
		[EditorMarkUp(EditorMarkUpFlags.None, "width scale", "", "", "")]
		public Single width_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "height scale", "", "", "")]
		public Single height_scale;
		/// <summary>
		/// Bits 1 and 2 can be set together: a value of 3 marks both the offset and the size as not
		/// to be scaled, and 0 sets neither.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "scaling flags", "", "", "")]
		public b_scaling_flags scaling_flags;

		[Flags] public enum b_scaling_flags : short {
			[EditorMarkUp(EditorMarkUpFlags.None, "don't scale offset", "", "", "")]
			don_t_scale_offset = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "don't scale size", "", "", "")]
			don_t_scale_size = 2,
		}

		/// <summary>
		/// Up and fade durations are kept as floats here, and again as short tick counts further
		/// down; nothing in this class derives one pair from the other.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "up time", "", "", "")]
		public Single up_time;
		[EditorMarkUp(EditorMarkUpFlags.None, "fade time", "", "", "")]
		public Single fade_time;
		[EditorMarkUp(EditorMarkUpFlags.None, "icon color", "", "", "")]
		public RealColorArgb icon_color;
		[EditorMarkUp(EditorMarkUpFlags.None, "text color", "", "", "")]
		public RealColorArgb text_color;
		[EditorMarkUp(EditorMarkUpFlags.None, "text spacing", "", "", "")]
		public Single text_spacing;

		/// <summary>
		/// First of four color-and-flash groups with the same eight-field order: default color,
		/// flashing color, period, delay, flash count, flash flags, length and disabled color.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "default color", "", "", "")]
		public ColorArgb default_color;
		[EditorMarkUp(EditorMarkUpFlags.None, "flashing color", "", "", "")]
		public ColorArgb flashing_color;
		[EditorMarkUp(EditorMarkUpFlags.None, "flash period", "", "", "")]
		public Single flash_period;

		[EditorMarkUp(EditorMarkUpFlags.None, "flash delay", "", "time between flashes", "")]
		public Single flash_delay;
		[EditorMarkUp(EditorMarkUpFlags.None, "number of flashes", "", "", "")]
		public Int16 number_of_flashes;
		[EditorMarkUp(EditorMarkUpFlags.None, "flash flags", "", "", "")]
		public b_flash_flags flash_flags;

		/// <summary>
		/// Shared by all four flash groups; only bit 1 is defined, so a value of 0 leaves the
		/// default and flashing colors in their normal roles.
		/// </summary>
		[Flags] public enum b_flash_flags : short {
			[EditorMarkUp(EditorMarkUpFlags.None, "reverse default/flashing colors", "", "", "")]
			reverse_default_flashing_colors = 1,
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "flash length", "", "time of each flash", "")]
		public Single flash_length;
		[EditorMarkUp(EditorMarkUpFlags.None, "disabled color", "", "", "")]
		public ColorArgb disabled_color;
		/// <summary>
		/// Second flash group. The labels repeat the first group's, and the numeric suffix exists
		/// only because C# field names in one class must be unique, so renaming must keep the
		/// suffixes distinct.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "default color", "", "", "")]
		public ColorArgb default_color1;
		[EditorMarkUp(EditorMarkUpFlags.None, "flashing color", "", "", "")]
		public ColorArgb flashing_color1;
		[EditorMarkUp(EditorMarkUpFlags.None, "flash period", "", "", "")]
		public Single flash_period1;
		[EditorMarkUp(EditorMarkUpFlags.None, "flash delay", "", "time between flashes", "")]
		public Single flash_delay1;
		[EditorMarkUp(EditorMarkUpFlags.None, "number of flashes", "", "", "")]
		public Int16 number_of_flashes1;
		[EditorMarkUp(EditorMarkUpFlags.None, "flash flags", "", "", "")]
		public b_flash_flags flash_flags1;
		[EditorMarkUp(EditorMarkUpFlags.None, "flash length", "", "time of each flash", "")]
		public Single flash_length1;
		[EditorMarkUp(EditorMarkUpFlags.None, "disabled color", "", "", "")]
		public ColorArgb disabled_color1;
		/// <summary>
		/// Short tick counts that sit beside the float up and fade times above.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "uptime ticks", "", "", "")]
		public Int16 uptime_ticks;
		[EditorMarkUp(EditorMarkUpFlags.None, "fade ticks", "", "", "")]
		public Int16 fade_ticks;
		/// <summary>
		/// These four offsets are floats; a second set with the same labels follows later as
		/// Advanced shorts.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "top offset", "", "", "")]
		public Single top_offset;
		[EditorMarkUp(EditorMarkUpFlags.None, "bottom offset", "", "", "")]
		public Single bottom_offset;
		[EditorMarkUp(EditorMarkUpFlags.None, "left offset", "", "", "")]
		public Single left_offset;
		[EditorMarkUp(EditorMarkUpFlags.None, "right offset", "", "", "")]
		public Single right_offset;

		/// <summary>
		/// Marked Advanced, which sets it apart from the neighboring motion sensor fields.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "hud scale in multiplayer", "", "", "")]
		public Single hud_scale_in_multiplayer;
		[EditorMarkUp(EditorMarkUpFlags.None, "motion sensor range", "", "", "")]
		public Single motion_sensor_range;
		[EditorMarkUp(EditorMarkUpFlags.None, "motion sensor velocity sensitivity", "", "how fast something moves to show up on the motion sensor", "")]
		public Single motion_sensor_velocity_sensitivity;
		/// <summary>
		/// Combines the ReadOnly and Advanced flags with a bitwise OR, so both apply to this one
		/// field.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "motion sensor scale [DON'T TOUCH EVER]", "", "", "")]
		public Single motion_sensor_scale__don_t_touch_ever;
		[EditorMarkUp(EditorMarkUpFlags.None, "default chapter title bounds", "", "", "")]
		public Rectangle2d default_chapter_title_bounds;
		/// <summary>
		/// Short-typed offsets with the same labels as the float offsets above, told apart by the
		/// suffix 1.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "top offset", "", "", "")]
		public Int16 top_offset1;
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "bottom offset", "", "", "")]
		public Int16 bottom_offset1;
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "left offset", "", "", "")]
		public Int16 left_offset1;
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "right offset", "", "", "")]
		public Int16 right_offset1;

		/// <summary>
		/// Two separate sequence indexes, one labeled for multiplayer, both stored as shorts.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "sequence index", "", "", "")]
		public Int16 sequence_index;
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "multiplayer sequence index", "", "", "")]
		public Int16 multiplayer_sequence_index;

		[EditorMarkUp(EditorMarkUpFlags.Advanced, "color", "", "", "")]
		public ColorArgb color;
		/// <summary>
		/// Third flash group, with the same layout as the first and the suffix 2.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "default color", "", "", "")]
		public ColorArgb default_color2;
		[EditorMarkUp(EditorMarkUpFlags.None, "flashing color", "", "", "")]
		public ColorArgb flashing_color2;
		[EditorMarkUp(EditorMarkUpFlags.None, "flash period", "", "", "")]
		public Single flash_period2;
		[EditorMarkUp(EditorMarkUpFlags.None, "flash delay", "", "time between flashes", "")]
		public Single flash_delay2;
		[EditorMarkUp(EditorMarkUpFlags.None, "number of flashes", "", "", "")]
		public Int16 number_of_flashes2;
		[EditorMarkUp(EditorMarkUpFlags.None, "flash flags", "", "", "")]
		public b_flash_flags flash_flags2;
		[EditorMarkUp(EditorMarkUpFlags.None, "flash length", "", "time of each flash", "")]
		public Single flash_length2;
		[EditorMarkUp(EditorMarkUpFlags.None, "disabled color", "", "", "")]
		public ColorArgb disabled_color2;
		/// <summary>
		/// Fourth flash group, suffix 3.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "default color", "", "", "")]
		public ColorArgb default_color3;
		[EditorMarkUp(EditorMarkUpFlags.None, "flashing color", "", "", "")]
		public ColorArgb flashing_color3;
		[EditorMarkUp(EditorMarkUpFlags.None, "flash period", "", "", "")]
		public Single flash_period3;
		[EditorMarkUp(EditorMarkUpFlags.None, "flash delay", "", "time between flashes", "")]
		public Single flash_delay3;
		[EditorMarkUp(EditorMarkUpFlags.None, "number of flashes", "", "", "")]
		public Int16 number_of_flashes3;
		[EditorMarkUp(EditorMarkUpFlags.None, "flash flags", "", "", "")]
		public b_flash_flags flash_flags3;
		[EditorMarkUp(EditorMarkUpFlags.None, "flash length", "", "time of each flash", "")]
		public Single flash_length3;
		[EditorMarkUp(EditorMarkUpFlags.None, "disabled color", "", "", "")]
		public ColorArgb disabled_color3;

		/// <summary>
		/// Text entries are referred to by short indexes here, not by tag references.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "loading begin text", "", "", "")]
		public Int16 loading_begin_text;
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "loading end text", "", "", "")]
		public Int16 loading_end_text;
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "checkpoint begin text", "", "", "")]
		public Int16 checkpoint_begin_text;
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "checkpoint end text", "", "", "")]
		public Int16 checkpoint_end_text;

		/// <summary>
		/// A section title with an empty description; it holds the title and description strings
		/// given to its constructor.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("Messaging parameters", "");
		/// <summary>
		/// Each padding array is built with the length stated in its attribute (2 here); the two
		/// numbers must be changed together or they no longer agree.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding1 = new byte[32];

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding2 = new byte[2];
		[Padding(PaddingType.Padding, 20)]
		public byte[] _padding3 = new byte[20];
		/// <summary>
		/// The reference attribute carries the four-character group code "bitm"; the TagReference
		/// itself is created empty in the initializer.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "obsolete1", "", "", "")]
		[TagReference("bitm")]
		public TagReference obsolete1 = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "obsolete2", "", "", "")]
		[TagReference("bitm")]
		public TagReference obsolete2 = new TagReference();
		/// <summary>
		/// Uses the code "unic", unlike the bitmap references around it.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "item message text", "", "", "")]
		[TagReference("unic")]
		public TagReference item_message_text = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "icon bitmap", "", "", "")]
		[TagReference("bitm")]
		public TagReference icon_bitmap = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "alternate icon text", "", "", "")]
		[TagReference("unic")]
		public TagReference alternate_icon_text = new TagReference();
		/// <summary>
		/// Starts as an empty block list of button icon entries, the type defined alongside, so the
		/// field is never null after construction.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "button icons", "", "", "")]
		public tag_block<hud_button_icon_block> button_icons = new tag_block<hud_button_icon_block>();

		public Explanation _explanationField1 = new Explanation("HUD HELP TEXT COLOR", "");
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding4 = new byte[4];

		public Explanation _explanationField2 = new Explanation("Other hud messaging data", "");
		/// <summary>
		/// The code "hmt " ends in a space so that it stays four characters long like the other
		/// codes.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "hud messages", "", "", "")]
		[TagReference("hmt ")]
		public TagReference hud_messages = new TagReference();
		/// <summary>
		/// This title is followed directly by the next explanation, with no fields between them.
		/// </summary>
		public Explanation _explanationField3 = new Explanation("Objective colors", "");

		/// <summary>
		/// The only explanation here with a non-empty description, which relates the waypoint
		/// offsets to the safe camera bounds.
		/// </summary>
		public Explanation _explanationField4 = new Explanation("Waypoint parameters", "The offset values are how much the waypoint rectangle border is offset from the safe camera bounds");
		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding5 = new byte[32];
		[EditorMarkUp(EditorMarkUpFlags.None, "arrow bitmap", "", "", "")]
		[TagReference("bitm")]
		public TagReference arrow_bitmap = new TagReference();
		/// <summary>
		/// Block list of waypoint arrow entries, created empty.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "waypoint arrows", "", "", "")]
		public tag_block<hud_waypoint_arrow_block> waypoint_arrows = new tag_block<hud_waypoint_arrow_block>();
		[Padding(PaddingType.Padding, 80)]
		public byte[] _padding6 = new byte[80];
		public Explanation _explanationField5 = new Explanation("Multiplayer parameters!", "");
		/// <summary>
		/// The largest reserved run in the tag, 256 bytes, placed right after the multiplayer
		/// title.
		/// </summary>
		[Padding(PaddingType.Padding, 256)]
		public byte[] _padding7 = new byte[256];

		public Explanation _explanationField6 = new Explanation("Hud globals", "");
		/// <summary>
		/// Two padding runs back to back, 16 and then 44 bytes; they stay separate fields, each
		/// with its own attribute.
		/// </summary>
		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding8 = new byte[16];
		[Padding(PaddingType.Padding, 44)]
		public byte[] _padding9 = new byte[44];

		public Explanation _explanationField7 = new Explanation("Hud damage indicators!", "");
		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding10 = new byte[32];
		/// <summary>
		/// Bitmap reference set between two padding runs of 32 and 16 bytes.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "indicator bitmap", "", "", "")]
		[TagReference("bitm")]
		public TagReference indicator_bitmap = new TagReference();
		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding11 = new byte[16];

		/// <summary>
		/// Two titles in a row, the second followed by a 4-byte padding run.
		/// </summary>
		public Explanation _explanationField8 = new Explanation("Hud timer definitions", "");
		public Explanation _explanationField9 = new Explanation("Not much time left flash color", "");
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding12 = new byte[4];

		public Explanation _explanationField10 = new Explanation("Time out flash color", "");
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding13 = new byte[4];
		/// <summary>
		/// Follows the 4-byte run directly, giving 44 reserved bytes between the last title and the
		/// carnage report reference.
		/// </summary>
		[Padding(PaddingType.Padding, 40)]
		public byte[] _padding14 = new byte[40];

		[EditorMarkUp(EditorMarkUpFlags.Advanced, "carnage report bitmap", "", "", "")]
		[TagReference("bitm")]
		public TagReference carnage_report_bitmap = new TagReference();
		public Explanation _explanationField11 = new Explanation("Hud crap that wouldn't fit anywhere else", "");
		/// <summary>
		/// The only sound reference here, with the code "snd!".
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "checkpoint sound", "", "", "")]
		[TagReference("snd!")]
		public TagReference checkpoint_sound = new TagReference();
		[Padding(PaddingType.Padding, 96)]
		public byte[] _padding15 = new byte[96];
		/// <summary>
		/// Nested struct tagged "nhgs", created in the initializer so it is present on every new
		/// instance.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "new globals", "", "", "")]
		[TagStruct("nhgs")]
		public global_new_hud_globals_struct_block new_globals = new global_new_hud_globals_struct_block();
		/// <summary>
		/// Explicit values fix each anchor's number, so reordering the members does not change what
		/// is stored.
		/// </summary>
		public enum e_anchor : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "top left", "", "", "")]
			top_left = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "top right", "", "", "")]
			top_right = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "bottom left", "", "", "")]
			bottom_left = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "bottom right", "", "", "")]
			bottom_right = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "center", "", "", "")]
			center = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "crosshair", "", "", "")]
			crosshair = 5
		}

	}
}
