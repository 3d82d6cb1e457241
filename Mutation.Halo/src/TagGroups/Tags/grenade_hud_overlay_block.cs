/*
 * Describes one entry of the overlays list in grenade_hud_interface_block. It holds the same
 * offset, scale, colour and flash fields as the interface groups, plus a frame rate, a sequence
 * index, a display type and flag bits. These are followed by 82 reserved bytes. Its enums are
 * nested types of its own, separate from the same-named ones in the interface block.
 */
using System;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Has no base type, unlike grenade_hud_interface_block, which derives from TagInstance. It
    /// serves as the element type of tag_block&lt;grenade_hud_overlay_block&gt;.
    /// </summary>
    [TagBlockDefinition(136, 136, 136, 0, 4, 16)]
    public class grenade_hud_overlay_block
    {
        /// <summary>
        /// Same member names and values as the scaling flags in grenade_hud_interface_block, but a
        /// distinct nested type. Values move between the two only through a cast.
        /// </summary>
        [Flags]
        public enum b_scaling_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "don't scale offset", "", "", "")]
            don_t_scale_offset = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "don't scale size", "", "", "")]
            don_t_scale_size = 1 << 1,
        }

        [Flags]
        public enum b_flash_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "reverse default/flashing colors", "", "", "")]
            reverse_default_flashing_colors = 1 << 0,
        }

        /// <summary>
        /// Backed by uint, wider than the short and byte flag enums elsewhere. Only bit value 1 is
        /// defined.
        /// </summary>
        [Flags]
        public enum b_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "flashes when active", "", "", "")]
            flashes_when_active = 1 << 0,
        }

        /// <summary>
        /// Marked Flags, so several show_ conditions can be set at once. The values are 1, 2, 4 and
        /// 8, and all four together make 15.
        /// </summary>
        [Flags]
        public enum b_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "show on flashing", "", "", "")]
            show_on_flashing = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "show on empty", "", "", "")]
            show_on_empty = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "show on default", "", "", "")]
            show_on_default = 1 << 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "show always", "", "", "")]
            show_always = 1 << 3,
        }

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
        public short number_of_flashes;
        [EditorMarkUp(EditorMarkUpFlags.None, "flash flags", "", "", "")]
        public b_flash_flags flash_flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "flash length", "", "time of each flash", "")]
        public float flash_length;
        [EditorMarkUp(EditorMarkUpFlags.None, "disabled color", "", "", "")]
        public ColorArgb disabled_color;
        /// <summary>
        /// A float here, whereas the interface block's frame_rate__0_30 is a byte.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "frame rate", "", "", "")]
        public float frame_rate;
        [EditorMarkUp(EditorMarkUpFlags.None, "sequence index", "", "", "")]
        public short sequence_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
        public b_type type;
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        /// <summary>
        /// Five padding arrays of 2, 20, 4, 16 and 40 bytes give 82 reserved bytes in total. Each
        /// array length matches its Padding size.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];
        [Padding(PaddingType.Padding, 20)]
        public byte[] _padding1 = new byte[20];
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding2 = new byte[4];
        [Padding(PaddingType.Padding, 16)]
        public byte[] _padding3 = new byte[16];
        [Padding(PaddingType.Padding, 40)]
        public byte[] _padding4 = new byte[40];
    }
}
