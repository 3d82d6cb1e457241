/*
 * Declares a tag block that pairs two 16-bit fields, flags and a bucket index, with a nested list
 * of section offsets.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    using Mutation.Halo.TagGroups;
    using Mutation.Halo.TagGroups.Attributes;
    using Mutation.Halo.TagGroups.FieldTypes;
    
    
    [TagBlockDefinition(12, 12, 16, 0, 4, 2000)]
    public class lightmap_instance_bucket_reference_block
    {
        
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public short flags;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "bucket index", "", "", "")]
        public short bucket_index;
        
        /// <summary>
        /// The list is created at declaration, so a new instance never holds null here; its
        /// elements are the section offset block declared alongside.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "section offsets", "", "", "")]
        public tag_block<lightmap_instance_bucket_section_offset_block> section_offsets = new tag_block<lightmap_instance_bucket_section_offset_block>();
    }
}
