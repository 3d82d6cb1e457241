/*
 * Declares one entry type for a tag block: a plain class whose public fields hold flags, an
 * animation choice, a blend method, two Point2d positions, texture wrap rates, a depth bias, a
 * scale and a reference marked with the group code "bitm". Every field carries an EditorMarkUp
 * attribute whose second argument is the label shown for it. The class has no behaviour of its
 * own. Its field initializers alone set a new instance's starting state: numeric and enum fields
 * at zero, an empty TagReference, a string_id of 0 and padding arrays already at their sizes.
 * Three nested enums list the named values for the flags, animation index and blend method fields.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    #region classes

    /// <summary>
    /// The six hex values are handed to TagBlockDefinition as written; nothing in this class reads
    /// or checks them.
    /// </summary>
    [TagBlockDefinition(0x38, 0xB4, 0x40, 0, 0x4, 0x40)]
    public class bitmap_block_reference_block
    {
        #region constructors

        /// <summary>
        /// Does nothing itself; C# runs the field initializers before this body, so a new instance
        /// already has a non-null bitmap_tag and padding arrays of the declared lengths.
        /// </summary>
        public bitmap_block_reference_block()
        {
        }

        #endregion

        #region fields

        /// <summary>
        /// Stored as the 32-bit b_flags set, so several bits can be on at once; for example,
        /// ignore_for_list_skin_size_calculation together with render_as_progress_bar gives 1 | 4 =
        /// 5.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;

        /// <summary>
        /// Holds a short from e_animation_index, where 0 is NONE and each labelled slot N is stored
        /// as N + 1, so label "00" is 1 and label "63" is 0x40 = 64; the named range is 0 to 64,
        /// and a raw value outside it still fits the short but matches no named member.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "animation index", "", "", "")]
        public e_animation_index animation_index;

        /// <summary>
        /// A plain 16-bit count whose label gives the unit as milliseconds; as a short it tops out
        /// at 32767, about 32.8 seconds, and this class allows negative values too.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "intro animation delay milliseconds", "", "", "")]
        public short intro_animation_delay_milliseconds;

        /// <summary>
        /// Takes one e_bitmap_blend_method value from 0 to 2; that enum has no Flags attribute, so
        /// it is a single choice and its members are not bits to combine.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "bitmap blend method", "", "", "")]
        public e_bitmap_blend_method bitmap_blend_method;

        /// <summary>
        /// A 16-bit frame number with no range check in this class; any short, negative ones
        /// included, can be stored.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "initial sprite frame", "", "", "")]
        public short initial_sprite_frame;

        /// <summary>
        /// The first of two Point2d fields in the block, labelled as the top-left corner.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "top-left", "", "", "")]
        public Point2d top_left;

        /// <summary>
        /// The label keeps the slash that a C# field name can't hold, so the name uses an
        /// underscore instead; by the label's unit, a value of 0.5 means one wrap every two
        /// seconds.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "horiz texture wraps/second", "", "", "")]
        public float horiz_texture_wraps_second;

        /// <summary>
        /// Vertical counterpart of the field above; the two floats are independent, and either may
        /// stay at its default of 0.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "vert texture wraps/second", "", "", "")]
        public float vert_texture_wraps_second;

        /// <summary>
        /// A signed 16-bit bias, so it can be negative as well as positive; this class sets no
        /// limit beyond the short range of -32768 to 32767.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "render depth bias", "", "", "")]
        public short render_depth_bias;

        /// <summary>
        /// The sprite_animation_speed_fps
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "sprite animation speed fps", "", "", "")]
        public float sprite_animation_speed_fps;

        /// <summary>
        /// The second Point2d of the block, labelled as the bottom-left corner for progress; it
        /// sits between the sprite speed and the render scale in declared order.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "progress bottom-left", "", "", "")]
        public Point2d progress_bottom_left;

        /// <summary>
        /// Held as a RealVector2d rather than a single float, so the scale is given in the form
        /// that type defines, not as one number.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "render scale", "", "", "")]
        public RealVector2d render_scale;

        /// <summary>
        /// The TagReference attribute marks this reference with the group code "bitm". The
        /// initializer creates a fresh TagReference, so the field is not null on a new instance,
        /// unlike a reference-type field left without an initializer.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "bitmap tag", "", "", "")]
        [TagReference("bitm")]
        public TagReference bitmap_tag = new TagReference();

        /// <summary>
        /// Two spare bytes whose array length 0x2 agrees with the 2 in its Padding attribute. It is
        /// followed by string_identifier, which starts at 0 through the string_id type's implicit
        /// conversion from an integer.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[0x2];

        /// <summary>
        /// The string_identifier
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "string identifier", "", "", "")]
        public string_id string_identifier = 0;

        /// <summary>
        /// First of four trailing filler arrays, all marked PaddingType.Useless rather than
        /// Padding; each array's length equals its attribute's byte count, here 0xC = 12.
        /// </summary>
        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding1 = new byte[0xC];

        /// <summary>
        /// Another 12-byte Useless filler, kept as its own field rather than merged with the one
        /// above.
        /// </summary>
        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding2 = new byte[0xC];

        /// <summary>
        /// A 4-byte Useless filler; 0x4 matches the attribute's 4.
        /// </summary>
        [Padding(PaddingType.Useless, 4)]
        public byte[] _padding3 = new byte[0x4];

        /// <summary>
        /// Last filler, also 4 bytes, so the four trailing arrays add up to 12 + 12 + 4 + 4 = 32
        /// bytes.
        /// </summary>
        [Padding(PaddingType.Useless, 4)]
        public byte[] _padding4 = new byte[0x4];

        #endregion

        #region enumerations

        /// <summary>
        /// Enum b_flags
        /// </summary>
        [Flags]
        public enum b_flags : UInt32
        {
            /// <summary>
            /// Bit 0, value 1; the UInt32 base leaves bits 3 to 31 unnamed, so a stored value such
            /// as 8 carries no named flag.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "ignore for list skin size calculation", "", "", "")]
            ignore_for_list_skin_size_calculation = 1u << 0x0,

            /// <summary>
            /// Bit 1, value 2; testing it means masking with 2, so for example 3 &amp; 2 = 2 shows
            /// it set alongside bit 0.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "swap on relative list position", "", "", "")]
            swap_on_relative_list_position = 1u << 0x1,

            /// <summary>
            /// Bit 2, value 4, the highest named bit, so all three named flags together make 1 + 2
            /// + 4 = 7.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "render as progress bar", "", "", "")]
            render_as_progress_bar = 1u << 0x2,
        }

        /// <summary>
        /// Enum e_animation_index
        /// </summary>
        public enum e_animation_index : short
        {
            /// <summary>
            /// The none
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "NONE", "", "", "")]
            none = 0x0,
            /// <summary>
            /// The _00
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "00", "", "", "")]
            _00 = 0x1,
            /// <summary>
            /// The _01
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "01", "", "", "")]
            _01 = 0x2,
            /// <summary>
            /// The _02
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "02", "", "", "")]
            _02 = 0x3,
            /// <summary>
            /// The _03
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "03", "", "", "")]
            _03 = 0x4,
            /// <summary>
            /// The _04
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "04", "", "", "")]
            _04 = 0x5,
            /// <summary>
            /// The _05
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "05", "", "", "")]
            _05 = 0x6,
            /// <summary>
            /// The _06
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "06", "", "", "")]
            _06 = 0x7,
            /// <summary>
            /// The _07
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "07", "", "", "")]
            _07 = 0x8,
            /// <summary>
            /// The _08
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "08", "", "", "")]
            _08 = 0x9,
            /// <summary>
            /// The _09
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "09", "", "", "")]
            _09 = 0xA,
            /// <summary>
            /// The _10
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "10", "", "", "")]
            _10 = 0xB,
            /// <summary>
            /// The _11
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "11", "", "", "")]
            _11 = 0xC,
            /// <summary>
            /// The _12
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "12", "", "", "")]
            _12 = 0xD,
            /// <summary>
            /// The _13
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "13", "", "", "")]
            _13 = 0xE,
            /// <summary>
            /// The _14
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "14", "", "", "")]
            _14 = 0xF,
            /// <summary>
            /// The _15
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "15", "", "", "")]
            _15 = 0x10,
            /// <summary>
            /// The _16
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "16", "", "", "")]
            _16 = 0x11,
            /// <summary>
            /// The _17
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "17", "", "", "")]
            _17 = 0x12,
            /// <summary>
            /// The _18
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "18", "", "", "")]
            _18 = 0x13,
            /// <summary>
            /// The _19
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "19", "", "", "")]
            _19 = 0x14,
            /// <summary>
            /// The _20
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "20", "", "", "")]
            _20 = 0x15,
            /// <summary>
            /// The _21
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "21", "", "", "")]
            _21 = 0x16,
            /// <summary>
            /// The _22
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "22", "", "", "")]
            _22 = 0x17,
            /// <summary>
            /// The _23
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "23", "", "", "")]
            _23 = 0x18,
            /// <summary>
            /// The _24
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "24", "", "", "")]
            _24 = 0x19,
            /// <summary>
            /// The _25
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "25", "", "", "")]
            _25 = 0x1A,
            /// <summary>
            /// The _26
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "26", "", "", "")]
            _26 = 0x1B,
            /// <summary>
            /// The _27
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "27", "", "", "")]
            _27 = 0x1C,
            /// <summary>
            /// The _28
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "28", "", "", "")]
            _28 = 0x1D,
            /// <summary>
            /// The _29
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "29", "", "", "")]
            _29 = 0x1E,
            /// <summary>
            /// The _30
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "30", "", "", "")]
            _30 = 0x1F,
            /// <summary>
            /// The _31
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "31", "", "", "")]
            _31 = 0x20,
            /// <summary>
            /// The _32
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "32", "", "", "")]
            _32 = 0x21,
            /// <summary>
            /// The _33
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "33", "", "", "")]
            _33 = 0x22,
            /// <summary>
            /// The _34
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "34", "", "", "")]
            _34 = 0x23,
            /// <summary>
            /// The _35
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "35", "", "", "")]
            _35 = 0x24,
            /// <summary>
            /// The _36
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "36", "", "", "")]
            _36 = 0x25,
            /// <summary>
            /// The _37
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "37", "", "", "")]
            _37 = 0x26,
            /// <summary>
            /// The _38
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "38", "", "", "")]
            _38 = 0x27,
            /// <summary>
            /// The _39
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "39", "", "", "")]
            _39 = 0x28,
            /// <summary>
            /// The _40
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "40", "", "", "")]
            _40 = 0x29,
            /// <summary>
            /// The _41
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "41", "", "", "")]
            _41 = 0x2A,
            /// <summary>
            /// The _42
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "42", "", "", "")]
            _42 = 0x2B,
            /// <summary>
            /// The _43
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "43", "", "", "")]
            _43 = 0x2C,
            /// <summary>
            /// The _44
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "44", "", "", "")]
            _44 = 0x2D,
            /// <summary>
            /// The _45
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "45", "", "", "")]
            _45 = 0x2E,
            /// <summary>
            /// The _46
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "46", "", "", "")]
            _46 = 0x2F,
            /// <summary>
            /// The _47
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "47", "", "", "")]
            _47 = 0x30,
            /// <summary>
            /// The _48
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "48", "", "", "")]
            _48 = 0x31,
            /// <summary>
            /// The _49
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "49", "", "", "")]
            _49 = 0x32,
            /// <summary>
            /// The _50
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "50", "", "", "")]
            _50 = 0x33,
            /// <summary>
            /// The _51
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "51", "", "", "")]
            _51 = 0x34,
            /// <summary>
            /// The _52
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "52", "", "", "")]
            _52 = 0x35,
            /// <summary>
            /// The _53
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "53", "", "", "")]
            _53 = 0x36,
            /// <summary>
            /// The _54
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "54", "", "", "")]
            _54 = 0x37,
            /// <summary>
            /// The _55
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "55", "", "", "")]
            _55 = 0x38,
            /// <summary>
            /// The _56
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "56", "", "", "")]
            _56 = 0x39,
            /// <summary>
            /// The _57
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "57", "", "", "")]
            _57 = 0x3A,
            /// <summary>
            /// The _58
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "58", "", "", "")]
            _58 = 0x3B,
            /// <summary>
            /// The _59
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "59", "", "", "")]
            _59 = 0x3C,
            /// <summary>
            /// The _60
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "60", "", "", "")]
            _60 = 0x3D,
            /// <summary>
            /// The _61
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "61", "", "", "")]
            _61 = 0x3E,
            /// <summary>
            /// The _62
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "62", "", "", "")]
            _62 = 0x3F,
            /// <summary>
            /// The _63
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "63", "", "", "")]
            _63 = 0x40,
        }

        /// <summary>
        /// Enum e_bitmap_blend_method
        /// </summary>
        public enum e_bitmap_blend_method : short
        {
            /// <summary>
            /// The standard
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "standard", "", "", "")]
            standard = 0x0,
            /// <summary>
            /// The multiply
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "multiply", "", "", "")]
            multiply = 0x1,
            /// <summary>
            /// The unused
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "UNUSED", "", "", "")]
            unused = 0x2,
        }

        #endregion
    }

    #endregion
}
