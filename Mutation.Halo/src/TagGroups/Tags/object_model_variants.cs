/*
 * Describes how an object's change colors are set up. Each object_change_colors entry owns two tag
 * blocks, one of weighted initial color ranges and one of color functions. Initial permutations
 * carry a weight, lower and upper RGB bounds and an optional variant name. Functions carry scale
 * flags, their own bounds, and string ids that name what darkens and scales the result.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(0x10, 0x10, 0x18, 0x00, 0x04, 0x04)]
    public class object_change_colors
    {
        /// <summary>
        /// Thirty-two (0x20) Useless bytes come before the two blocks.
        /// </summary>
        [Padding(PaddingType.Useless, 0x20)]
        public byte[] _padding0 = new byte[0x20];
        /// <summary>
        /// Both tag_block fields start as new empty blocks rather than null.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "initial permutations", "", "", "")]
        public tag_block<object_change_color_initial_permutation> initial_permutations = new tag_block<object_change_color_initial_permutation>();
        [EditorMarkUp(EditorMarkUpFlags.None, "functions", "", "", "")]
        public tag_block<object_change_color_function> functions = new tag_block<object_change_color_function>();
    }

    [TagBlockDefinition(0x20, 0x9C, 0x20, 0x00, 0x04, 0x20)]
    public class object_change_color_initial_permutation
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "weight", "", "", "")]
        public float weight;
        [EditorMarkUp(EditorMarkUpFlags.None, "color lower bound", "", "", "")]
        public RealColorRgb color_lower_bound;
        [EditorMarkUp(EditorMarkUpFlags.None, "color upper bound", "", "", "")]
        public RealColorRgb color_upper_bound;
        /// <summary>
        /// The field starts at string id 0, and by its note a permutation left without a variant
        /// name may be used by any model variant.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "variant name", "", "if empty, may be used by any model variant", "")]
        public string_id variant_name = (string_id)0;
    }

    [TagBlockDefinition(0x28, 0x120, 0x28, 0x00, 0x04, 0x04)]
    public class object_change_color_function
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "scale flags", "", "", "")]
        public b_scale_flags scale_flags;
        /// <summary>
        /// The two bits are 1 and 2, so setting blend_in_hsv and ___more_colors together gives 3.
        /// </summary>
        [Flags]
        public enum b_scale_flags : UInt32
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "blend in hsv", "", "blends colors in hsv rather than rgb space", "")]
            blend_in_hsv = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "...more colors", "", "blends colors through more hues (goes the long way around the color wheel)", "")]
            ___more_colors = 1 << 1,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "color lower bound", "", "", "")]
        public RealColorRgb color_lower_bound;
        [EditorMarkUp(EditorMarkUpFlags.None, "color upper bound", "", "", "")]
        public RealColorRgb color_upper_bound;
        /// <summary>
        /// Four padding bytes sit between the color bounds and the darken_by and scale_by string
        /// ids.
        /// </summary>
        [Padding(PaddingType.Padding, 0x04)]
        public byte[] _padding0 = new byte[0x04];
        [EditorMarkUp(EditorMarkUpFlags.None, "darken by", "", "", "")]
        public string_id darken_by = (string_id)0;
        [EditorMarkUp(EditorMarkUpFlags.None, "scale by", "", "", "")]
        public string_id scale_by = (string_id)0;
    }
}
