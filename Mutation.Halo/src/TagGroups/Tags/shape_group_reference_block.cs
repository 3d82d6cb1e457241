/*
 * Groups three lists, each preceded by an Explanation: shape elements, model scene references and
 * bitmap references. The shapes list nests further, since each shape_block_reference_block holds
 * its own points list of point_block_reference_block. That gives a three-level chain from group to
 * shape to Point2d coordinates. All three lists are created in their initialisers, so none is null
 * on a new instance.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags{
	[Mutation.Halo.TagGroups.Attributes.TagBlockDefinitionAttribute(24, 24, 36, 0, 4, 64)]
    public class shape_group_reference_block
    {
        /// <summary>
        /// The Explanation fields carry no markup attribute and hold only a fixed title and text
        /// string each.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("Unused Debug Geometry Shapes", "This is the old way");

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"shapes", @"", @"", @"")]
        public tag_block<shape_block_reference_block> shapes = new tag_block<shape_block_reference_block>();

        public Explanation _explanationField1 = new Explanation("Model-Light Groups", "Specify commonly used model/light groups here");

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"model scene blocks", @"", @"", @"")]
        public tag_block<ui_model_scene_reference_block> model_scene_blocks = new tag_block<ui_model_scene_reference_block>();

        public Explanation _explanationField2 = new Explanation("Bitmaps", "Specify more flavor bitmaps here");

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"bitmap blocks", @"", @"", @"")]
        public tag_block<bitmap_block_reference_block> bitmap_blocks = new tag_block<bitmap_block_reference_block>();
    }
}
