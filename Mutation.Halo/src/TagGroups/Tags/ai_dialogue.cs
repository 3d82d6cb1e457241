/*
 * Describes a three-level tag. The root is registered as a tag group, derives from TagInstance and
 * holds named lines. Each line holds its variants plus a default sound effect id, and each variant
 * references a sound tag and carries its own effect id. The data is nested, so it is walked root,
 * then lines, then variants.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagGroupDefinition(8, 8, 12, 0, "mdlg", "", "ai_mission_dialogue")]
	[TagBlockDefinition(8, 8, 12, 0, 4, 1)]
	public class ai_mission_dialogue_block : TagInstance
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "lines")]
		public tag_block<mission_dialogue_lines_block> lines = new tag_block<mission_dialogue_lines_block>();
	}

	[TagBlockDefinition(16, 264, 20, 0, 4, 500)]
	public class mission_dialogue_lines_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
		public string_id name = (string_id)0;
		[EditorMarkUp(EditorMarkUpFlags.None, "variants")]
		public tag_block<mission_dialogue_variants_block> variants = new tag_block<mission_dialogue_variants_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "default sound effect")]
		public string_id default_sound_effect = (string_id)0;
	}

	[TagBlockDefinition(16, 264, 24, 0, 4, 10)]
	public class mission_dialogue_variants_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "variant designation", "", "3-letter designation for the character^")]
		public string_id variant_designation = (string_id)0;
		[EditorMarkUp(EditorMarkUpFlags.None, "sound")]
		[Attributes.TagReference("snd!")]
		public FieldTypes.TagReference sound = new FieldTypes.TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "sound effect")]
		public string_id sound_effect = (string_id)0;
	}
}
