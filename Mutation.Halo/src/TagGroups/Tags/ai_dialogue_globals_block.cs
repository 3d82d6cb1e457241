/*
 * Declares the AI dialogue globals tag as four tag blocks with a fixed 12-byte gap, and has no raw
 * data handling of its own.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagGroupDefinition(44, 44, 60, 0, "adlg", "", "ai_dialogue_globals")]
    [TagBlockDefinition(44, 44, 60, 0, 4, 1)]
    public class ai_dialogue_globals_block
        : TagInstance
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "vocalizations", "", "", "")]
        public tag_block<vocalization_definitions_block_0> vocalizations = new tag_block<vocalization_definitions_block_0>();
        [EditorMarkUp(EditorMarkUpFlags.None, "patterns", "", "", "")]
        public tag_block<vocalization_patterns_block> patterns = new tag_block<vocalization_patterns_block>();
        /// <summary>
        /// Twelve reserved bytes sit between patterns and dialogue data, and the array length
        /// matches the count given in the attribute.
        /// </summary>
        [Padding(PaddingType.Padding, 12)]
        public byte[] _padding0 = new byte[12];
        [EditorMarkUp(EditorMarkUpFlags.None, "dialogue data", "", "", "")]
        public tag_block<dialogue_data_block> dialogue_data = new tag_block<dialogue_data_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "involuntary data", "", "", "")]
        public tag_block<involuntary_data_block> involuntary_data = new tag_block<involuntary_data_block>();
    }
}
