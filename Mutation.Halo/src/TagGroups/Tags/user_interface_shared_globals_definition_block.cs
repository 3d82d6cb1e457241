/*
 * Describes the layout of a tag that holds shared user-interface settings. These include rendering
 * constants, header fonts and text rectangles for four window sizes, a run of sound references,
 * child lists of errors, animations, shapes, list skins and skill mappings, and the main menu
 * music. The class holds only data and has no methods. Attributes on each member give the editor
 * label, a unit or help string, the size of a padding run, or the group a reference may point to.
 * Explanation members carry heading and help text, not values, and every reference, block and
 * padding member starts as a new object rather than null.
 */
using System.Collections.Generic;

using Mutation;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// The class derives from TagInstance, so it stands for a whole tag, and it also carries a
	/// block attribute whose leading numbers match the group attribute's; if the field layout
	/// changes, both attributes would need to describe it consistently.
	/// </summary>
	[TagGroupDefinition(452, 452, 652, 0x0, "wigl", "", "user_interface_shared_globals_definition")]
	[TagBlockDefinition(452, 452, 652, 0x0, 0x4, 0x1)]
	public class user_interface_shared_globals_definition_block : TagInstance
	{
		/// <summary>
		/// The enum is backed by a short, so each font choice takes two bytes. Values run from 0
		/// upward in declaration order, so terminal is 0, title is 2 and text_chat_font is 11.
		/// Inserting or reordering members shifts every later number and changes how stored fonts
		/// are read back.
		/// </summary>
		public enum e_full_screen_header_text_font : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "terminal", "", "", "")]terminal,
			[EditorMarkUp(EditorMarkUpFlags.None, "body text", "", "", "")]body_text,
			[EditorMarkUp(EditorMarkUpFlags.None, "title", "", "", "")]title,
			[EditorMarkUp(EditorMarkUpFlags.None, "super large font", "", "", "")]super_large_font,
			[EditorMarkUp(EditorMarkUpFlags.None, "large body text", "", "", "")]large_body_text,
			[EditorMarkUp(EditorMarkUpFlags.None, "split screen hud message", "", "", "")]split_screen_hud_message,
			[EditorMarkUp(EditorMarkUpFlags.None, "full screen hud message", "", "", "")]full_screen_hud_message,
			[EditorMarkUp(EditorMarkUpFlags.None, "english body text", "", "", "")]english_body_text,
			[EditorMarkUp(EditorMarkUpFlags.None, "HUD number text", "", "", "")]hud_number_text,
			[EditorMarkUp(EditorMarkUpFlags.None, "subtitle font", "", "", "")]subtitle_font,
			[EditorMarkUp(EditorMarkUpFlags.None, "main menu font", "", "", "")]main_menu_font,
			[EditorMarkUp(EditorMarkUpFlags.None, "text chat font", "", "", "")]text_chat_font,
		}

		/// <summary>
		/// Rendering scalars and colors for the UI come first. The explanation members further down
		/// that mention rendering and the overlayed color describe these fields, although they are
		/// declared later.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "overlayed screen alpha mod", "", "", "")]
		public float overlayed_screen_alpha_mod;
		/// <summary>
		/// The update period is a plain short in milliseconds, so the largest value it can hold is
		/// 32767.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "inc. text update period", "milliseconds", "", "")]
		public short inc__text_update_period;
		/// <summary>
		/// Holds one character code in a short, not a string. Storing 65 here, for example, selects
		/// a single character, not the digits "65".
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "inc. text block character", "ASCII code", "", "")]
		public short inc__text_block_character;
		[EditorMarkUp(EditorMarkUpFlags.None, "callout text scale", "", "", "")]
		public float callout_text_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "progress bar color", "", "", "")]
		public RealColorArgb progress_bar_color;
		/// <summary>
		/// The near, projection and far distances are separate floats. Nothing in this class checks
		/// that near is smaller than far or that the projection distance lies between them.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "near clip plane distance", "objects closer than this are not drawn", "", "")]
		public float near_clip_plane_distance;
		[EditorMarkUp(EditorMarkUpFlags.None, "projection plane distance", "distance at which objects are rendered when z=0 (normal size)", "", "")]
		public float projection_plane_distance;
		[EditorMarkUp(EditorMarkUpFlags.None, "far clip plane distance", "objects farther than this are not drawn", "", "")]
		public float far_clip_plane_distance;
		/// <summary>
		/// The explanation member headed "Overlayed UI Color" refers to this field. Its alpha
		/// channel acts as a ceiling on opacity, not as a fixed opacity.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "overlayed interface color", "", "", "")]
		public RealColorArgb overlayed_interface_color;
		/// <summary>
		/// Four header fonts, from full screen down to quarter dialog, all share the one enum
		/// declared above. Each starts at 0 (terminal) until a value is set.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "full screen header text font", "", "", "")]
		public e_full_screen_header_text_font full_screen_header_text_font;
		[EditorMarkUp(EditorMarkUpFlags.None, "large dialog header text font", "", "", "")]
		public e_full_screen_header_text_font large_dialog_header_text_font;
		[EditorMarkUp(EditorMarkUpFlags.None, "half dialog header text font", "", "", "")]
		public e_full_screen_header_text_font half_dialog_header_text_font;
		[EditorMarkUp(EditorMarkUpFlags.None, "qtr dialog header text font", "", "", "")]
		public e_full_screen_header_text_font qtr_dialog_header_text_font;
		[EditorMarkUp(EditorMarkUpFlags.None, "default text color", "", "", "")]
		public RealColorArgb default_text_color;
		/// <summary>
		/// Each window size has a header rectangle and a button-key rectangle, in the same full,
		/// large, half and quarter order as the font fields above.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "full screen header text bounds", "", "", "")]
		public Rectangle2d full_screen_header_text_bounds;
		[EditorMarkUp(EditorMarkUpFlags.None, "full screen button key text bounds", "", "", "")]
		public Rectangle2d full_screen_button_key_text_bounds;
		[EditorMarkUp(EditorMarkUpFlags.None, "large dialog header text bounds", "", "", "")]
		public Rectangle2d large_dialog_header_text_bounds;
		[EditorMarkUp(EditorMarkUpFlags.None, "large dialog button key text bounds", "", "", "")]
		public Rectangle2d large_dialog_button_key_text_bounds;
		[EditorMarkUp(EditorMarkUpFlags.None, "half dialog header text bounds", "", "", "")]
		public Rectangle2d half_dialog_header_text_bounds;
		[EditorMarkUp(EditorMarkUpFlags.None, "half dialog button key text bounds", "", "", "")]
		public Rectangle2d half_dialog_button_key_text_bounds;
		[EditorMarkUp(EditorMarkUpFlags.None, "qtr dialog header text bounds", "", "", "")]
		public Rectangle2d qtr_dialog_header_text_bounds;
		[EditorMarkUp(EditorMarkUpFlags.None, "qtr dialog button key text bounds", "", "", "")]
		public Rectangle2d qtr_dialog_button_key_text_bounds;
		/// <summary>
		/// Unlike the short millisecond field above, the fade time is an int, so it can hold far
		/// longer durations.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "music fade time", "milliseconds", "", "")]
		public int music_fade_time;
		/// <summary>
		/// Each padding array is created with exactly the byte count named in its Padding
		/// attribute, for example 0x10, which is 16 bytes, for _padding2. When one of the two
		/// numbers changes, the other has to change with it.
		/// </summary>
		[Padding(PaddingType.Padding, 0x2)]
		public byte[] _padding0 = new byte[0x2];
		[Padding(PaddingType.Padding, 0x2)]
		public byte[] _padding1 = new byte[0x2];
		[Padding(PaddingType.Padding, 0x10)]
		public byte[] _padding2 = new byte[0x10];
		[Padding(PaddingType.Padding, 0x8)]
		public byte[] _padding3 = new byte[0x8];
		[Padding(PaddingType.Padding, 0x8)]
		public byte[] _padding4 = new byte[0x8];
		[Padding(PaddingType.Padding, 0x10)]
		public byte[] _padding5 = new byte[0x10];
		[Padding(PaddingType.Padding, 0x8)]
		public byte[] _padding6 = new byte[0x8];
		[Padding(PaddingType.Padding, 0x8)]
		public byte[] _padding7 = new byte[0x8];
		/// <summary>
		/// The two explanations here carry only heading text. They sit after the fields they
		/// describe, not before them.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("UI Rendering Globals", "miscellaneous rendering globals, more below...");
		public Explanation _explanationField1 = new Explanation("Overlayed UI Color", "This is the color of the overlayed ui effect; the alpha component is the maximum opacity");
		[Padding(PaddingType.Padding, 0xC)]
		public byte[] _padding8 = new byte[0xC];
		public Explanation _explanationField2 = new Explanation("Displayed Errors", "For each error condition displayed in the UI, set the title and description string ids here");
		/// <summary>
		/// Each entry of this block pairs an error condition with its title and description string
		/// ids, as its explanation says. The block starts empty.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "errors", "", "", "")]
		public tag_block<ui_error_category_block> errors = new tag_block<ui_error_category_block>();
		/// <summary>
		/// Every sound field below has the same editor label, "sound tag". The Explanation member
		/// just before each one is what tells them apart, so keep each explanation next to its
		/// field when reordering.
		/// </summary>
		public Explanation _explanationField3 = new Explanation("Cursor Sound", "This is the sound that plays as you tab through items");
		[EditorMarkUp(EditorMarkUpFlags.None, "sound tag", "", "", "")]
		[TagReference("snd!")]
		public TagReference sound_tag = new TagReference();
		public Explanation _explanationField4 = new Explanation("Selection Sound", "This is the sound that plays when an item is selected");
		[EditorMarkUp(EditorMarkUpFlags.None, "sound tag", "", "", "")]
		[TagReference("snd!")]
		public TagReference sound_tag1 = new TagReference();
		public Explanation _explanationField5 = new Explanation("Error Sound", "This is the sound that plays to alert the user that something went wrong");
		[EditorMarkUp(EditorMarkUpFlags.None, "sound tag", "", "", "")]
		[TagReference("snd!")]
		public TagReference sound_tag2 = new TagReference();
		public Explanation _explanationField6 = new Explanation("Advancing Sound", "This is the sound that plays when advancing to a new screen");
		[EditorMarkUp(EditorMarkUpFlags.None, "sound tag", "", "", "")]
		[TagReference("snd!")]
		public TagReference sound_tag3 = new TagReference();
		public Explanation _explanationField7 = new Explanation("Retreating Sound", "This is the sound that plays when retreating to a previous screen");
		[EditorMarkUp(EditorMarkUpFlags.None, "sound tag", "", "", "")]
		[TagReference("snd!")]
		public TagReference sound_tag4 = new TagReference();
		public Explanation _explanationField8 = new Explanation("Initial Login Sound", "This is the sound that plays when advancing past the initial login screen");
		[EditorMarkUp(EditorMarkUpFlags.None, "sound tag", "", "", "")]
		[TagReference("snd!")]
		public TagReference sound_tag5 = new TagReference();
		public Explanation _explanationField9 = new Explanation("VKBD Cursor Sound", "This is the sound that plays when cursoring in the vkeyboard");
		[EditorMarkUp(EditorMarkUpFlags.None, "sound tag", "", "", "")]
		[TagReference("snd!")]
		public TagReference sound_tag6 = new TagReference();
		public Explanation _explanationField10 = new Explanation("VKBD Character Insertion Sound", "This is the sound that plays when selecting buttons in the vkeyboard");
		[EditorMarkUp(EditorMarkUpFlags.None, "sound tag", "", "", "")]
		[TagReference("snd!")]
		public TagReference sound_tag7 = new TagReference();
		public Explanation _explanationField11 = new Explanation("Online Notification Sound", "This is the sound that plays when you receive an online notification");
		[EditorMarkUp(EditorMarkUpFlags.None, "sound tag", "", "", "")]
		[TagReference("snd!")]
		public TagReference sound_tag8 = new TagReference();
		public Explanation _explanationField12 = new Explanation("Tabbed View Pane Tabbing Sound", "This is the sound that plays when tabbing thru views in a tabbed view pane (eg, online menu)");
		[EditorMarkUp(EditorMarkUpFlags.None, "sound tag", "", "", "")]
		[TagReference("snd!")]
		public TagReference sound_tag9 = new TagReference();
		public Explanation _explanationField13 = new Explanation("Pregame Countdown Timer Sound", "This is the sound that plays as the countdown timer progresses");
		[EditorMarkUp(EditorMarkUpFlags.None, "sound tag", "", "", "")]
		[TagReference("snd!")]
		public TagReference sound_tag10 = new TagReference();
		/// <summary>
		/// Has no editor label and no explanation of its own, but like the named sound fields it is
		/// restricted to "snd!" references.
		/// </summary>
		[TagReference("snd!")]
		public TagReference _noNameField0 = new TagReference();
		public Explanation _explanationField14 = new Explanation("Matchmaking Advance Sound", "This is the sound that plays as matchmaking enters the final stage");
		[EditorMarkUp(EditorMarkUpFlags.None, "sound tag", "", "", "")]
		[TagReference("snd!")]
		public TagReference sound_tag11 = new TagReference();
		/// <summary>
		/// Three more unlabelled "snd!" references follow the matchmaking sound. Only their
		/// position separates them from one another.
		/// </summary>
		[TagReference("snd!")]
		public TagReference _noNameField1 = new TagReference();
		[TagReference("snd!")]
		public TagReference _noNameField2 = new TagReference();
		[TagReference("snd!")]
		public TagReference _noNameField3 = new TagReference();
		/// <summary>
		/// The explanation numbers the sprite sequences inside the referenced bitmap tag, so
		/// sequence 1 is the virtual keyboard cursor.
		/// </summary>
		public Explanation _explanationField15 = new Explanation("Global Bitmaps", "Sprite sequences for global ui bitmaps, as follows:\n1) vkeyboard cursor\n");
		[EditorMarkUp(EditorMarkUpFlags.None, "global bitmaps tag", "", "", "")]
		[TagReference("bitm")]
		public TagReference global_bitmaps_tag = new TagReference();
		public Explanation _explanationField16 = new Explanation("Global Text Strings", "Global UI Text goes here");
		[EditorMarkUp(EditorMarkUpFlags.None, "unicode string list tag", "", "", "")]
		[TagReference("unic")]
		public TagReference unicode_string_list_tag = new TagReference();
		public Explanation _explanationField17 = new Explanation("Screen Animations", "Animations used by screen definitions for transitions and ambient animating");
		/// <summary>
		/// Screen animations, shape groups and background animations are separate child lists, each
		/// holding its own block type and each starting empty.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "screen animations", "", "", "")]
		public tag_block<animation_reference_block> screen_animations = new tag_block<animation_reference_block>();
		public Explanation _explanationField18 = new Explanation("Polygonal Shape Groups", "Define the various groups of shape-objects for use on any ui screens here");
		[EditorMarkUp(EditorMarkUpFlags.None, "shape groups", "", "", "")]
		public tag_block<shape_group_reference_block> shape_groups = new tag_block<shape_group_reference_block>();
		public Explanation _explanationField19 = new Explanation("Persistant Background Animations", "These are the animations used by elements that live in the persistant background");
		[EditorMarkUp(EditorMarkUpFlags.None, "animations", "", "", "")]
		public tag_block<persistent_background_animation_block> animations = new tag_block<persistent_background_animation_block>();
		/// <summary>
		/// Entries are matched to lists by their index, so inserting or reordering an entry moves
		/// every later skin onto a different list. For example, removing entry 2 makes the playlist
		/// entry skin serve the settings list.
		/// </summary>
		public Explanation _explanationField20 = new Explanation("List Skins", "These define the visual appearances (skins) available for UI lists\nThey are expected to be entered in the following order:\n0) default\n1) squad lobby player list\n2) settings list\n3) playlist entry list\n4) variants list\n5) game browser list\n6) online player menu\n7) game setup menu\n8) playlist contents display\n9) profile picker\n10) mp map list\n11) main menu\n");
		[EditorMarkUp(EditorMarkUpFlags.None, "list item skins", "", "", "")]
		public tag_block<list_skin_reference_block> list_item_skins = new tag_block<list_skin_reference_block>();
		public Explanation _explanationField21 = new Explanation("Additional UI Strings", "These are for specific purposes as noted");
		/// <summary>
		/// Both string references below are restricted to "unic" tags, the same group used by the
		/// global text strings field above.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "button key type strings", "", "", "")]
		[TagReference("unic")]
		public TagReference button_key_type_strings = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "game type strings", "", "", "")]
		[TagReference("unic")]
		public TagReference game_type_strings = new TagReference();
		/// <summary>
		/// Unlike its neighbours, this unlabelled reference is tagged with "****" instead of a
		/// specific group string.
		/// </summary>
		[TagReference("****")]
		public TagReference _noNameField4 = new TagReference();
		public Explanation _explanationField22 = new Explanation("Skill to rank mapping table", "");
		/// <summary>
		/// The explanation for this table has an empty body, so the block's entry type alone
		/// defines what each mapping holds.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "skill mappings", "", "", "")]
		public tag_block<skill_to_rank_mapping_block> skill_mappings = new tag_block<skill_to_rank_mapping_block>();
		/// <summary>
		/// This heading is followed directly by the music heading, with no fields of its own in
		/// between.
		/// </summary>
		public Explanation _explanationField23 = new Explanation("WINDOW PARAMETERS", "Various settings for different sized UI windows");
		public Explanation _explanationField24 = new Explanation("Main menu music", "Looping sound that plays while the main menu is active");
		/// <summary>
		/// This reference is restricted to "lsnd" tags, not the "snd!" group used by every other
		/// sound field in the class.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "main menu music", "", "", "")]
		[TagReference("lsnd")]
		public TagReference main_menu_music = new TagReference();
	}
}
