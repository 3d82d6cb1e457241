/*
 * Declares a tag block of lightmap info for one scenery object: an int unique ID, a short origin
 * BSP index, two single-byte fields and an int render model checksum, all plain values.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    using Mutation.Halo.TagGroups;
    using Mutation.Halo.TagGroups.Attributes;
    using Mutation.Halo.TagGroups.FieldTypes;
    
    
    [TagBlockDefinition(12, 12, 12, 0, 4, 2000)]
    public class lightmap_scenery_object_info_block
    {
        
        [EditorMarkUp(EditorMarkUpFlags.None, "unique ID", "", "", "")]
        public int unique_id;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "origin BSP index", "", "", "")]
        public short origin_bsp_index;
        
        /// <summary>
        /// The type and source fields are raw bytes with no enum attached, so any value from 0 to
        /// 255 can be stored.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
        public byte type;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "source", "", "", "")]
        public byte source;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "render model checksum", "", "", "")]
        public int render_model_checksum;
    }
}
