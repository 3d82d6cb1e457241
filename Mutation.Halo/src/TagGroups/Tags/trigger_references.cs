/*
 * Links one trigger by its index in triggers_block, with a flag whose label, not, negates the
 * trigger, followed by two bytes of padding.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(8, 8, 8, 0, 4, 10)]
    public class trigger_references
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "Trigger flags")]
        public b_trigger_flags trigger_flags;

        /// <summary>
        /// Starts at -1, outside any valid index, and is the field that names the entry in the
        /// editor.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "trigger")]
        [BlockIndex("triggers_block")]
        public short trigger = -1;

        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];

        [Flags]
        public enum b_trigger_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "not")]
            @not = 1 << 0,
        }
    }
}
