/*
 * Defines a tag type that is also declared as a block. Its instance holds three child blocks:
 * cutscene flags, camera points and recorded animations. Each block is allocated at construction,
 * so a new instance never has a null block field.
 */
using Mutation;
using Mutation.Halo;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// The group and block attributes share the same four leading values. The group attribute also
	/// carries the name of this tag type.
	/// </summary>
	[TagGroupDefinition(24, 24, 36, 0, @"cin*", @"", @"scenario_cinematics_resource")]
	[TagBlockDefinition(24, 24, 36, 0, 4, 1)]
    public class scenario_cinematics_resource_block : TagInstance
    {
		[EditorMarkUp(EditorMarkUpFlags.None, @"flags", @"", @"", @"")]
		public tag_block<scenario_cutscene_flag_block> flags = new tag_block<scenario_cutscene_flag_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, @"camera points", @"", @"", @"")]
		public tag_block<scenario_cutscene_camera_point_block> camera_points = new tag_block<scenario_cutscene_camera_point_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, @"recorded animations", @"", @"", @"")]
		public tag_block<recorded_animation_block> recorded_animations = new tag_block<recorded_animation_block>();
    }
}
