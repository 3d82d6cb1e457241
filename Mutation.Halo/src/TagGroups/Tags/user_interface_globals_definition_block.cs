/*
 * Defines the top-level user interface globals tag: it derives from TagInstance and carries a
 * group definition as well as a block definition, unlike the plain blocks beside it. It links a
 * shared globals tag, a list of screen widgets, a multiplayer variant settings UI tag and a game
 * hopper strings tag. Each link comes after an Explanation field that holds its heading and
 * description. All three references and the block list are created empty, so none is null on a new
 * instance.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagGroupDefinition(32, 32, 60, 0, "wgtz", "", "user_interface_globals_definition")]
    [TagBlockDefinition(32, 32, 60, 0, 4, 1)]
    public class user_interface_globals_definition_block : TagInstance
    {
        public Explanation _explanationField0 = new Explanation("Shared Globals", "This is a reference to the ui shared globals tag");

        [EditorMarkUp(EditorMarkUpFlags.None, "shared globals", "", "", "")]
        [TagReference("wigl")]
        public TagReference shared_globals = new TagReference();

        public Explanation _explanationField1 = new Explanation("Screen Widgets", "These are the screen widgets");

        /// <summary>
        /// Each entry wraps a single wgit widget reference, so the list holds one widget tag per
        /// entry; it starts with no entries.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "screen widgets", "", "", "")]
        public tag_block<user_interface_widget_reference_block> screen_widgets = new tag_block<user_interface_widget_reference_block>();

        public Explanation _explanationField2 = new Explanation("Multiplayer Variant Settings Interface", "This blob defines the ui for setting multiplayer game variant parameters");

        [EditorMarkUp(EditorMarkUpFlags.None, "mp variant settings ui", "", "", "")]
        [TagReference("goof")]
        public TagReference mp_variant_settings_ui = new TagReference();

        public Explanation _explanationField3 = new Explanation("Game Hopper Localization Strings", "This is for the loc game hopper strings");

        [EditorMarkUp(EditorMarkUpFlags.None, "game hopper descriptions", "", "", "")]
        [TagReference("unic")]
        public TagReference game_hopper_descriptions = new TagReference();
    }
}
