/*
 * Describes the multiplayer UI record. It holds two references to unic tags, for random player
 * names and team names, and two variable-length lists of multiplayer_color_block elements.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(32, 32, 56, 0, 4, 1)] public class multiplayer_ui_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "random player names", "", "", "")]
        [TagReference("unic")]
        public TagReference random_player_names = new TagReference();
        /// <summary>
        /// Uses the same element type as team_colors, so both lists store entries with an identical
        /// layout.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "obsolete profile colors", "", "", "")]
        public tag_block<multiplayer_color_block> obsolete_profile_colors = new tag_block<multiplayer_color_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "team colors", "", "", "")]
        public tag_block<multiplayer_color_block> team_colors = new tag_block<multiplayer_color_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "team names", "", "", "")]
        [TagReference("unic")]
        public TagReference team_names = new TagReference();
    }
}
