/*
 * Describes one lighting record: an ambient color, a shadow direction with accuracy and opacity
 * values, a primary and a secondary color each followed by its direction, and an sh index. Two
 * padding bytes close the row. Every labeled field is editable.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(84, 84, 84, 0, 4, 1)]
    public class render_lighting_struct_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "ambient", "", "", "")]
        public RealColorRgb ambient;

        [EditorMarkUp(EditorMarkUpFlags.None, "shadow direction", "", "", "")]
        public RealVector3d shadow_direction;

        [EditorMarkUp(EditorMarkUpFlags.None, "lighting_accuracy", "", "", "")]
        public float lighting_accuracy;

        [EditorMarkUp(EditorMarkUpFlags.None, "shadow opacity", "", "", "")]
        public float shadow_opacity;

        /// <summary>
        /// Primary and secondary lighting use the same pattern: a color field first, then its
        /// direction vector.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "primary direction color", "", "", "")]
        public RealColorRgb primary_direction_color;

        [EditorMarkUp(EditorMarkUpFlags.None, "primary direction", "", "", "")]
        public RealVector3d primary_direction;

        [EditorMarkUp(EditorMarkUpFlags.None, "secondary direction color", "", "", "")]
        public RealColorRgb secondary_direction_color;

        [EditorMarkUp(EditorMarkUpFlags.None, "secondary direction", "", "", "")]
        public RealVector3d secondary_direction;

        /// <summary>
        /// Signed 16-bit index; together with the 2 padding bytes after it, it fills 4 bytes at the
        /// end of the row.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "sh index", "", "", "")]
        public short sh_index;

        /// <summary>
        /// Unlabeled; the array length, 2, matches the count in the padding attribute.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];
    }
}
