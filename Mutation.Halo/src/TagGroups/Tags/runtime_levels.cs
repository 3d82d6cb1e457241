/*
 * Defines a runtime list of campaign levels. The top-level record holds one tag_block, and each
 * element pairs a campaign id and a map id with a path string.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(8, 8, 12, 0, 4, 1)] public class runtime_levels_definition_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "campaign levels", "", "", "")]
        public tag_block<runtime_campaign_level_block> campaign_levels = new tag_block<runtime_campaign_level_block>();
    }

    [TagBlockDefinition(264, 264, 264, 0, 4, 20)] public class runtime_campaign_level_block
    {
        /// <summary>
        /// Both ids are plain 32-bit ints, and this code places no range limits on them.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "campaign id", "", "", "")]
        public int campaign_id;
        [EditorMarkUp(EditorMarkUpFlags.None, "map id", "", "", "")]
        public int map_id;
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "path", "", "", "")]
        public String256 path;
    }
}
