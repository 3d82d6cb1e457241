/*
 * Defines two blocks for environment shaders. shader_properties_block groups lightmap colours,
 * scale values and four bitmap references, and every one of its fields is marked ReadOnly in the
 * editor. long_block wraps a single bitmap group index that starts with every bit set rather than
 * zero.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    #region shader_properties_block
    /// <summary>
    /// Lightmap colour and scalar values, followed by four bitmap references. Every field carries
    /// ReadOnly markup.
    /// </summary>
    [Attributes.TagBlockDefinition(80, 80, 112, 0, 4, 1)]
    public class shader_properties_block
    {
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "lightmap emissive color", "", "", "")]
        public RealColorRgb lightmap_emissive_color;
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "lightmap emissive power", "", "", "")]
        public float lightmap_emissive_power;
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "lightmap resolution scale", "", "", "")]
        public float lightmap_resolution_scale;
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "lightmap half life", "", "", "")]
        public float lightmap_half_life;
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "lightmap diffuse scale", "", "", "")]
        public float lightmap_diffuse_scale;
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "lightmap transparent color", "", "", "")]
        public RealColorRgb lightmap_transparent_color;
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "lightmap transparent alpha", "", "", "")]
        public float lightmap_transparent_alpha;
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "lightmap foliage scale", "", "", "")]
        public float lightmap_foliage_scale;
        /// <summary>
        /// The TagReference("bitm") attribute ties each of the four references to the bitm group.
        /// Each starts as a new TagReference rather than null.
        /// </summary>
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "diffuse map", "", "", "")]
        [Attributes.TagReference("bitm")]
        public FieldTypes.TagReference diffuse_map = new FieldTypes.TagReference();
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "lightmap emissive map", "", "", "")]
        [Attributes.TagReference("bitm")]
        public FieldTypes.TagReference lightmap_emissive_map = new FieldTypes.TagReference();
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "alphatest map", "", "", "")]
        [Attributes.TagReference("bitm")]
        public FieldTypes.TagReference alphatest_map = new FieldTypes.TagReference();
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "translucent map", "", "", "")]
        [Attributes.TagReference("bitm")]
        public FieldTypes.TagReference translucent_map = new FieldTypes.TagReference();
    }
    #endregion

    #region long_block
    /// <summary>
    /// A block holding a single datum index.
    /// </summary>
    [Attributes.TagBlockDefinition(4, 4, 4, 0, 4, 5)]
    public class long_block
    {
        /// <summary>
        /// Starts at 0xFFFFFFFF with all bits set, not zero, through an explicit cast from uint.
        /// The special-case attribute marks it as a post-processed datum index.
        /// </summary>
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "bitmap group index", "", "", "")]
        [Attributes.HEKSpecialCaseAttribute(Attributes.HEKSpecialCase.PostprocessedDatumIndex)]
        public datum_index bitmap_group_index = (datum_index)0xFFFFFFFFu;
    }
    #endregion
}
