/*
 * Describes one auxiliary overlay entry of a unit HUD as a flat set of public fields, with
 * attributes carrying each field's editor label, padding size or reference group. The class has no
 * methods, so reading, writing and editing are left to whatever code consumes these attributes.
 * Value fields are declared in a fixed sequence with padding byte arrays between them, and nested
 * enums fix the width and allowed values of the type and flag fields. Each entry can point to a
 * bitmap tag and own a child block of multitexture overlay entries.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(120, 120, 132, 0, 4, 16)]
    public class unit_hud_auxilary_overlay_block
    {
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

        [EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
        public e_type type;

        /// <summary>
        /// Stored as a 16-bit flag set in which use_team_color (value 1) is the only named bit.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;

        /// <summary>
        /// Each padding array is created at exactly the length its Padding attribute states, so a
        /// new instance already holds the reserved bytes; keep the two numbers equal when editing.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];

        [Padding(PaddingType.Padding, 20)]
        public byte[] _padding1 = new byte[20];

        [EditorMarkUp(EditorMarkUpFlags.None, "interface bitmap", "", "", "")]
        [TagReference("bitm")]
        public TagReference interface_bitmap = new TagReference();

        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding2 = new byte[4];

        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding3 = new byte[2];

        /// <summary>
        /// Created as an empty block so the field is never null on a new instance, even when no
        /// overlay entries are added.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "multitex overlay", "", "", "")]
        public tag_block<global_hud_multitexture_overlay_definition> multitex_overlay = new tag_block<global_hud_multitexture_overlay_definition>();

        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding4 = new byte[4];

        [Padding(PaddingType.Padding, 24)]
        public byte[] _padding5 = new byte[24];

        /// <summary>
        /// Only value 0 is named, so a new instance, whose enum field starts at 0, already reads as
        /// team_icon.
        /// </summary>
        public enum e_type : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "team icon", "", "", "")]
            team_icon = 0,
        }

        [Flags]
        public enum b_flags : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "use team color", "", "", "")]
            use_team_color = 1,
        }

        /// <summary>
        /// The bits combine: 1 | 2 = 3 sets both don't-scale options at once, and 0 sets neither.
        /// </summary>
        [Flags]
        public enum b_scaling_flags : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "don't scale offset", "", "", "")]
            don_t_scale_offset = 1,

            [EditorMarkUp(EditorMarkUpFlags.None, "don't scale size", "", "", "")]
            don_t_scale_size = 2,
        }

        [Flags]
        public enum b_flash_flags : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "reverse default/flashing colors", "", "", "")]
            reverse_default_flashing_colors = 1,
        }
    }
}
