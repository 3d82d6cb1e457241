/*
 * Declares a block element pairing a list of encoded dialogue sections with a read-only geometry
 * block info struct, both created with the element.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Size 0x2C and Align 0x34 differ here, as they also do for platform_sound_playback_block.
    /// </summary>
    [TagBlockDefinition( /* Size */ 0x2C, /* Align */ 0x34, /* MaxElements */ 0x34, /* Version */ 0, /* V2Alignment */ 4, /* V2MaxCount */ 32767)]
    public class sound_gestalt_extra_info_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "encoded permutation section", "", "", "")]
        public tag_block<sound_encoded_dialogue_section_block> encoded_permutation_section = new tag_block<sound_encoded_dialogue_section_block>();

        [TagStruct("BLOK")]
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "geometry block info", "", "", "")]
        public global_geometry_block_info_struct_block geometry_block_info = new global_geometry_block_info_struct_block();
    }
}
