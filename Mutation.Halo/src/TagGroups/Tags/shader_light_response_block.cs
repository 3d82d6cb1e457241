/*
 * Defines the slit tag group root as a TagInstance. It holds category and level-of-detail block
 * lists reused from shader template block types, followed by two 2-byte pads.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    // The attribute still applies to the class even though it appears before #region. It names
    // group tag slit, and its leading size figures repeat those of the TagBlockDefinition below.
    [Attributes.TagGroupDefinition(20, 20, 28, 0, "slit", "", "shader_light_response")]
    #region shader_light_response_block
    [Attributes.TagBlockDefinition(20, 20, 28, 0, 4, 1)]
    public class shader_light_response_block : TagInstance
    {
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "categories", "", "", "")]
        public FieldTypes.tag_block<shader_template_category_block> categories = new FieldTypes.tag_block<shader_template_category_block>();
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "shader LODs", "", "", "")]
        public FieldTypes.tag_block<shader_template_level_of_detail_block> shader_lods = new FieldTypes.tag_block<shader_template_level_of_detail_block>();
        [Attributes.Padding(Attributes.PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];
        [Attributes.Padding(Attributes.PaddingType.Padding, 2)]
        public byte[] _padding1 = new byte[2];
    }
    #endregion
}
