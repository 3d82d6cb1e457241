/*
 * Describes one shape element: a flags word, an animation index from a 65-member enum, an intro
 * delay, a colour, a depth bias and a list of points, followed by 14 padding bytes. The enum
 * offsets its numbered labels by one, so value 0 can mean NONE, which is also what a fresh
 * instance holds. shape_group_reference_block keeps these elements in its shapes list. The class
 * has no methods; everything lies in the field declarations and their editor markup.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags{

	/// <summary>
	/// On construction, the points list and the padding array come from their initialisers. Flags,
	/// animation_index, the delay and the bias start at zero, so animation_index reads as none.
	/// </summary>
	[Mutation.Halo.TagGroups.Attributes.TagBlockDefinitionAttribute(48, 48, 52, 0, 4, 32)]
    public class shape_block_reference_block
    {
        /// <summary>
        /// Only bit value 1 is named. Zero means no flag set, and other bits fit the uint without a
        /// name.
        /// </summary>
        [System.FlagsAttribute()]
        public enum b_flags : uint
        {

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"unused", @"", @"", @"")]
            unused = 1,

        }

        /// <summary>
        /// Label "NN" maps to value NN plus one, leaving 0 for NONE. For example, label "00" stores
        /// 1 and label "63" stores 64. So a zero-based slot k converts as (e_animation_index)(k +
        /// 1), and back as (short)value - 1, which gives -1 for none.
        /// </summary>
        public enum e_animation_index : short
        {

            /// <summary>
            /// Zero is the default for any enum field, so an unset animation_index reads as none
            /// rather than as slot 00.
            /// </summary>
            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"NONE", @"", @"", @"")]
            none = 0,

            /// <summary>
            /// C# identifiers cannot begin with a digit, so each numbered member puts an underscore
            /// before its label. The name therefore reads one less than its value.
            /// </summary>
            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"00", @"", @"", @"")]
            _00 = 1,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"01", @"", @"", @"")]
            _01 = 2,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"02", @"", @"", @"")]
            _02 = 3,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"03", @"", @"", @"")]
            _03 = 4,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"04", @"", @"", @"")]
            _04 = 5,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"05", @"", @"", @"")]
            _05 = 6,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"06", @"", @"", @"")]
            _06 = 7,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"07", @"", @"", @"")]
            _07 = 8,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"08", @"", @"", @"")]
            _08 = 9,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"09", @"", @"", @"")]
            _09 = 10,

            /// <summary>
            /// Two-digit labels continue the same rule: _10 with label "10" is value 11.
            /// </summary>
            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"10", @"", @"", @"")]
            _10 = 11,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"11", @"", @"", @"")]
            _11 = 12,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"12", @"", @"", @"")]
            _12 = 13,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"13", @"", @"", @"")]
            _13 = 14,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"14", @"", @"", @"")]
            _14 = 15,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"15", @"", @"", @"")]
            _15 = 16,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"16", @"", @"", @"")]
            _16 = 17,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"17", @"", @"", @"")]
            _17 = 18,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"18", @"", @"", @"")]
            _18 = 19,

            /// <summary>
            /// Worked check: _19 is the twentieth numbered member, so its value 20 equals its
            /// position counting from one.
            /// </summary>
            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"19", @"", @"", @"")]
            _19 = 20,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"20", @"", @"", @"")]
            _20 = 21,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"21", @"", @"", @"")]
            _21 = 22,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"22", @"", @"", @"")]
            _22 = 23,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"23", @"", @"", @"")]
            _23 = 24,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"24", @"", @"", @"")]
            _24 = 25,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"25", @"", @"", @"")]
            _25 = 26,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"26", @"", @"", @"")]
            _26 = 27,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"27", @"", @"", @"")]
            _27 = 28,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"28", @"", @"", @"")]
            _28 = 29,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"29", @"", @"", @"")]
            _29 = 30,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"30", @"", @"", @"")]
            _30 = 31,

            /// <summary>
            /// Value 32 is a power of two, but this enum has no FlagsAttribute, so its values are
            /// plain ordinals and are not meant to combine.
            /// </summary>
            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"31", @"", @"", @"")]
            _31 = 32,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"32", @"", @"", @"")]
            _32 = 33,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"33", @"", @"", @"")]
            _33 = 34,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"34", @"", @"", @"")]
            _34 = 35,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"35", @"", @"", @"")]
            _35 = 36,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"36", @"", @"", @"")]
            _36 = 37,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"37", @"", @"", @"")]
            _37 = 38,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"38", @"", @"", @"")]
            _38 = 39,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"39", @"", @"", @"")]
            _39 = 40,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"40", @"", @"", @"")]
            _40 = 41,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"41", @"", @"", @"")]
            _41 = 42,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"42", @"", @"", @"")]
            _42 = 43,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"43", @"", @"", @"")]
            _43 = 44,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"44", @"", @"", @"")]
            _44 = 45,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"45", @"", @"", @"")]
            _45 = 46,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"46", @"", @"", @"")]
            _46 = 47,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"47", @"", @"", @"")]
            _47 = 48,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"48", @"", @"", @"")]
            _48 = 49,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"49", @"", @"", @"")]
            _49 = 50,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"50", @"", @"", @"")]
            _50 = 51,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"51", @"", @"", @"")]
            _51 = 52,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"52", @"", @"", @"")]
            _52 = 53,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"53", @"", @"", @"")]
            _53 = 54,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"54", @"", @"", @"")]
            _54 = 55,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"55", @"", @"", @"")]
            _55 = 56,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"56", @"", @"", @"")]
            _56 = 57,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"57", @"", @"", @"")]
            _57 = 58,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"58", @"", @"", @"")]
            _58 = 59,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"59", @"", @"", @"")]
            _59 = 60,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"60", @"", @"", @"")]
            _60 = 61,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"61", @"", @"", @"")]
            _61 = 62,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"62", @"", @"", @"")]
            _62 = 63,

            /// <summary>
            /// Last member: 64 numbered slots plus NONE make 65 members. The short backing type
            /// holds up to 32,767, so 65 and above, or negatives, cast without error but match no
            /// member, and Enum.IsDefined returns false for them.
            /// </summary>
            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"63", @"", @"", @"")]
            _63 = 64,

        }

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"flags", @"", @"", @"")]
        public b_flags flags;

        /// <summary>
        /// Set through the named members, this field holds 0 to 64.
        /// </summary>
        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"animation index", @"", @"", @"")]
        public e_animation_index animation_index;

        /// <summary>
        /// As short, the delay reaches at most 32,767 ms, about 32.8 seconds, and negative values
        /// are also representable with nothing here rejecting them. The unit is written into the
        /// label itself, while the second markup argument, which period fields elsewhere fill with
        /// "milliseconds", is empty.
        /// </summary>
        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"intro animation delay milliseconds", @"", @"", @"")]
        public short intro_animation_delay_milliseconds;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"color", @"", @"", @"")]
        public RealColorArgb color;

        /// <summary>
        /// Signed 16-bit, so the bias spans -32,768 to 32,767 and starts at zero.
        /// </summary>
        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"render depth bias", @"", @"", @"")]
        public short render_depth_bias;

        /// <summary>
        /// Each element wraps one Point2d coordinates value. The list is created here, so it is not
        /// null on a new instance.
        /// </summary>
        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"points", @"", @"", @"")]
        public tag_block<point_block_reference_block> points = new tag_block<point_block_reference_block>();

        /// <summary>
        /// Fourteen bytes marked PaddingType.Padding rather than Useless. The attribute count and
        /// array length are both 14.
        /// </summary>
        [Mutation.Halo.TagGroups.Attributes.PaddingAttribute(Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 14)]
        public byte[] _padding0 = new byte[14];
    }
}
