/*
 * Defines one entry of the text value pairs block: a flags word, an integer value and a string_id
 * label, each carrying editor markup.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(0x0C, 0x88, 0xC, 0x00, 0x4, 0x20)]
    public class text_value_pair_reference_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "value", "", "", "")]
        public int value;
        [EditorMarkUp(EditorMarkUpFlags.None, "label string id", "", "", "")]
        public string_id label_string_id = (string_id)0;

        /// <summary>
        /// default_setting is bit value 1 in a uint, and a new entry starts with no bits set.
        /// </summary>
        [Flags]
        public enum b_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "default setting", "", "", "")]
            default_setting = 1,
        }
    }
}
