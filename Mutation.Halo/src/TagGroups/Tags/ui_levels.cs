/*
 * Lays out the UI level catalogue as three variable-length lists: campaigns, campaign levels and
 * multiplayer levels. Only the campaign element type, ui_campaign_block, is defined here. After
 * its id, it keeps its contents as raw byte arrays.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(24, 24, 36, 0, 4, 1)] public class ui_levels_definition_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "campaigns", "", "", "")]
        public tag_block<ui_campaign_block> campaigns = new tag_block<ui_campaign_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "campaign levels", "", "", "")]
        public tag_block<global_ui_campaign_level_block> campaign_levels = new tag_block<global_ui_campaign_level_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "multiplayer levels", "", "", "")]
        public tag_block<global_ui_multiplayer_level_block> multiplayer_levels = new tag_block<global_ui_multiplayer_level_block>();
    }

    /// <summary>
    /// The 4-byte id plus 576 and 2304 skipped bytes give 4 + 576 + 2304 = 2884, the size in the
    /// definition. The arrays must keep the lengths named in their Padding attributes for that
    /// total to hold.
    /// </summary>
    [TagBlockDefinition(2884, 2884, 2884, 0, 4, 4)] public class ui_campaign_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "campaign id", "", "", "")]
        public int campaign_id;
        [Padding(PaddingType.Skip, 576)]
        public byte[] _padding0 = new byte[576];
        [Padding(PaddingType.Skip, 2304)]
        public byte[] _padding1 = new byte[2304];
    }
}
