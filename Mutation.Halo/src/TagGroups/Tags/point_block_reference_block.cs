/*
 * Holds a single Point2d. shape_block_reference_block keeps a list of these in its points field,
 * so each element is one point of that shape.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags{
	[Mutation.Halo.TagGroups.Attributes.TagBlockDefinitionAttribute(4, 4, 4, 0, 4, 16)]
    public class point_block_reference_block
    {
        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"coordinates", @"", @"", @"")]
        public Point2d coordinates;
    }
}
