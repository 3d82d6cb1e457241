/*
 * Lists one sound the animation graph can refer to, with a flags word restricting where it plays
 * and a tag reference limited to the snd! group, then two padding bytes. Its layout and flag
 * values match animation_graph_effect_reference_block.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(12, 12, 20, 0, 4, 512)]
    public class animation_graph_sound_reference_block
    {
        /// <summary>
        /// Powers of two from 1 to 32 in an Int16, so restrictions combine; forward_only |
        /// reverse_only, for instance, is 48.
        /// </summary>
        [Flags()]
        public enum b_flags :
            Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "allow on player", "", "", "")]
            allow_on_player = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "left arm only", "", "", "")]
            left_arm_only = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "right arm only", "", "", "")]
            right_arm_only = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "first-person only", "", "", "")]
            first_person_only = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "forward only", "", "", "")]
            forward_only = 16,
            [EditorMarkUp(EditorMarkUpFlags.None, "reverse only", "", "", "")]
            reverse_only = 32,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;

        [EditorMarkUp(EditorMarkUpFlags.BlockName, "sound", "", "", "")]
        [TagReference("snd!")]
        public TagReference sound = new TagReference();

        [Padding(PaddingType.Padding, 2)]
        public Byte[] _padding0 = new Byte[2];
    }
}
