/*
 * Declares one shader animation property entry as a field list whose declaration order, attributes
 * and padding give its stored layout and editor labels. The type value picks which bitmap or value
 * channel is animated, and time period is held in seconds. The two string ids name an input and a
 * range, and the nested mapping function struct, tagged MAPP, holds the function.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(24U, 272U, 28U, 0, 4, 14u)]
    public class shader_animation_property_block
    {
        /// <summary>
        /// Backed by short, so each value is stored in two bytes; values run 0 to 13 in declaration
        /// order, e.g. bitmap_index is 13, so inserting or reordering members changes what stored
        /// data means.
        /// </summary>
        public enum e_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "bitmap scale uniform", "", "", "")]
            bitmap_scale_uniform,
            [EditorMarkUp(EditorMarkUpFlags.None, "bitmap scale x", "", "", "")]
            bitmap_scale_x,
            [EditorMarkUp(EditorMarkUpFlags.None, "bitmap scale y", "", "", "")]
            bitmap_scale_y,
            [EditorMarkUp(EditorMarkUpFlags.None, "bitmap scale z", "", "", "")]
            bitmap_scale_z,
            [EditorMarkUp(EditorMarkUpFlags.None, "bitmap translation x", "", "", "")]
            bitmap_translation_x,
            [EditorMarkUp(EditorMarkUpFlags.None, "bitmap translation y", "", "", "")]
            bitmap_translation_y,
            [EditorMarkUp(EditorMarkUpFlags.None, "bitmap translation z", "", "", "")]
            bitmap_translation_z,
            [EditorMarkUp(EditorMarkUpFlags.None, "bitmap rotation angle", "", "", "")]
            bitmap_rotation_angle,
            [EditorMarkUp(EditorMarkUpFlags.None, "bitmap rotation axis x", "", "", "")]
            bitmap_rotation_axis_x,
            [EditorMarkUp(EditorMarkUpFlags.None, "bitmap rotation axis y", "", "", "")]
            bitmap_rotation_axis_y,
            [EditorMarkUp(EditorMarkUpFlags.None, "bitmap rotation axis z", "", "", "")]
            bitmap_rotation_axis_z,
            [EditorMarkUp(EditorMarkUpFlags.None, "value", "", "", "")]
            value,
            [EditorMarkUp(EditorMarkUpFlags.None, "color", "", "", "")]
            color,
            [EditorMarkUp(EditorMarkUpFlags.None, "bitmap index", "", "", "")]
            bitmap_index,
        }

        [EditorMarkUp(EditorMarkUpFlags.BlockName, "type", "", "", "")]
        public e_type type;
        [EditorMarkUp(EditorMarkUpFlags.None, "time period", "seconds", "", "")]
        public float time_period;
        /// <summary>
        /// Two reserved bytes sit between time_period and input_name; the array length must keep
        /// matching the count in the Padding attribute.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];
        [EditorMarkUp(EditorMarkUpFlags.None, "input name", "", "", "")]
        public string_id input_name = 0;
        [EditorMarkUp(EditorMarkUpFlags.None, "range name", "", "", "")]
        public string_id range_name = 0;
        /// <summary>
        /// Carries no field attribute; it holds the FUNCTION heading text placed directly before
        /// the function struct.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("FUNCTION", "");
        [EditorMarkUp(EditorMarkUpFlags.None, "function", "", "", "")]
        [TagStruct("MAPP")]
        public mapping_function_block function = new mapping_function_block();
    }
}
