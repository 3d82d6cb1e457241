/*
 * Declares a tag block holding one raw lightmap vertex as two public value fields, a primary color
 * and an incident direction, with no initializers or logic.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    using Mutation.Halo.TagGroups;
    using Mutation.Halo.TagGroups.Attributes;
    using Mutation.Halo.TagGroups.FieldTypes;
    
    
    [TagBlockDefinition(24, 24, 24, 0, 4, 32767)]
    public class lightmap_bucket_raw_vertex_block
    {
        
        [EditorMarkUp(EditorMarkUpFlags.None, "primary lightmap color", "", "", "")]
        public RealColorRgb primary_lightmap_color;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "primary lightmap incident direction", "", "", "")]
        public RealVector3d primary_lightmap_incident_direction;
    }
}
