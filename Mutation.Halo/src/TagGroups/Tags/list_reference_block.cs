/*
 * Describes the stored shape of a list reference block as a plain class with public fields. The
 * fields are a bit-flag word, a skin choice, a visible item count, a corner point, an animation
 * choice with its intro delay, and a nested tag block. Each field and enum member carries an
 * EditorMarkUp attribute whose second argument is the readable label, separate from the C#
 * identifier. The nested enums fix each choice field's storage width through their underlying
 * type, so changing an enum's base type changes the size of the field that uses it.
 */
using System;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// The attribute marks this class as a tag block definition; its numeric arguments are passed
	/// exactly as written, so keep them unchanged when editing the fields unless you are changing
	/// them on purpose.
	/// </summary>
	[TagBlockDefinition(24, 24, 28, 0, 4, 1)]
	public class list_reference_block
	{
		/// <summary>
		/// Backed by short, so a skin_index field stores 16 bits. Its values run without gaps from
		/// 0x00 to 0x1F, which is 32 named values in all.
		/// </summary>
		public enum e_skin_index : short
		{
			/// <summary>
			/// The @ prefix is required because default is a C# keyword. The member's name is still
			/// default and its value is 0, so a newly constructed block starts with this skin.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "default", "", "", "")]
			@default = 0x0000_0000,
			[EditorMarkUp(EditorMarkUpFlags.None, "squad lobby player list", "", "", "")]
			squad_lobby_player_list = 0x0000_0001,
			[EditorMarkUp(EditorMarkUpFlags.None, "settings list", "", "", "")]
			settings_list = 0x0000_0002,
			[EditorMarkUp(EditorMarkUpFlags.None, "playlist entry list", "", "", "")]
			playlist_entry_list = 0x0000_0003,
			[EditorMarkUp(EditorMarkUpFlags.None, "variants", "", "", "")]
			variants = 0x0000_0004,
			[EditorMarkUp(EditorMarkUpFlags.None, "game browser", "", "", "")]
			game_browser = 0x0000_0005,
			[EditorMarkUp(EditorMarkUpFlags.None, "online player menu", "", "", "")]
			online_player_menu = 0x0000_0006,
			[EditorMarkUp(EditorMarkUpFlags.None, "game setup menu", "", "", "")]
			game_setup_menu = 0x0000_0007,
			[EditorMarkUp(EditorMarkUpFlags.None, "playlist contents display", "", "", "")]
			playlist_contents_display = 0x0000_0008,
			[EditorMarkUp(EditorMarkUpFlags.None, "player profile picker", "", "", "")]
			player_profile_picker = 0x0000_0009,
			[EditorMarkUp(EditorMarkUpFlags.None, "mp map selection", "", "", "")]
			mp_map_selection = 0x0000_000A,
			[EditorMarkUp(EditorMarkUpFlags.None, "main menu list", "", "", "")]
			main_menu_list = 0x0000_000B,
			[EditorMarkUp(EditorMarkUpFlags.None, "color picker", "", "", "")]
			color_picker = 0x0000_000C,
			[EditorMarkUp(EditorMarkUpFlags.None, "profile picker", "", "", "")]
			profile_picker = 0x0000_000D,
			[EditorMarkUp(EditorMarkUpFlags.None, "y menu recent list", "", "", "")]
			y_menu_recent_list = 0x0000_000E,
			[EditorMarkUp(EditorMarkUpFlags.None, "pcr team stats", "", "", "")]
			pcr_team_stats = 0x0000_000F,
			[EditorMarkUp(EditorMarkUpFlags.None, "pcr player stats", "", "", "")]
			pcr_player_stats = 0x0000_0010,
			[EditorMarkUp(EditorMarkUpFlags.None, "pcr kill stats", "", "", "")]
			pcr_kill_stats = 0x0000_0011,
			[EditorMarkUp(EditorMarkUpFlags.None, "pcr pvp stats", "", "", "")]
			pcr_pvp_stats = 0x0000_0012,
			[EditorMarkUp(EditorMarkUpFlags.None, "pcr medal stats", "", "", "")]
			pcr_medal_stats = 0x0000_0013,
			[EditorMarkUp(EditorMarkUpFlags.None, "matchmaking progress", "", "", "")]
			matchmaking_progress = 0x0000_0014,
			[EditorMarkUp(EditorMarkUpFlags.None, "default 5", "", "", "")]
			default_5 = 0x0000_0015,
			[EditorMarkUp(EditorMarkUpFlags.None, "default 6", "", "", "")]
			default_6 = 0x0000_0016,
			[EditorMarkUp(EditorMarkUpFlags.None, "advanced settings list", "", "", "")]
			advanced_settings_list = 0x0000_0017,
			[EditorMarkUp(EditorMarkUpFlags.None, "live game browser", "", "", "")]
			live_game_browser = 0x0000_0018,
			[EditorMarkUp(EditorMarkUpFlags.None, "default wide", "", "", "")]
			default_wide = 0x0000_0019,
			/// <summary>
			/// The unusedNN members fill values 26 to 31. Every value from 0 to 31 therefore has a
			/// name, and a stored value in that range always maps to a named member.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "unused26", "", "", "")]
			unused26 = 0x0000_001A,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused27", "", "", "")]
			unused27 = 0x0000_001B,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused28", "", "", "")]
			unused28 = 0x0000_001C,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused29", "", "", "")]
			unused29 = 0x0000_001D,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused30", "", "", "")]
			unused30 = 0x0000_001E,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused31", "", "", "")]
			unused31 = 0x0000_001F,
		};
		/// <summary>
		/// Also backed by short. Stored values are shifted by one from their labels: none is 0 and
		/// each _NN member equals NN + 1. For example, the label "05" is stored as 6, and "63" is
		/// stored as 64. That gives 65 members with values 0 through 64.
		/// </summary>
		public enum e_animation_index : short
		{
			/// <summary>
			/// Zero is the default of any enum, so a freshly constructed block has no animation
			/// selected until the field is set.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "NONE", "", "", "")]
			none = 0,
			/// <summary>
			/// The leading underscore is needed because a C# identifier cannot begin with a digit.
			/// The label keeps the plain two-digit text.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "00", "", "", "")]
			_00 = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "01", "", "", "")]
			_01 = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "02", "", "", "")]
			_02 = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "03", "", "", "")]
			_03 = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "04", "", "", "")]
			_04 = 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "05", "", "", "")]
			_05 = 6,
			[EditorMarkUp(EditorMarkUpFlags.None, "06", "", "", "")]
			_06 = 7,
			[EditorMarkUp(EditorMarkUpFlags.None, "07", "", "", "")]
			_07 = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "08", "", "", "")]
			_08 = 9,
			[EditorMarkUp(EditorMarkUpFlags.None, "09", "", "", "")]
			_09 = 10,
			[EditorMarkUp(EditorMarkUpFlags.None, "10", "", "", "")]
			_10 = 11,
			[EditorMarkUp(EditorMarkUpFlags.None, "11", "", "", "")]
			_11 = 12,
			[EditorMarkUp(EditorMarkUpFlags.None, "12", "", "", "")]
			_12 = 13,
			[EditorMarkUp(EditorMarkUpFlags.None, "13", "", "", "")]
			_13 = 14,
			[EditorMarkUp(EditorMarkUpFlags.None, "14", "", "", "")]
			_14 = 15,
			[EditorMarkUp(EditorMarkUpFlags.None, "15", "", "", "")]
			_15 = 16,
			[EditorMarkUp(EditorMarkUpFlags.None, "16", "", "", "")]
			_16 = 17,
			[EditorMarkUp(EditorMarkUpFlags.None, "17", "", "", "")]
			_17 = 18,
			[EditorMarkUp(EditorMarkUpFlags.None, "18", "", "", "")]
			_18 = 19,
			[EditorMarkUp(EditorMarkUpFlags.None, "19", "", "", "")]
			_19 = 20,
			[EditorMarkUp(EditorMarkUpFlags.None, "20", "", "", "")]
			_20 = 21,
			[EditorMarkUp(EditorMarkUpFlags.None, "21", "", "", "")]
			_21 = 22,
			[EditorMarkUp(EditorMarkUpFlags.None, "22", "", "", "")]
			_22 = 23,
			[EditorMarkUp(EditorMarkUpFlags.None, "23", "", "", "")]
			_23 = 24,
			[EditorMarkUp(EditorMarkUpFlags.None, "24", "", "", "")]
			_24 = 25,
			[EditorMarkUp(EditorMarkUpFlags.None, "25", "", "", "")]
			_25 = 26,
			[EditorMarkUp(EditorMarkUpFlags.None, "26", "", "", "")]
			_26 = 27,
			[EditorMarkUp(EditorMarkUpFlags.None, "27", "", "", "")]
			_27 = 28,
			[EditorMarkUp(EditorMarkUpFlags.None, "28", "", "", "")]
			_28 = 29,
			[EditorMarkUp(EditorMarkUpFlags.None, "29", "", "", "")]
			_29 = 30,
			[EditorMarkUp(EditorMarkUpFlags.None, "30", "", "", "")]
			_30 = 31,
			[EditorMarkUp(EditorMarkUpFlags.None, "31", "", "", "")]
			_31 = 32,
			[EditorMarkUp(EditorMarkUpFlags.None, "32", "", "", "")]
			_32 = 33,
			[EditorMarkUp(EditorMarkUpFlags.None, "33", "", "", "")]
			_33 = 34,
			[EditorMarkUp(EditorMarkUpFlags.None, "34", "", "", "")]
			_34 = 35,
			[EditorMarkUp(EditorMarkUpFlags.None, "35", "", "", "")]
			_35 = 36,
			[EditorMarkUp(EditorMarkUpFlags.None, "36", "", "", "")]
			_36 = 37,
			[EditorMarkUp(EditorMarkUpFlags.None, "37", "", "", "")]
			_37 = 38,
			[EditorMarkUp(EditorMarkUpFlags.None, "38", "", "", "")]
			_38 = 39,
			[EditorMarkUp(EditorMarkUpFlags.None, "39", "", "", "")]
			_39 = 40,
			[EditorMarkUp(EditorMarkUpFlags.None, "40", "", "", "")]
			_40 = 41,
			[EditorMarkUp(EditorMarkUpFlags.None, "41", "", "", "")]
			_41 = 42,
			[EditorMarkUp(EditorMarkUpFlags.None, "42", "", "", "")]
			_42 = 43,
			[EditorMarkUp(EditorMarkUpFlags.None, "43", "", "", "")]
			_43 = 44,
			[EditorMarkUp(EditorMarkUpFlags.None, "44", "", "", "")]
			_44 = 45,
			[EditorMarkUp(EditorMarkUpFlags.None, "45", "", "", "")]
			_45 = 46,
			[EditorMarkUp(EditorMarkUpFlags.None, "46", "", "", "")]
			_46 = 47,
			[EditorMarkUp(EditorMarkUpFlags.None, "47", "", "", "")]
			_47 = 48,
			[EditorMarkUp(EditorMarkUpFlags.None, "48", "", "", "")]
			_48 = 49,
			[EditorMarkUp(EditorMarkUpFlags.None, "49", "", "", "")]
			_49 = 50,
			[EditorMarkUp(EditorMarkUpFlags.None, "50", "", "", "")]
			_50 = 51,
			[EditorMarkUp(EditorMarkUpFlags.None, "51", "", "", "")]
			_51 = 52,
			[EditorMarkUp(EditorMarkUpFlags.None, "52", "", "", "")]
			_52 = 53,
			[EditorMarkUp(EditorMarkUpFlags.None, "53", "", "", "")]
			_53 = 54,
			[EditorMarkUp(EditorMarkUpFlags.None, "54", "", "", "")]
			_54 = 55,
			[EditorMarkUp(EditorMarkUpFlags.None, "55", "", "", "")]
			_55 = 56,
			[EditorMarkUp(EditorMarkUpFlags.None, "56", "", "", "")]
			_56 = 57,
			[EditorMarkUp(EditorMarkUpFlags.None, "57", "", "", "")]
			_57 = 58,
			[EditorMarkUp(EditorMarkUpFlags.None, "58", "", "", "")]
			_58 = 59,
			[EditorMarkUp(EditorMarkUpFlags.None, "59", "", "", "")]
			_59 = 60,
			[EditorMarkUp(EditorMarkUpFlags.None, "60", "", "", "")]
			_60 = 61,
			[EditorMarkUp(EditorMarkUpFlags.None, "61", "", "", "")]
			_61 = 62,
			[EditorMarkUp(EditorMarkUpFlags.None, "62", "", "", "")]
			_62 = 63,
			[EditorMarkUp(EditorMarkUpFlags.None, "63", "", "", "")]
			_63 = 64,
		};
		/// <summary>
		/// Because of [Flags], members are combined bitwise in the uint rather than chosen one at a
		/// time. list_wraps is 1 and interactive is 2, so both together store 3, and 0 means
		/// neither. Only these two bits are named, and the other 30 have no members.
		/// </summary>
		[Flags]
		public enum b_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "list wraps", "", "", "")]
			list_wraps = 1 << 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "interactive", "", "", "")]
			interactive = 1 << 1,
		};
		/// <summary>
		/// Starts at 0, meaning no flags set. Test a single option with a bitwise AND against its
		/// member, for example (flags &amp; b_flags.interactive) != 0.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;

		/// <summary>
		/// Has type e_skin_index, so it occupies a short. It accepts any short value, including
		/// ones outside 0 to 31, since C# does not check enum ranges on assignment.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "skin index", "", "", "")]
		public e_skin_index skin_index;

		/// <summary>
		/// A signed short with no bounds enforced here, so it can hold values from -32768 to 32767,
		/// including zero and negatives.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "num. visible items", "", "", "")]
		public short num__visible_items;

		[EditorMarkUp(EditorMarkUpFlags.None, "bottom left", "", "", "")]
		public Point2d bottom_left;

		/// <summary>
		/// Uses the shifted e_animation_index numbering. Setting this to the label "00" stores 1,
		/// not 0, because 0 is none.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "animation index", "", "", "")]
		public e_animation_index animation_index;

		/// <summary>
		/// Held in a signed short, so the longest delay it can express is 32767 milliseconds, about
		/// 32.8 seconds. Larger values cannot be stored in this field.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "intro animation delay milliseconds", "", "", "")]
		public short intro_animation_delay_milliseconds;

		/// <summary>
		/// A new Explanation is created for each instance, carrying a heading and body text. It has
		/// no EditorMarkUp attribute of its own, and its heading matches the label of the field
		/// that follows it.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("UNUSED", "This is unused");
		/// <summary>
		/// Initialized with a new tag_block per instance, so unused is not null right after
		/// construction and no two blocks share the same nested block object.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "UNUSED", "", "", "")]
		public tag_block<s_text_value_pair_reference_block_unused> unused = new tag_block<s_text_value_pair_reference_block_unused>();
	};
}
