/*
 * Holds a starting pose entry: a rotation kept as four short components, plus a default position
 * vector and a scale, all editable and all starting at zero.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    using Mutation.Halo.TagGroups.Attributes;
    using Mutation.Halo.TagGroups.FieldTypes;

    [TagBlockDefinition(24, 24, 24, 0, 4, -1)]
    public class animation_graph_starting_point_block
    {
        /// <summary>
        /// The four rotation parts are whole-number shorts, not floats like the position and scale
        /// below, so any value written here must fit between -32768 and 32767.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "rotation x")]
        public short rotation_x = 0;
        [EditorMarkUp(EditorMarkUpFlags.None, "rotation y")]
        public short rotation_y = 0;
        [EditorMarkUp(EditorMarkUpFlags.None, "rotation z")]
        public short rotation_z = 0;
        [EditorMarkUp(EditorMarkUpFlags.None, "rotation w")]
        public short rotation_w = 0;
        [EditorMarkUp(EditorMarkUpFlags.None, "default position")]
        public RealVector3d default_position;
        [EditorMarkUp(EditorMarkUpFlags.None, "default scale")]
        public float default_scale = 0;
    }
}
