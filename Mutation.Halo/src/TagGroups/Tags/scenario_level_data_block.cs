/*
 * Bundles one tag reference with two child blocks, one for campaign and one for multiplayer level
 * entries. All three fields are allocated when the entry is constructed, so none starts out null.
 */
using Mutation;
using Mutation.Halo;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(24, 24, 40, 0, 4, 1)]
    public class scenario_level_data_block 
    {
		/// <summary>
		/// This label uses an underscore where every other label in these files uses spaces.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, @"level_strings", @"", @"", @"")]
		[TagReference("unic")]
		public TagReference level_strings = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, @"campaign level data", @"", @"", @"")]
		public tag_block<global_ui_campaign_level_block> campaign_level_data = new tag_block<global_ui_campaign_level_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, @"multiplayer level data", @"", @"", @"")]
		public tag_block<global_ui_multiplayer_level_block> multiplayer_level_data = new tag_block<global_ui_multiplayer_level_block>();
    }
}
