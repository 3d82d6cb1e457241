/*
 * Pairs an animation period in milliseconds with a list of
 * background_animation_keyframe_reference_block elements, separated by four padding bytes. The
 * list is created in its initialiser, so a new instance has a non-null list and a period of zero.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags{
	[Mutation.Halo.TagGroups.Attributes.TagBlockDefinitionAttribute(16, 16, 20, 0, 4, 100)]
    public class persistent_background_animation_block
    {
        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"animation period", @"milliseconds", @"", @"")]
        public int animation_period;

        /// <summary>
        /// The attribute count and the array length are both 4 and stay equal only if edited
        /// together.
        /// </summary>
        [Mutation.Halo.TagGroups.Attributes.PaddingAttribute(Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 4)]
        public byte[] _padding0 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"interpolated keyframes", @"", @"", @"")]
        public tag_block<background_animation_keyframe_reference_block> interpolated_keyframes = new tag_block<background_animation_keyframe_reference_block>();
    }
}
