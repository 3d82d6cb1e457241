/*
 * A lightmap geometry section row combines a section info struct (SINF), a block info struct
 * (BLOK) and a list of cache data rows, each of which carries a full SECT geometry section.
 * Clusters and poop definitions in the lightmap group both use this row.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Its first two attribute numbers differ (84 and 92), unlike every other block in these files.
    /// </summary>
    [TagBlockDefinition(84, 92, 96, 0, 4, 512)]
    public class lightmap_geometry_section_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "geometry info", "", "", "")]
        [TagStruct("SINF")]
        public global_geometry_section_info_struct_block geometry_info = new global_geometry_section_info_struct_block();

        [EditorMarkUp(EditorMarkUpFlags.None, "geometry block info", "", "", "")]
        [TagStruct("BLOK")]
        public global_geometry_block_info_struct_block geometry_block_info = new global_geometry_block_info_struct_block();

        [EditorMarkUp(EditorMarkUpFlags.None, "cache data", "", "", "")]
        public tag_block<lightmap_geometry_section_cache_data_block> cache_data = new tag_block<lightmap_geometry_section_cache_data_block>();
    }
}
