/*
 * Describes the grenade HUD interface tag as a flat list of public fields. The editor label of
 * each field is given in its attribute. Each reserved gap is a byte array marked with its size.
 * Explanation fields split the list into titled sections. Three sections repeat the same
 * placement, colour and flash fields, told apart by the name suffixes 1 and 2. A later section
 * holds lists of grenade_hud_overlay_block and grenade_hud_sound_block entries. No method is
 * declared, so the class holds data only.
 */
using System;
using System.Linq;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// The first four arguments are the same in this attribute and the TagBlockDefinition below, so
    /// a change to one set of numbers should be checked against the other. The group attribute also
    /// carries the "grhi" tag and the grenade_hud_interface name.
    /// </summary>
    [TagGroupDefinition(464, 464, 504, 0, "grhi", "", "grenade_hud_interface")]
    [TagBlockDefinition(464, 464, 504, 0, 4, 1)]
    public class grenade_hud_interface_block : TagInstance
    {
        /// <summary>
        /// Backed by short, with implicit values from top_left = 0 to crosshair = 5. Inserting a
        /// member in the middle would renumber every later member, so stored values would then
        /// select a different anchor.
        /// </summary>
        public enum e_anchor : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "top left", "", "", "")]
            top_left,
            [EditorMarkUp(EditorMarkUpFlags.None, "top right", "", "", "")]
            top_right,
            [EditorMarkUp(EditorMarkUpFlags.None, "bottom left", "", "", "")]
            bottom_left,
            [EditorMarkUp(EditorMarkUpFlags.None, "bottom right", "", "", "")]
            bottom_right,
            [EditorMarkUp(EditorMarkUpFlags.None, "center", "", "", "")]
            center,
            [EditorMarkUp(EditorMarkUpFlags.None, "crosshair", "", "", "")]
            crosshair,
        }

        /// <summary>
        /// Backed by short. don_t_scale_offset is 1 and don_t_scale_size is 2, so a stored 3 sets
        /// both. scaling_flags, scaling_flags1 and scaling_flags2 all use this type.
        /// </summary>
        [Flags]
        public enum b_scaling_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "don't scale offset", "", "", "")]
            don_t_scale_offset = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "don't scale size", "", "", "")]
            don_t_scale_size = 1 << 1,
        }

        /// <summary>
        /// Only one bit, value 1, is defined. The three flash_flags fields share this type.
        /// </summary>
        [Flags]
        public enum b_flash_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "reverse default/flashing colors", "", "", "")]
            reverse_default_flashing_colors = 1 << 0,
        }

        /// <summary>
        /// Byte-backed flags for the flags field of the total grenades background section. The
        /// values are 1, 2 and 4, so all three set gives 7.
        /// </summary>
        [Flags]
        public enum b_flags : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "show leading zeros", "", "", "")]
            show_leading_zeros = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "only show when zoomed", "", "", "")]
            only_show_when_zoomed = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "draw a trailing m", "", "", "")]
            draw_a_trailing_m = 1 << 2,
        }

        /// <summary>
        /// A separate byte-backed set used by flags1. It reuses the bit values 1, 2 and 4 of
        /// b_flags with different names, and C# will not convert between the two enums without a
        /// cast.
        /// </summary>
        [Flags]
        public enum b_flags1 : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "use text from string_list instead", "", "", "")]
            use_text_from_string_list_instead = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "override default color", "", "", "")]
            override_default_color = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "width offset is absolute icon width", "", "", "")]
            width_offset_is_absolute_icon_width = 1 << 2,
        }

        /// <summary>
        /// Each Explanation here carries only a section title with empty text. It marks the start
        /// of the fields that follow; this one opens the screen alignment group, which runs to
        /// _padding1.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("Grenade hud screen alignment", "");
        /// <summary>
        /// Only this first group has an anchor. The background and total grenades groups have
        /// offsets but no anchor field of their own.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "anchor", "", "", "")]
        public e_anchor anchor;
        /// <summary>
        /// Two reserved bytes. The array length matches the Padding size, and the two should stay
        /// equal for every padding field in this class.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];
        [EditorMarkUp(EditorMarkUpFlags.None, "anchor offset", "", "", "")]
        public Point2d anchor_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "width scale", "", "", "")]
        public float width_scale;
        [EditorMarkUp(EditorMarkUpFlags.None, "height scale", "", "", "")]
        public float height_scale;
        [EditorMarkUp(EditorMarkUpFlags.None, "scaling flags", "", "", "")]
        public b_scaling_flags scaling_flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "default color", "", "", "")]
        public ColorArgb default_color;
        [EditorMarkUp(EditorMarkUpFlags.None, "flashing color", "", "", "")]
        public ColorArgb flashing_color;
        /// <summary>
        /// flash_period, flash_delay, number_of_flashes, flash_flags and flash_length form one
        /// flash setting. The same five fields recur with suffixes 1 and 2 in the later groups.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flash period", "", "", "")]
        public float flash_period;
        [EditorMarkUp(EditorMarkUpFlags.None, "flash delay", "", "time between flashes", "")]
        public float flash_delay;
        [EditorMarkUp(EditorMarkUpFlags.None, "number of flashes", "", "", "")]
        public short number_of_flashes;
        [EditorMarkUp(EditorMarkUpFlags.None, "flash flags", "", "", "")]
        public b_flash_flags flash_flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "flash length", "", "time of each flash", "")]
        public float flash_length;
        [EditorMarkUp(EditorMarkUpFlags.None, "disabled color", "", "", "")]
        public ColorArgb disabled_color;
        [EditorMarkUp(EditorMarkUpFlags.None, "sequence index", "", "", "")]
        public short sequence_index;
        /// <summary>
        /// Thirty-two reserved bytes close the alignment group.
        /// </summary>
        [Padding(PaddingType.Padding, 32)]
        public byte[] _padding1 = new byte[32];
        /// <summary>
        /// The background group repeats the alignment fields except anchor. Suffix 1 keeps the
        /// field names distinct within the one class.
        /// </summary>
        public Explanation _explanationField1 = new Explanation("Grenade hud background", "");
        [EditorMarkUp(EditorMarkUpFlags.None, "anchor offset", "", "", "")]
        public Point2d anchor_offset1;
        [EditorMarkUp(EditorMarkUpFlags.None, "width scale", "", "", "")]
        public float width_scale1;
        [EditorMarkUp(EditorMarkUpFlags.None, "height scale", "", "", "")]
        public float height_scale1;
        [EditorMarkUp(EditorMarkUpFlags.None, "scaling flags", "", "", "")]
        public b_scaling_flags scaling_flags1;
        [EditorMarkUp(EditorMarkUpFlags.None, "default color", "", "", "")]
        public ColorArgb default_color1;
        [EditorMarkUp(EditorMarkUpFlags.None, "flashing color", "", "", "")]
        public ColorArgb flashing_color1;
        [EditorMarkUp(EditorMarkUpFlags.None, "flash period", "", "", "")]
        public float flash_period1;
        [EditorMarkUp(EditorMarkUpFlags.None, "flash delay", "", "time between flashes", "")]
        public float flash_delay1;
        [EditorMarkUp(EditorMarkUpFlags.None, "number of flashes", "", "", "")]
        public short number_of_flashes1;
        [EditorMarkUp(EditorMarkUpFlags.None, "flash flags", "", "", "")]
        public b_flash_flags flash_flags1;
        [EditorMarkUp(EditorMarkUpFlags.None, "flash length", "", "time of each flash", "")]
        public float flash_length1;
        [EditorMarkUp(EditorMarkUpFlags.None, "disabled color", "", "", "")]
        public ColorArgb disabled_color1;
        [EditorMarkUp(EditorMarkUpFlags.None, "sequence index", "", "", "")]
        public short sequence_index1;
        /// <summary>
        /// Two padding fields, 2 and 20 bytes long, sit back to back to give 22 reserved bytes
        /// before the bitmap reference. They are kept as separate fields with separate sizes.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding2 = new byte[2];
        [Padding(PaddingType.Padding, 20)]
        public byte[] _padding3 = new byte[20];
        /// <summary>
        /// Carries the "bitm" group, as interface_bitmap1 and overlay_bitmap do. The field is
        /// created as a new TagReference, so a fresh instance never holds null here.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "interface bitmap", "", "", "")]
        [TagReference("bitm")]
        public TagReference interface_bitmap = new TagReference();
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding4 = new byte[4];
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding5 = new byte[2];
        /// <summary>
        /// Starts as an empty tag_block of global_hud_multitexture_overlay_definition. The
        /// background and total grenades background groups each own a separate list of this type.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "multitex overlay", "", "", "")]
        public tag_block<global_hud_multitexture_overlay_definition> multitex_overlay = new tag_block<global_hud_multitexture_overlay_definition>();
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding6 = new byte[4];
        /// <summary>
        /// This group has the same placement, colour and flash fields with suffix 2. In place of a
        /// single sequence index it then adds number formatting and icon fields.
        /// </summary>
        public Explanation _explanationField2 = new Explanation("Total grenades background", "");
        [EditorMarkUp(EditorMarkUpFlags.None, "anchor offset", "", "", "")]
        public Point2d anchor_offset2;
        [EditorMarkUp(EditorMarkUpFlags.None, "width scale", "", "", "")]
        public float width_scale2;
        [EditorMarkUp(EditorMarkUpFlags.None, "height scale", "", "", "")]
        public float height_scale2;
        [EditorMarkUp(EditorMarkUpFlags.None, "scaling flags", "", "", "")]
        public b_scaling_flags scaling_flags2;
        [EditorMarkUp(EditorMarkUpFlags.None, "default color", "", "", "")]
        public ColorArgb default_color2;
        [EditorMarkUp(EditorMarkUpFlags.None, "flashing color", "", "", "")]
        public ColorArgb flashing_color2;
        [EditorMarkUp(EditorMarkUpFlags.None, "flash period", "", "", "")]
        public float flash_period2;
        [EditorMarkUp(EditorMarkUpFlags.None, "flash delay", "", "time between flashes", "")]
        public float flash_delay2;
        [EditorMarkUp(EditorMarkUpFlags.None, "number of flashes", "", "", "")]
        public short number_of_flashes2;
        [EditorMarkUp(EditorMarkUpFlags.None, "flash flags", "", "", "")]
        public b_flash_flags flash_flags2;
        [EditorMarkUp(EditorMarkUpFlags.None, "flash length", "", "time of each flash", "")]
        public float flash_length2;
        [EditorMarkUp(EditorMarkUpFlags.None, "disabled color", "", "", "")]
        public ColorArgb disabled_color2;
        /// <summary>
        /// maximum_number_of_digits, flags and number_of_fractional_digits are each a single byte.
        /// flags uses b_flags.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "maximum number of digits", "", "", "")]
        public byte maximum_number_of_digits;
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "number of fractional digits", "", "", "")]
        public byte number_of_fractional_digits;
        [EditorMarkUp(EditorMarkUpFlags.None, "flash cutoff", "", "", "")]
        public short flash_cutoff;
        /// <summary>
        /// This is the third sequence index. Its help text ties it to the global HUD icon bitmap,
        /// unlike the two earlier ones, which have no help text.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "sequence index", "", "sequence index into the global hud icon bitmap", "")]
        public short sequence_index2;
        [EditorMarkUp(EditorMarkUpFlags.None, "width offset", "", "extra spacing beyond bitmap width for text alignment", "")]
        public short width_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "offset from reference corner", "", "", "")]
        public Point2d offset_from_reference_corner;
        [EditorMarkUp(EditorMarkUpFlags.None, "override icon color", "", "", "")]
        public ColorArgb override_icon_color;
        /// <summary>
        /// The label gives a range of 0 to 30, but the field is a byte that can hold 0 to 255.
        /// Nothing in this class clamps it.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "frame rate [0,30]", "", "", "")]
        public byte frame_rate__0_30;
        /// <summary>
        /// Uses b_flags1, not b_flags, although both this field and flags have the editor label
        /// "flags".
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags1 flags1;
        [EditorMarkUp(EditorMarkUpFlags.None, "text index", "", "", "")]
        public short text_index;
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding7 = new byte[2];
        [Padding(PaddingType.Padding, 20)]
        public byte[] _padding8 = new byte[20];
        [EditorMarkUp(EditorMarkUpFlags.None, "interface bitmap", "", "", "")]
        [TagReference("bitm")]
        public TagReference interface_bitmap1 = new TagReference();
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding9 = new byte[4];
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding10 = new byte[2];
        [EditorMarkUp(EditorMarkUpFlags.None, "multitex overlay", "", "", "")]
        public tag_block<global_hud_multitexture_overlay_definition> multitex_overlay1 = new tag_block<global_hud_multitexture_overlay_definition>();
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding11 = new byte[4];
        /// <summary>
        /// The total grenades numbers section has no named fields. It holds six padding arrays of
        /// 2, 20, 4, 1, 12 and 2 bytes, 41 reserved bytes in all.
        /// </summary>
        public Explanation _explanationField3 = new Explanation("Total grenades numbers", "");
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding12 = new byte[2];
        [Padding(PaddingType.Padding, 20)]
        public byte[] _padding13 = new byte[20];
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding14 = new byte[4];
        [Padding(PaddingType.Padding, 1)]
        public byte[] _padding15 = new byte[1];
        [Padding(PaddingType.Padding, 12)]
        public byte[] _padding16 = new byte[12];
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding17 = new byte[2];
        public Explanation _explanationField4 = new Explanation("Total grenades overlays", "");
        [EditorMarkUp(EditorMarkUpFlags.None, "Overlay bitmap", "", "", "")]
        [TagReference("bitm")]
        public TagReference overlay_bitmap = new TagReference();
        /// <summary>
        /// Each entry is a grenade_hud_overlay_block. The list starts empty.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "Overlays", "", "", "")]
        public tag_block<grenade_hud_overlay_block> overlays = new tag_block<grenade_hud_overlay_block>();
        /// <summary>
        /// A separate list of grenade_hud_sound_block entries, also empty on construction.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "Warning sounds", "", "", "")]
        public tag_block<grenade_hud_sound_block> warning_sounds = new tag_block<grenade_hud_sound_block>();
        /// <summary>
        /// Sixty-eight reserved bytes end the overlays section.
        /// </summary>
        [Padding(PaddingType.Padding, 68)]
        public byte[] _padding18 = new byte[68];
        /// <summary>
        /// The messaging information section is a title followed only by 48 reserved bytes, which
        /// are the last field of the class.
        /// </summary>
        public Explanation _explanationField5 = new Explanation("Messaging information", "");
        [Padding(PaddingType.Padding, 48)]
        public byte[] _padding19 = new byte[48];
    }
}
