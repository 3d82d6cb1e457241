/*
 * Declares two shader template blocks, each pairing one scalar field with a nested tag_block list
 * that is allocated at construction, so a new instance never starts with a null list.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    #region shader_template_category

    [TagBlockDefinition(12, 136, 16, 0, 4, 16)]
    public class shader_template_category_block
    {
        /// <summary>
        /// This is the only field in these blocks flagged BlockName instead of None.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
        public string_id name = (string_id)0;
        [EditorMarkUp(EditorMarkUpFlags.None, "parameters")]
        public tag_block<shader_template_parameter_block> parameters = new tag_block<shader_template_parameter_block>();
    }

    #endregion

    #region shader_template_level_of_detail

    [TagBlockDefinition(12, 12, 16, 0, 4, 8)]
    public class shader_template_level_of_detail_block
    {
        /// <summary>
        /// The third EditorMarkUp argument gives "pixels" as the unit here, while the pass field
        /// passes an empty string.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "projected diameter", "pixels")]
        public float projected_diameter;
        [EditorMarkUp(EditorMarkUpFlags.None, "pass", "")]
        public tag_block<shader_template_pass_reference_block> pass = new tag_block<shader_template_pass_reference_block>();
    }

    #endregion
}
