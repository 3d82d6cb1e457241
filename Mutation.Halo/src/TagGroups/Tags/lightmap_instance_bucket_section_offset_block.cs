/*
 * Declares a tag block whose one member is a 16-bit section offset, marked read-only in the editor
 * markup.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    using Mutation.Halo.TagGroups;
    using Mutation.Halo.TagGroups.Attributes;
    using Mutation.Halo.TagGroups.FieldTypes;
    
    
    [TagBlockDefinition(2, 2, 2, 0, 4, 255)]
    public class lightmap_instance_bucket_section_offset_block
    {
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "section offset", "", "", "")]
        public short section_offset;
    }
}
