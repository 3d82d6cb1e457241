/*
 * Describes one particle-system emitter. A shape enum picks the emission pattern, a point and a 2D
 * angle place and aim it, and a tag reference names the particle physics. A run of property
 * structs then gives emission rate, lifespan, velocity, angular velocity, size, tint, alpha,
 * emission radius and emission angle. Each Explanation field carries the label and unit text for
 * the property after it. The reference and every property struct are created at construction, so
 * none of them starts out null.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(184, 184, 228, 0, 4, 8)] // size = 184, 4 bit align
    public class particle_system_emitter_definition_block
    {
                /// <summary>
                /// Stored as a 4-byte int whose values come from declaration order, so inserting or
                /// moving a member would renumber every later shape.
                /// </summary>
                [EditorMarkUp(EditorMarkUpFlags.None, "emission shape")]
        public e_emission_shape emission_shape;        
                [EditorMarkUp(EditorMarkUpFlags.None, "translational offset")]
        public RealPoint3d translational_offset;
                [EditorMarkUp(EditorMarkUpFlags.None, "relative direction", "", "particle initial velocity direction relative to the location's forward")]
        public RealEulerAngle2d relative_direction;
                /// <summary>
                /// The attribute tags this reference with the pmov group; the field starts as an
                /// empty TagReference rather than null.
                /// </summary>
                [EditorMarkUp(EditorMarkUpFlags.None, "particle physics")]
                [TagReference("pmov")]
        public TagReference particle_physics = new TagReference();
        /// <summary>
        /// Emission rate is counted per tick, while lifespan, velocity and angular velocity below
        /// are per second, so neighbouring properties use different time units.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("particle emission rate (particles/tick)", "");
                [EditorMarkUp(EditorMarkUpFlags.None, "particle emission rate")]
                [TagStruct("PRPS")]
        public particle_property_scalar_struct_new_block particle_emission_rate = new particle_property_scalar_struct_new_block();
        public Explanation _explanationField1 = new Explanation("particle lifespan(seconds)", "");
                [EditorMarkUp(EditorMarkUpFlags.None, "particle lifespan")]
                [TagStruct("PRPS")]
        public particle_property_scalar_struct_new_block particle_lifespan = new particle_property_scalar_struct_new_block();
        public Explanation _explanationField2 = new Explanation("particle velocity(world units/second)", "");
                [EditorMarkUp(EditorMarkUpFlags.None, "particle velocity")]
                [TagStruct("PRPS")]
        public particle_property_scalar_struct_new_block particle_velocity = new particle_property_scalar_struct_new_block();
        public Explanation _explanationField3 = new Explanation("particle angular velocity(degrees/second)", "");
                [EditorMarkUp(EditorMarkUpFlags.None, "particle angular velocity")]
                [TagStruct("PRPS")]
        public particle_property_scalar_struct_new_block particle_angular_velocity = new particle_property_scalar_struct_new_block();
        public Explanation _explanationField4 = new Explanation("particle size(world units)", "");
                [EditorMarkUp(EditorMarkUpFlags.None, "particle size")]
                [TagStruct("PRPS")]
        public particle_property_scalar_struct_new_block particle_size = new particle_property_scalar_struct_new_block();
        /// <summary>
        /// Tint is the only property here that uses the PRPC color struct; every other property
        /// uses the PRPS scalar struct.
        /// </summary>
        public Explanation _explanationField5 = new Explanation("particle tint", "");
                [EditorMarkUp(EditorMarkUpFlags.None, "particle tint")]
                [TagStruct("PRPC")]
        public particle_property_color_struct_new_block particle_tint = new particle_property_color_struct_new_block();
        /// <summary>
        /// Alpha is kept as its own scalar property, separate from the color tint above.
        /// </summary>
        public Explanation _explanationField6 = new Explanation("particle alpha", "");
                [EditorMarkUp(EditorMarkUpFlags.None, "particle alpha")]
                [TagStruct("PRPS")]
        public particle_property_scalar_struct_new_block particle_alpha = new particle_property_scalar_struct_new_block();
        /// <summary>
        /// A heading-only explanation that groups the emission radius and emission angle properties
        /// after it.
        /// </summary>
        public Explanation _explanationField7 = new Explanation("EMISSION SETTINGS", "");
        public Explanation _explanationField8 = new Explanation("emission radius(world units)", "");
                [EditorMarkUp(EditorMarkUpFlags.None, "emission radius")]
                [TagStruct("PRPS")]
        public particle_property_scalar_struct_new_block emission_radius = new particle_property_scalar_struct_new_block();
        public Explanation _explanationField9 = new Explanation("emission angle(degrees)", "");
                [EditorMarkUp(EditorMarkUpFlags.None, "emission angle")]
                [TagStruct("PRPS")]
        public particle_property_scalar_struct_new_block emission_angle = new particle_property_scalar_struct_new_block();
        /// <summary>
        /// Eight trailing padding bytes complete the block's declared 184-byte size; removing them
        /// would shrink the record.
        /// </summary>
        [Padding(PaddingType.Padding, 8)] public byte[] _padding0 = new byte[8];
        public enum e_emission_shape:int
        {
                        [EditorMarkUp(EditorMarkUpFlags.None, "sprayer")]
            sprayer,
                        [EditorMarkUp(EditorMarkUpFlags.None, "disc")]
            disc,
                        [EditorMarkUp(EditorMarkUpFlags.None, "globe")]
            globe,
                        [EditorMarkUp(EditorMarkUpFlags.None, "implode")]
            implode,
                        [EditorMarkUp(EditorMarkUpFlags.None, "tube")]
            tube,
                        [EditorMarkUp(EditorMarkUpFlags.None, "halo")]
            halo,
                        [EditorMarkUp(EditorMarkUpFlags.None, "impact contour")]
            impact_contour,
                        [EditorMarkUp(EditorMarkUpFlags.None, "impact area")]
            impact_area,
                        [EditorMarkUp(EditorMarkUpFlags.None, "debris")]
            debris,
                        [EditorMarkUp(EditorMarkUpFlags.None, "line")]
            line,
        }
    }
}
