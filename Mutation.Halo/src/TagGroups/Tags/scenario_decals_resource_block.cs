/*
 * Pairs a decal palette with the placed decals in one tag type that is also declared as a block.
 * Both blocks are allocated at construction, so neither starts out null.
 */
using Mutation;
using Mutation.Halo;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagGroupDefinition(16, 16, 24, 0, @"dec*", @"", @"scenario_decals_resource")]
	[TagBlockDefinition(16, 16, 24, 0, 4, 1)]
    public class scenario_decals_resource_block : TagInstance
    {
		[EditorMarkUp(EditorMarkUpFlags.None, @"palette", @"", @"", @"")]
		public tag_block<scenario_decal_palette_block> palette = new tag_block<scenario_decal_palette_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, @"decals", @"", @"", @"")]
		public tag_block<scenario_decals_block> decals = new tag_block<scenario_decals_block>();
    }
}
