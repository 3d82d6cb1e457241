/*
 * Describes one auxiliary panel entry of a unit HUD entirely through attributed public fields,
 * with no methods. It holds two placement groups, each with an anchor offset, width and height
 * scales and scaling flags, plus several flash, meter and disabled colours, alpha and value
 * settings, and two bitmap references under BACKGROUND and METER explanation headings. Because the
 * editor labels of the second group repeat those of the first, the second group's C# names end in
 * 1; only that suffix tells them apart in code. Padding arrays, a multitexture overlay block and
 * an unlabelled null block fill out the rest, and nested enums set the width and values of each
 * flag and type field.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(300, 300, 324, 0, 4, 16)]
    public class unit_hud_auxilary_panel_block
    {
        /// <summary>
        /// Declared first here, unlike the overlay block where type comes after sequence index;
        /// only value 0 is named, so a new instance defaults to integrated_light.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
        public e_type type;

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

        [EditorMarkUp(EditorMarkUpFlags.None, "flash period", "", "", "")]
        public float flash_period;

        [EditorMarkUp(EditorMarkUpFlags.None, "flash delay", "", "time between flashes", "")]
        public float flash_delay;

        [EditorMarkUp(EditorMarkUpFlags.None, "number of flashes", "", "", "")]
        public Int16 number_of_flashes;

        [EditorMarkUp(EditorMarkUpFlags.None, "flash flags", "", "", "")]
        public b_flash_flags flash_flags;

        [EditorMarkUp(EditorMarkUpFlags.None, "flash length", "", "time of each flash", "")]
        public float flash_length;

        [EditorMarkUp(EditorMarkUpFlags.None, "disabled color", "", "", "")]
        public ColorArgb disabled_color;

        [EditorMarkUp(EditorMarkUpFlags.None, "sequence index", "", "", "")]
        public Int16 sequence_index;

        /// <summary>
        /// Starts the second placement group; its labels match the first group's, so code must pick
        /// fields by the 1 suffix, not by label text.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "anchor offset", "", "", "")]
        public Point2d anchor_offset1;

        [EditorMarkUp(EditorMarkUpFlags.None, "width scale", "", "", "")]
        public float width_scale1;

        [EditorMarkUp(EditorMarkUpFlags.None, "height scale", "", "", "")]
        public float height_scale1;

        [EditorMarkUp(EditorMarkUpFlags.None, "scaling flags", "", "", "")]
        public b_scaling_flags scaling_flags1;

        /// <summary>
        /// These three meter colours are ColorRgb, while the empty and disabled colours are
        /// ColorArgb, so only the latter carry an alpha channel.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "color at meter minimum", "", "", "")]
        public ColorRgb color_at_meter_minimum;

        [EditorMarkUp(EditorMarkUpFlags.None, "color at meter maximum", "", "", "")]
        public ColorRgb color_at_meter_maximum;

        [EditorMarkUp(EditorMarkUpFlags.None, "flash color", "", "", "")]
        public ColorRgb flash_color;

        [EditorMarkUp(EditorMarkUpFlags.None, "empty color", "", "", "")]
        public ColorArgb empty_color;

        /// <summary>
        /// Byte-backed, so this flag set takes one byte, while flags1 below is a 32-bit uint; both
        /// show the label "flags" in the editor.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;

        [EditorMarkUp(EditorMarkUpFlags.None, "minumum meter value", "", "", "")]
        public byte minumum_meter_value;

        /// <summary>
        /// Second sequence index, labelled the same as sequence_index above and kept apart only by
        /// its name.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "sequence index", "", "", "")]
        public Int16 sequence_index1;

        [EditorMarkUp(EditorMarkUpFlags.None, "alpha multiplier", "", "", "")]
        public byte alpha_multiplier;

        [EditorMarkUp(EditorMarkUpFlags.None, "alpha bias", "", "", "")]
        public byte alpha_bias;

        [EditorMarkUp(EditorMarkUpFlags.None, "value scale", "", "used for non-integral values, i.e. health and shields", "")]
        public Int16 value_scale;

        [EditorMarkUp(EditorMarkUpFlags.None, "opacity", "", "", "")]
        public float opacity;

        [EditorMarkUp(EditorMarkUpFlags.None, "translucency", "", "", "")]
        public float translucency;

        /// <summary>
        /// Second disabled colour; same label as disabled_color, separated only by the 1 suffix.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "disabled color", "", "", "")]
        public ColorArgb disabled_color1;

        [EditorMarkUp(EditorMarkUpFlags.None, "minimum fraction cutoff", "", "", "")]
        public float minimum_fraction_cutoff;

        /// <summary>
        /// 32-bit flag set with two named bits (1 and 2); the higher bits have no names.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags1 flags1;

        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];

        [Padding(PaddingType.Padding, 16)]
        public byte[] _padding1 = new byte[16];

        /// <summary>
        /// Explanation fields hold only a heading and an empty body and carry no attributes, unlike
        /// the data fields around them.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("BACKGROUND", "");

        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding2 = new byte[2];

        [Padding(PaddingType.Padding, 20)]
        public byte[] _padding3 = new byte[20];

        [EditorMarkUp(EditorMarkUpFlags.None, "interface bitmap", "", "", "")]
        [TagReference("bitm")]
        public TagReference interface_bitmap = new TagReference();

        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding4 = new byte[4];

        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding5 = new byte[2];

        [EditorMarkUp(EditorMarkUpFlags.None, "multitex overlay", "", "", "")]
        public tag_block<global_hud_multitexture_overlay_definition> multitex_overlay = new tag_block<global_hud_multitexture_overlay_definition>();

        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding6 = new byte[4];

        public Explanation _explanationField1 = new Explanation("METER", "");

        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding7 = new byte[2];

        [Padding(PaddingType.Padding, 20)]
        public byte[] _padding8 = new byte[20];

        [EditorMarkUp(EditorMarkUpFlags.None, "meter bitmap", "", "", "")]
        [TagReference("bitm")]
        public TagReference meter_bitmap = new TagReference();

        /// <summary>
        /// A child block of g_null_block with no editor label, created empty so it is never null on
        /// a new instance.
        /// </summary>
        public tag_block<g_null_block> _noNameField0 = new tag_block<g_null_block>();

        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding9 = new byte[4];

        [Padding(PaddingType.Padding, 24)]
        public byte[] _padding10 = new byte[24];

        [Padding(PaddingType.Padding, 64)]
        public byte[] _padding11 = new byte[64];

        public enum e_type : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "integrated light", "", "", "")]
            integrated_light = 0,
        }

        /// <summary>
        /// The five values fill the low five bits of the byte; for example, 4 | 16 = 20 turns on
        /// HSV interpolation together with inverted interpolation.
        /// </summary>
        [Flags]
        public enum b_flags : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "use min/max for state changes", "", "", "")]
            use_min_max_for_state_changes = 1,

            [EditorMarkUp(EditorMarkUpFlags.None, "interpolate between min/max flash colors as state changes", "", "", "")]
            interpolate_between_min_max_flash_colors_as_state_changes = 2,

            [EditorMarkUp(EditorMarkUpFlags.None, "interpolate color along hsv space", "", "", "")]
            interpolate_color_along_hsv_space = 4,

            [EditorMarkUp(EditorMarkUpFlags.None, "...more colors for hsv interpolation", "", "", "")]
            ___more_colors_for_hsv_interpolation = 8,

            [EditorMarkUp(EditorMarkUpFlags.None, "invert interpolation", "", "", "")]
            invert_interpolation = 16,
        }

        /// <summary>
        /// Backed by uint, so it matches the 32-bit width of flags1; 1 | 2 = 3 sets both named
        /// options.
        /// </summary>
        [Flags]
        public enum b_flags1 : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "show only when active", "", "", "")]
            show_only_when_active = 1,

            [EditorMarkUp(EditorMarkUpFlags.None, "flash once if activated while disabled", "", "", "")]
            flash_once_if_activated_while_disabled = 2,
        }

        [Flags]
        public enum b_flash_flags : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "reverse default/flashing colors", "", "", "")]
            reverse_default_flashing_colors = 1,
        }

        [Flags]
        public enum b_scaling_flags : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "don't scale offset", "", "", "")]
            don_t_scale_offset = 1,

            [EditorMarkUp(EditorMarkUpFlags.None, "don't scale size", "", "", "")]
            don_t_scale_size = 2,
        }
    }
}
