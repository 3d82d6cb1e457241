/*
 * Holds one SECT geometry section struct per row, with the same attribute numbers (68, 68, 108) as
 * the water geometry section row. Here the struct is editable, not read-only.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(68, 68, 108, 0, 4, 1)]
    public class lightmap_geometry_section_cache_data_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "geometry", "", "", "")]
        [TagStruct("SECT")]
        public global_geometry_section_struct_block geometry = new global_geometry_section_struct_block();
    }
}
