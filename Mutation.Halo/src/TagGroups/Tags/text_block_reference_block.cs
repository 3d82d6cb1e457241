/*
 * Describes how one piece of text is shown: alignment and effect bits, an intro animation choice
 * and its delay, a font, a color, bounds, a depth bias and the string_id of the text. Each option
 * is a public field whose enum or struct type fixes both its allowed values and its storage width,
 * with two 2-byte padding arrays placed between them. There is no logic here; the attributes on
 * each field and enum member supply its label strings.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(44, 168, 44, 0, 4, 64)]
    public class text_block_reference_block
    {
        /// <summary>
        /// Each member is a distinct bit of a 32-bit unsigned value, so several can be set
        /// together; for example left_justify_text with pulsating_text gives 1 | 4 = 5. Nothing in
        /// the type stops both justify bits from being set at once.
        /// </summary>
        [Flags]
        public enum b_text_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "left justify text", "")]
            left_justify_text = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "right justify text", "")]
            right_justify_text = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "pulsating text", "")]
            pulsating_text = 1 << 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "callout text", "")]
            callout_text = 1 << 3,
            /// <summary>
            /// Bit 4, value 16; the member name uses double underscores in place of the label's
            /// parentheses.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "small (31 char) buffer", "")]
            small__31_char__buffer = 1 << 4
        }

        /// <summary>
        /// Defaults to 0, with no bits set, which means none of the listed options is on.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "text flags", "")]
        public b_text_flags text_flags;

        /// <summary>
        /// Stored values are shifted by one from their labels: none is 0, label "00" is 1 and label
        /// "63" is 64, so a stored value n above 0 stands for label n - 1. Adding or reordering
        /// members changes this mapping, so new entries must keep the same offset.
        /// </summary>
        public enum e_animation_index : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "NONE", "")]
            none = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "00", "")]
            _00 = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "01", "")]
            _01 = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "02", "")]
            _02 = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "03", "")]
            _03 = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "04", "")]
            _04 = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "05", "")]
            _05 = 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "06", "")]
            _06 = 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "07", "")]
            _07 = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "08", "")]
            _08 = 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "09", "")]
            _09 = 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "10", "")]
            _10 = 11,
            [EditorMarkUp(EditorMarkUpFlags.None, "11", "")]
            _11 = 12,
            [EditorMarkUp(EditorMarkUpFlags.None, "12", "")]
            _12 = 13,
            [EditorMarkUp(EditorMarkUpFlags.None, "13", "")]
            _13 = 14,
            [EditorMarkUp(EditorMarkUpFlags.None, "14", "")]
            _14 = 15,
            [EditorMarkUp(EditorMarkUpFlags.None, "15", "")]
            _15 = 16,
            [EditorMarkUp(EditorMarkUpFlags.None, "16", "")]
            _16 = 17,
            [EditorMarkUp(EditorMarkUpFlags.None, "17", "")]
            _17 = 18,
            [EditorMarkUp(EditorMarkUpFlags.None, "18", "")]
            _18 = 19,
            [EditorMarkUp(EditorMarkUpFlags.None, "19", "")]
            _19 = 20,
            [EditorMarkUp(EditorMarkUpFlags.None, "20", "")]
            _20 = 21,
            [EditorMarkUp(EditorMarkUpFlags.None, "21", "")]
            _21 = 22,
            [EditorMarkUp(EditorMarkUpFlags.None, "22", "")]
            _22 = 23,
            [EditorMarkUp(EditorMarkUpFlags.None, "23", "")]
            _23 = 24,
            [EditorMarkUp(EditorMarkUpFlags.None, "24", "")]
            _24 = 25,
            [EditorMarkUp(EditorMarkUpFlags.None, "25", "")]
            _25 = 26,
            [EditorMarkUp(EditorMarkUpFlags.None, "26", "")]
            _26 = 27,
            [EditorMarkUp(EditorMarkUpFlags.None, "27", "")]
            _27 = 28,
            [EditorMarkUp(EditorMarkUpFlags.None, "28", "")]
            _28 = 29,
            [EditorMarkUp(EditorMarkUpFlags.None, "29", "")]
            _29 = 30,
            [EditorMarkUp(EditorMarkUpFlags.None, "30", "")]
            _30 = 31,
            [EditorMarkUp(EditorMarkUpFlags.None, "31", "")]
            _31 = 32,
            [EditorMarkUp(EditorMarkUpFlags.None, "32", "")]
            _32 = 33,
            [EditorMarkUp(EditorMarkUpFlags.None, "33", "")]
            _33 = 34,
            [EditorMarkUp(EditorMarkUpFlags.None, "34", "")]
            _34 = 35,
            [EditorMarkUp(EditorMarkUpFlags.None, "35", "")]
            _35 = 36,
            [EditorMarkUp(EditorMarkUpFlags.None, "36", "")]
            _36 = 37,
            [EditorMarkUp(EditorMarkUpFlags.None, "37", "")]
            _37 = 38,
            [EditorMarkUp(EditorMarkUpFlags.None, "38", "")]
            _38 = 39,
            [EditorMarkUp(EditorMarkUpFlags.None, "39", "")]
            _39 = 40,
            [EditorMarkUp(EditorMarkUpFlags.None, "40", "")]
            _40 = 41,
            [EditorMarkUp(EditorMarkUpFlags.None, "41", "")]
            _41 = 42,
            [EditorMarkUp(EditorMarkUpFlags.None, "42", "")]
            _42 = 43,
            [EditorMarkUp(EditorMarkUpFlags.None, "43", "")]
            _43 = 44,
            [EditorMarkUp(EditorMarkUpFlags.None, "44", "")]
            _44 = 45,
            [EditorMarkUp(EditorMarkUpFlags.None, "45", "")]
            _45 = 46,
            [EditorMarkUp(EditorMarkUpFlags.None, "46", "")]
            _46 = 47,
            [EditorMarkUp(EditorMarkUpFlags.None, "47", "")]
            _47 = 48,
            [EditorMarkUp(EditorMarkUpFlags.None, "48", "")]
            _48 = 49,
            [EditorMarkUp(EditorMarkUpFlags.None, "49", "")]
            _49 = 50,
            [EditorMarkUp(EditorMarkUpFlags.None, "50", "")]
            _50 = 51,
            [EditorMarkUp(EditorMarkUpFlags.None, "51", "")]
            _51 = 52,
            [EditorMarkUp(EditorMarkUpFlags.None, "52", "")]
            _52 = 53,
            [EditorMarkUp(EditorMarkUpFlags.None, "53", "")]
            _53 = 54,
            [EditorMarkUp(EditorMarkUpFlags.None, "54", "")]
            _54 = 55,
            [EditorMarkUp(EditorMarkUpFlags.None, "55", "")]
            _55 = 56,
            [EditorMarkUp(EditorMarkUpFlags.None, "56", "")]
            _56 = 57,
            [EditorMarkUp(EditorMarkUpFlags.None, "57", "")]
            _57 = 58,
            [EditorMarkUp(EditorMarkUpFlags.None, "58", "")]
            _58 = 59,
            [EditorMarkUp(EditorMarkUpFlags.None, "59", "")]
            _59 = 60,
            [EditorMarkUp(EditorMarkUpFlags.None, "60", "")]
            _60 = 61,
            [EditorMarkUp(EditorMarkUpFlags.None, "61", "")]
            _61 = 62,
            [EditorMarkUp(EditorMarkUpFlags.None, "62", "")]
            _62 = 63,
            [EditorMarkUp(EditorMarkUpFlags.None, "63", "")]
            _63 = 64
        }

        /// <summary>
        /// Zero (none) is also the value of this field on a new object, because enum fields start
        /// at 0.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "animation index", "")]
        public e_animation_index animation_index;

        /// <summary>
        /// A signed 16-bit count of milliseconds, so it ranges from -32768 to 32767; 32767 ms, a
        /// little under 33 seconds, is the longest delay it can hold.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "intro animation delay milliseconds", "")]
        public short intro_animation_delay_milliseconds;

        /// <summary>
        /// Fonts are numbered 0 to 11 in a short; the field defaults to terminal, member 0, on a
        /// new object.
        /// </summary>
        public enum e_custom_font : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "terminal", "")]
            terminal = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "body text", "")]
            body_text = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "title", "")]
            title = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "super large font", "")]
            super_large_font = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "large body text", "")]
            large_body_text = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "split screen hud message", "")]
            split_screen_hud_message = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "full screen hud message", "")]
            full_screen_hud_message = 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "english body text", "")]
            english_body_text = 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "HUD number text", "")]
            hud_number_text = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "subtitle font", "")]
            subtitle_font = 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "main menu font", "")]
            main_menu_font = 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "text chat font", "")]
            text_chat_font = 11
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "custom font", "")]
        public e_custom_font custom_font;

        /// <summary>
        /// text_color and text_bounds have no initializers, so a new object holds whatever default
        /// those types have.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "text color", "")]
        public RealColorArgb text_color;

        [EditorMarkUp(EditorMarkUpFlags.None, "text bounds", "")]
        public Rectangle2d text_bounds;

        /// <summary>
        /// This short is followed by 2 bytes of padding, so together they fill 4 bytes before
        /// string_id.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "render depth bias", "")]
        public short render_depth_bias;

        /// <summary>
        /// The size in the Padding attribute and the array length are both 2 and must be changed
        /// together.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];

        /// <summary>
        /// Starts at (string_id)0, set through an explicit cast from the integer zero.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "string id", "")]
        public string_id string_id = (string_id)0;

        /// <summary>
        /// A second 2-byte padding array ends the record after string_id; it follows the same rule
        /// of matching attribute size and array length.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding1 = new byte[2];
    }
}
