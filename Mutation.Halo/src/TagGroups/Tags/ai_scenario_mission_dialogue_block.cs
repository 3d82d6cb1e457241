/*
 * Describes one block entry that holds a single tag reference; that reference is also the field
 * flagged BlockName.
 */
using Mutation;
using Mutation.Halo;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(8, 8, 16, 0, 4, 1)]
    public class ai_scenario_mission_dialogue_block 
    {
		[EditorMarkUp(EditorMarkUpFlags.BlockName, @"mission dialogue", @"", @"", @"")]
		[TagReference("mdlg")]
		public TagReference mission_dialogue = new TagReference();
    }
}
