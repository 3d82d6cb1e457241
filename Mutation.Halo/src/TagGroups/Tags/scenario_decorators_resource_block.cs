/*
 * Holds decorator placements and a palette of decorator sets as a tag type that is also declared
 * as a block. Unlike the decal and object resources, the placements field comes before its
 * palette.
 */
using Mutation;
using Mutation.Halo;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagGroupDefinition(16, 16, 24, 0, @"dc*s", @"", @"scenario_decorators_resource")]
	[TagBlockDefinition(16, 16, 24, 0, 4, 1)]
    public class scenario_decorators_resource_block : TagInstance
    {
		[EditorMarkUp(EditorMarkUpFlags.None, @"decorator", @"", @"", @"")]
		public tag_block<decorator_placement_definition_block> decorator = new tag_block<decorator_placement_definition_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, @"decorator palette", @"", @"", @"")]
		public tag_block<scenario_decorator_set_palette_entry_block> decorator_palette = new tag_block<scenario_decorator_set_palette_entry_block>();
    }
}
