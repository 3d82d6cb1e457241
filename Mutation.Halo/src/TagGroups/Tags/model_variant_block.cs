/*
 * Defines a named model variant. It gathers a list of region entries and a list of attached object
 * entries, plus a dialogue sound effect name and a dialogue reference. Each region entry holds
 * permutation entries, and each permutation holds state entries. This class is therefore the root
 * of that nesting.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    using Mutation.Halo.TagGroups.Attributes;
    using Mutation.Halo.TagGroups.FieldTypes;

    [TagBlockDefinition(56, 304, 72, 0, 4, 64)]
    public class model_variant_block
    {
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
        public string_id name = 0;
        /// <summary>
        /// The 16-byte and 8-byte padding arrays match the counts in their Padding attributes.
        /// </summary>
        [Padding(PaddingType.Padding, 16)]
        public byte[] _padding0 = new byte[16];
        [EditorMarkUp(EditorMarkUpFlags.None, "regions")]
        public tag_block<model_variant_region_block> regions = new tag_block<model_variant_region_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "objects")]
        public tag_block<model_variant_object_block> objects = new tag_block<model_variant_object_block>();
        [Padding(PaddingType.Padding, 8)]
        public byte[] _padding1 = new byte[8];
        [EditorMarkUp(EditorMarkUpFlags.None, "dialogue sound effect")]
        public string_id dialogue_sound_effect = 0;
        /// <summary>
        /// The TagReference attribute names the group this reference expects, given as a
        /// four-character string.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "dialogue")]
        [TagReference("udlg")]
        public TagReference dialogue = new TagReference();
    }
}
