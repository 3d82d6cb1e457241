/*
 * Groups multiplayer-wide settings. Three references, each limited to the unic group, supply
 * random player names, team names and multiplayer text, and a block of entries holds the team
 * colors.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System.Windows.Forms;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(32, 32, 60, 0, 4, 1)]
	public class multiplayer_universal_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "random player names", "", "", "")]
		[TagReference("unic")]
		public TagReference random_player_names = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "team names", "", "", "")]
		[TagReference("unic")]
		public TagReference team_names = new TagReference();
		/// <summary>
		/// Each entry of this block is a multiplayer_color_block1 holding one RGB color.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "team colors", "", "", "")]
		public tag_block<multiplayer_color_block1> team_colors = new tag_block<multiplayer_color_block1>();
		[EditorMarkUp(EditorMarkUpFlags.None, "multiplayer text", "", "", "")]
		[TagReference("unic")]
		public TagReference multiplayer_text = new TagReference();
	}
}
