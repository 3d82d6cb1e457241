/*
 * Declares a tag block with one member, a read-only nested list of global geometry section vertex
 * buffers.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    using Mutation.Halo.TagGroups;
    using Mutation.Halo.TagGroups.Attributes;
    using Mutation.Halo.TagGroups.FieldTypes;
    
    
    [TagBlockDefinition(8, 8, 12, 0, 4, 1)]
    public class lightmap_vertex_buffer_bucket_cache_data_block
    {
        
        /// <summary>
        /// It is created at declaration, so a new instance holds a list object rather than null.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "vertex buffers", "", "", "")]
        public tag_block<global_geometry_section_vertex_buffer_block> vertex_buffers = new tag_block<global_geometry_section_vertex_buffer_block>();
    }
}
