/*
 * Groups a scenario's cluster data with four palettes kept beside it: background sound, sound
 * environment, weather and atmospheric fog. Together they form one tag type that is also declared
 * as a block. Every block field is allocated when the instance is constructed, so none starts out
 * null.
 */
using Mutation;
using Mutation.Halo;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// Both definition attributes repeat the leading values 40, 40, 60, 0. The group attribute adds
	/// the name string for this type.
	/// </summary>
	[TagGroupDefinition(40, 40, 60, 0, @"clu*", @"", @"scenario_cluster_data_resource")]
	[TagBlockDefinition(40, 40, 60, 0, 4, 1)]
    public class scenario_cluster_data_resource_block : TagInstance
    {
		[EditorMarkUp(EditorMarkUpFlags.None, @"cluster data", @"", @"", @"")]
		public tag_block<scenario_cluster_data_block> cluster_data = new tag_block<scenario_cluster_data_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, @"background sound palette", @"", @"", @"")]
		public tag_block<structure_bsp_background_sound_palette_block> background_sound_palette = new tag_block<structure_bsp_background_sound_palette_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, @"sound environment palette", @"", @"", @"")]
		public tag_block<structure_bsp_sound_environment_palette_block> sound_environment_palette = new tag_block<structure_bsp_sound_environment_palette_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, @"weather palette", @"", @"", @"")]
		public tag_block<structure_bsp_weather_palette_block> weather_palette = new tag_block<structure_bsp_weather_palette_block>();
		/// <summary>
		/// Unlike the three palettes above it, this one's element type has a scenario prefix
		/// instead of a structure_bsp one.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, @"atmospheric fog palette", @"", @"", @"")]
		public tag_block<scenario_atmospheric_fog_palette> atmospheric_fog_palette = new tag_block<scenario_atmospheric_fog_palette>();
    }
}
