/*
 * Holds one keyframe element: a start transition index, an alpha value and a 3D position.
 * persistent_background_animation_block keeps a list of these as its interpolated keyframes.
 * Nothing here checks ranges, so alpha and the index accept any float or int.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags{
	[Mutation.Halo.TagGroups.Attributes.TagBlockDefinitionAttribute(20, 20, 20, 0, 4, 64)]
    public class background_animation_keyframe_reference_block
    {
        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"start transition index", @"", @"", @"")]
        public int start_transition_index;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"alpha", @"", @"", @"")]
        public float alpha;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"position", @"", @"", @"")]
        public RealPoint3d position;
    }
}
