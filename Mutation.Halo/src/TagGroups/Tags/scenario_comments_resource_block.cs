/*
 * A tag type whose whole content is one block of editor comments, allocated at construction so it
 * is never null. It is also declared as a block with the same leading values.
 */
using Mutation;
using Mutation.Halo;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagGroupDefinition(8, 8, 12, 0, @"/**/", @"", @"scenario_comments_resource")]
	[TagBlockDefinition(8, 8, 12, 0, 4, 1)]
    public class scenario_comments_resource_block : TagInstance
    {
		[EditorMarkUp(EditorMarkUpFlags.None, @"comments", @"", @"", @"")]
		public tag_block<editor_comment_block> comments = new tag_block<editor_comment_block>();
    }
}
