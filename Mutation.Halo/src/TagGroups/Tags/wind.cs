/*
 * Declares the stored layouts for lite particle data, wind force shapes and the wind settings
 * root, with markup on each field for editor display. The lite particle system owns two child
 * lists, one of render data and one of update data, each holding its own per-particle records. The
 * padding arrays fill each record out to the size in its definition attribute, so field types,
 * their order and the array lengths must stay in step with those sizes.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;


namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(48, 48, 56, 0, 4, 1)]
    public class particle_system_lite_data_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "particles render data", "", "", "")]
        public tag_block<particles_render_data_block> particles_render_data = new tag_block<particles_render_data_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "particles other data", "", "", "")]
        public tag_block<particles_update_data_block> particles_other_data = new tag_block<particles_update_data_block>();
        [Padding(PaddingType.Padding, 32)]
        public byte[] _padding0 = new byte[32];
    }
    
    [TagBlockDefinition(20, 20, 20, 0, 4, 4096)]
    public class particles_render_data_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "position.x", "", "", "")]
        public float position_x;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "position.y", "", "", "")]
        public float position_y;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "position.z", "", "", "")]
        public float position_z;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "size", "", "", "")]
        public float size;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "color", "", "", "")]
        public ColorRgb color;
    }

    [TagBlockDefinition(32, 32, 32, 0, 4, 4096)]
    public class particles_update_data_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "velocity.x", "", "", "")]
        public float velocity_x;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "velocity.y", "", "", "")]
        public float velocity_y;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "velocity.z", "", "", "")]
        public float velocity_z;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "mass", "", "", "")]
        public float mass;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "creation time stamp", "", "", "")]
        public float creation_time_stamp;
        /// <summary>
        /// The five 4-byte floats above take 20 bytes, and these 12 bytes bring the record to the
        /// 32 stated in its definition attribute.
        /// </summary>
        [Padding(PaddingType.Padding, 12)]
        public byte[] _padding0 = new byte[12];
    }

    [TagBlockDefinition(24, 24, 24, 0, 4, 128)]
    public class gloal_wind_primitives_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "position", "", "", "")]
        public RealVector3d position;
        [EditorMarkUp(EditorMarkUpFlags.None, "radius", "", "", "")]
        public float radius;
        [EditorMarkUp(EditorMarkUpFlags.None, "strength", "", "", "")]
        public float strength;
        [EditorMarkUp(EditorMarkUpFlags.None, "wind primitive type", "", "", "")]
        public e_wind_primitive_type wind_primitive_type;
        /// <summary>
        /// The wind primitive type is short-sized, so these 2 bytes round that 2-byte field out to
        /// 4 bytes.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];
        /// <summary>
        /// Members take stored values 0 to 3 in declaration order, so vortex is 0 and explosion is
        /// 3, and reordering or inserting a member would change what existing stored values mean.
        /// </summary>
        public enum e_wind_primitive_type
            : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "vortex", "", "", "")]
            vortex,
            [EditorMarkUp(EditorMarkUpFlags.None, "gust", "", "", "")]
            gust,
            [EditorMarkUp(EditorMarkUpFlags.None, "implosion", "", "", "")]
            implosion,
            [EditorMarkUp(EditorMarkUpFlags.None, "explosion", "", "", "")]
            explosion,
        };
    }

    /// <summary>
    /// Carrying both a group and a block definition, this class is the root record of the wind
    /// group rather than a nested block.
    /// </summary>
    [TagGroupDefinition(64, 64, 64, 0, "wind", "", "wind")]
    [TagBlockDefinition(64, 64, 64, 0, 4, 1)]
    public class wind_block : TagInstance
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "velocity", "world units", "the wind magnitude in the weather region scales the wind between these bounds", "")]
        public RealBounds velocity;
        [EditorMarkUp(EditorMarkUpFlags.None, "variation area", "", "the wind direction varies inside a box defined by these angles on either side of the direction from the weather region.", "")]
        public RealEulerAngle2d variation_area;
        [EditorMarkUp(EditorMarkUpFlags.None, "local variation weight", "", "", "")]
        public float local_variation_weight;
        [EditorMarkUp(EditorMarkUpFlags.None, "local variation rate", "", "", "")]
        public float local_variation_rate;
        [EditorMarkUp(EditorMarkUpFlags.None, "damping", "", "", "")]
        public float damping;
        /// <summary>
        /// Any field added here must take its bytes from this padding, shrinking the array by the
        /// same count so the record stays at 64 bytes.
        /// </summary>
        [Padding(PaddingType.Padding, 36)]
        public byte[] _padding0 = new byte[36];
    }
}
