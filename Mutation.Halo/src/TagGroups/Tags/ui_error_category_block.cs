/*
 * Defines the editor-visible data for one error category entry: a flag bitfield, which dialog
 * button is preselected, a name, a string-table reference, default title, message and button
 * texts, and a nested list of errors. Each field carries EditorMarkUp display text; string_id
 * fields start at zero, while the reference and block fields start as new empty instances.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(40, 660, 52, 0, 4, 100)]
    public class ui_error_category_block
    {
        /// <summary>
        /// Only use_large_dialog (value 1) is defined, so any added flags need separate bits to
        /// combine with it.
        /// </summary>
        [Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "use large dialog", "", "", "")]
            use_large_dialog = 1,
        }

        /// <summary>
        /// Values 0 through 2 pick no button, OK or Cancel.
        /// </summary>
        public enum e_default_button : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "no default", "", "", "")]
            no_default = 0,

            [EditorMarkUp(EditorMarkUpFlags.None, "default ok", "", "", "")]
            default_ok = 1,

            [EditorMarkUp(EditorMarkUpFlags.None, "default cancel", "", "", "")]
            default_cancel = 2,
        }


        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;

        [EditorMarkUp(EditorMarkUpFlags.None, "default button", "", "", "")]
        public e_default_button default_button;

        /// <summary>
        /// BlockName marks this id as the entry's label.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "category name", "", "", "")]
        public string_id category_name = (string_id)0;

        /// <summary>
        /// Array length matches the Padding size of 1.
        /// </summary>
        [Padding(PaddingType.Padding, 1)]
        public byte[] _padding0 = new byte[1];

        [EditorMarkUp(EditorMarkUpFlags.None, "string tag", "", "", "")]
        [TagReference("unic")]
        public TagReference string_tag = new TagReference();

        [EditorMarkUp(EditorMarkUpFlags.None, "default title", "", "", "")]
        public string_id default_title = (string_id)0;

        [EditorMarkUp(EditorMarkUpFlags.None, "default message", "", "", "")]
        public string_id default_message = (string_id)0;

        [EditorMarkUp(EditorMarkUpFlags.None, "default ok", "", "", "")]
        public string_id default_ok = (string_id)0;

        [EditorMarkUp(EditorMarkUpFlags.None, "default cancel", "", "", "")]
        public string_id default_cancel = (string_id)0;

        /// <summary>
        /// Nested list of ui_error_block entries within this category.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "error block", "", "", "")]
        public tag_block<ui_error_block> error_block = new tag_block<ui_error_block>();

    }
}
