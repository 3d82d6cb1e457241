/*
 * Describes one permutation inside a variant region. It holds a flags byte, a probability, the
 * permutation name that labels the entry and a list of state entries, with padding between them.
 * Its nested flags enum defines a single bit.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    using System;
    using Mutation.Halo.TagGroups.Attributes;
    using Mutation.Halo.TagGroups.FieldTypes;

    [TagBlockDefinition(32, 156, 36, 0, 4, 32)]
    public class model_variant_permutation_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "flags")]
        public model_variant_permutation_block.b_flags flags;
        /// <summary>
        /// The range text (0,+inf) is passed to the editor markup; nothing in this class checks the
        /// value against it.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "probability", "(0,+inf)")]
        public float probability = 0;
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "permutation name")]
        public string_id permutation_name = 0;
        /// <summary>
        /// This 1-byte array and the 2-byte array below, like the 5- and 7-byte ones after states,
        /// each match the count in their Padding attributes.
        /// </summary>
        [Padding(PaddingType.Padding, 1)]
        public byte[] _padding0 = new byte[1];
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding1 = new byte[2];
        [EditorMarkUp(EditorMarkUpFlags.None, "states")]
        public tag_block<model_variant_state_block> states = new tag_block<model_variant_state_block>();
        [Padding(PaddingType.Padding, 5)]
        public byte[] _padding2 = new byte[5];
        [Padding(PaddingType.Padding, 7)]
        public byte[] _padding3 = new byte[7];

        /// <summary>
        /// Because of the Flags attribute, a stored 1 reads as copy_states_to_all_permutations and
        /// 0 as no flags set.
        /// </summary>
        [Flags]
        public enum b_flags : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "copy states to all permutations")]
            copy_states_to_all_permutations = 1 << 0,
        }
    }
}
