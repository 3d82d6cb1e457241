/*
 * Describes one named trigger: a latch flag, an OR or AND combination rule, padding, and a block
 * of order_completion_condition entries.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(48, 48, 52, 0, 4, 256)]
    public class triggers_block
    {
        [Flags]
        public enum b_trigger_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "Latch ON when triggered", "")]
            latch_on_when_triggered = 1 << 0
        }

        /// <summary>
        /// Only this field carries the BlockName markup flag, which marks name as the name of the
        /// block entry.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "")]
        public String32 name;

        [EditorMarkUp(EditorMarkUpFlags.None, "trigger flags", "")]
        public b_trigger_flags trigger_flags;

        /// <summary>
        /// OR is 0 and AND is 1, so a new trigger defaults to OR; the 2-byte padding after it
        /// brings this short up to 4 bytes.
        /// </summary>
        public enum e_combination_rule : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "OR", "")]
            @or = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "AND", "")]
            @and = 1
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "combination rule", "")]
        public e_combination_rule combination_rule;

        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];

        /// <summary>
        /// A 24-byte array of type Useless, sized to match its attribute.
        /// </summary>
        [Padding(PaddingType.Useless, 24)]
        public byte[] _padding1 = new byte[24];

        /// <summary>
        /// Created empty at construction, so conditions is never null on a new trigger.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "conditions", "")]
        public tag_block<order_completion_condition> conditions = new tag_block<order_completion_condition>();
    }
}
