/*
 * Declares one shader parameter tag block whose fields carry attributes for editor labels, padding
 * and reference group, and which nests animation property blocks.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(40, 164, 52, 0, 4, 64)]
    public class global_shader_parameter_block
    {
        /// <summary>
        /// The BlockName flag marks this field as the entry's block name.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
        public string_id name = 0;

        [EditorMarkUp("type")]
        public e_type type;

        /// <summary>
        /// Two filler bytes follow the 16-bit type; keep the array length equal to the declared
        /// padding size.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];

        [EditorMarkUp("bitmap")]
        [TagReference("bitm")]
        public TagReference bitmap = new TagReference();

        [EditorMarkUp("const value")]
        public float const_value = 0;

        [EditorMarkUp("const color")]
        public RealColorRgb const_color = new RealColorRgb();

        [EditorMarkUp("animation properties")]
        public tag_block<shader_animation_property_block> animation_properties = new tag_block<shader_animation_property_block>();

        public enum e_type : short
        {
            [EditorMarkUp("bitmap")]
            bitmap = 0,

            [EditorMarkUp("value")]
            value = 1,

            [EditorMarkUp("color")]
            color = 2,

            /// <summary>
            /// The @ prefix lets the keyword switch serve as a member name.
            /// </summary>
            [EditorMarkUp("switch")]
            @switch = 3,
        }
    }
}
