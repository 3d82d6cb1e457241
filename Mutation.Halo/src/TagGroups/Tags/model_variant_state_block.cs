/*
 * Describes one state entry of a permutation. It holds property flags, the state it applies to, an
 * initial probability and a permutation name. It also holds a looping effect reference together
 * with a marker name. Two nested enums give the flag bits and the selectable states.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    using System;
    using Mutation.Halo.TagGroups.Attributes;
    using Mutation.Halo.TagGroups.FieldTypes;

    [TagBlockDefinition(24, 272, 32, 1, 4, 10)]
    public class model_variant_state_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "property flags")]
        public model_variant_state_block.b_property_flags property_flags;
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "state")]
        public model_variant_state_block.e_state state;
        [EditorMarkUp(EditorMarkUpFlags.None, "initial probability")]
        public float initial_probability = 0;
        [EditorMarkUp(EditorMarkUpFlags.None, "permutation name")]
        public string_id permutation_name = 0;
        /// <summary>
        /// One padding byte sits between the permutation name and the looping effect reference.
        /// </summary>
        [Padding(PaddingType.Padding, 1)]
        public byte[] _padding0 = new byte[1];
        [EditorMarkUp(EditorMarkUpFlags.None, "looping effect", "", "played while the model is in this state")]
        [TagReference("effe")]
        public TagReference looping_effect = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "looping effect marker name")]
        public string_id looping_effect_marker_name = 0;

        /// <summary>
        /// Each member is a single bit, so flags combine by OR: blurred with shielded stores 5, and
        /// all three together store 7.
        /// </summary>
        [Flags]
        public enum b_property_flags : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "blurred")]
            blurred = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "hella blurred")]
            hella_blurred = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "shielded")]
            shielded = 1 << 2,
        }

        public enum e_state : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "default")]
            @default,
            [EditorMarkUp(EditorMarkUpFlags.None, "minor damage")]
            minor_damage,
            [EditorMarkUp(EditorMarkUpFlags.None, "medium damage")]
            medium_damage,
            [EditorMarkUp(EditorMarkUpFlags.None, "major damage")]
            major_damage,
            [EditorMarkUp(EditorMarkUpFlags.None, "destroyed")]
            destroyed,
        }
    }
}
