/*
 * Declares a lighting environment sample as a tag block. It holds a read-only sample point, then
 * 27 read-only float coefficients laid out as nine red, nine green and nine blue. These are
 * followed by editable light, rotation, bump, tint and procedural-override settings. Two
 * short-backed enums nested in the class give the override mode and a lock flag. The class has no
 * logic of its own, and every value field starts at its type's default on a new instance.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    using System;
    using Mutation.Halo.TagGroups;
    using Mutation.Halo.TagGroups.Attributes;
    using Mutation.Halo.TagGroups.FieldTypes;
    
    
    [TagBlockDefinition(220, 220, 220, 0, 4, 1024)]
    public class structure_lightmap_lighting_environment_block
    {
        
        /// <summary>
        /// Read-only in the editor, like each of the 27 coefficients after it. From
        /// mean_incoming_light_direction onward, the fields are editable.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sample_point", "", "", "")]
        public RealPoint3d sample_point;
        
        /// <summary>
        /// Each channel has nine separate float fields that share one editor label. The first has
        /// no suffix and the rest are numbered 1 through 8. Only the field names distinguish them,
        /// so renaming or reordering them must keep the nine-per-channel grouping intact.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "red coefficient", "", "", "")]
        public float red_coefficient;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "red coefficient", "", "", "")]
        public float red_coefficient1;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "red coefficient", "", "", "")]
        public float red_coefficient2;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "red coefficient", "", "", "")]
        public float red_coefficient3;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "red coefficient", "", "", "")]
        public float red_coefficient4;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "red coefficient", "", "", "")]
        public float red_coefficient5;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "red coefficient", "", "", "")]
        public float red_coefficient6;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "red coefficient", "", "", "")]
        public float red_coefficient7;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "red coefficient", "", "", "")]
        public float red_coefficient8;
        
        /// <summary>
        /// Green uses the same nine-field pattern as red, from green_coefficient through
        /// green_coefficient8.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "green coefficient", "", "", "")]
        public float green_coefficient;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "green coefficient", "", "", "")]
        public float green_coefficient1;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "green coefficient", "", "", "")]
        public float green_coefficient2;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "green coefficient", "", "", "")]
        public float green_coefficient3;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "green coefficient", "", "", "")]
        public float green_coefficient4;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "green coefficient", "", "", "")]
        public float green_coefficient5;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "green coefficient", "", "", "")]
        public float green_coefficient6;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "green coefficient", "", "", "")]
        public float green_coefficient7;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "green coefficient", "", "", "")]
        public float green_coefficient8;
        
        /// <summary>
        /// The blue coefficients close the read-only run with the same nine-field pattern.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "blue coefficient", "", "", "")]
        public float blue_coefficient;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "blue coefficient", "", "", "")]
        public float blue_coefficient1;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "blue coefficient", "", "", "")]
        public float blue_coefficient2;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "blue coefficient", "", "", "")]
        public float blue_coefficient3;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "blue coefficient", "", "", "")]
        public float blue_coefficient4;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "blue coefficient", "", "", "")]
        public float blue_coefficient5;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "blue coefficient", "", "", "")]
        public float blue_coefficient6;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "blue coefficient", "", "", "")]
        public float blue_coefficient7;
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "blue coefficient", "", "", "")]
        public float blue_coefficient8;
        
        /// <summary>
        /// Both the mean incoming direction and the bump direction are RealVector3d values. Nothing
        /// here normalizes them.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "mean incoming light direction", "", "", "")]
        public RealVector3d mean_incoming_light_direction;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "incoming light intensity", "", "", "")]
        public RealPoint3d incoming_light_intensity;
        
        /// <summary>
        /// Stored as a plain int index with no range check in this class.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "specular bitmap index", "", "", "")]
        public int specular_bitmap_index;
        
        /// <summary>
        /// The rotation axis and rotation speed are separate fields: a vector and a float.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "rotation axis", "", "", "")]
        public RealVector3d rotation_axis;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "rotation speed", "", "", "")]
        public float rotation_speed;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "bump direction", "", "", "")]
        public RealVector3d bump_direction;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "color tint", "", "", "")]
        public RealColorRgb color_tint;
        
        /// <summary>
        /// With no initializer, a new instance holds 0, which is no_overide. The other seven
        /// members select a sky or light model.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "procedural override", "", "", "")]
        public @e_procedural_override procedural_override;
        
        /// <summary>
        /// Starts at 0 with no flag set. Setting lock_values gives 1.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public @b_flags flags;
        
        /// <summary>
        /// The first procedural parameter is a three-component vector.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "procedural param0", "", "", "")]
        public RealVector3d procedural_param0;
        
        /// <summary>
        /// The second procedural parameter is split into a three-component vector and a separate w
        /// float. Together they make four components held as two fields.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "procedural param1.xyz", "", "", "")]
        public RealVector3d procedural_param1_xyz;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "procedural param1.w", "", "", "")]
        public float procedural_param1_w;
        
        /// <summary>
        /// Bitwise flags enum in a short. Only bit value 1 is defined.
        /// </summary>
        [Flags()]
        public enum b_flags : short
        {
            
            [EditorMarkUp(EditorMarkUpFlags.None, "lock values", "", "", "")]
            lock_values = 1,
        }
        
        /// <summary>
        /// Explicit values 0 to 7 stored as a short. Renumbering a member would change how existing
        /// stored values are read.
        /// </summary>
        public enum e_procedural_override : short
        {
            
            [EditorMarkUp(EditorMarkUpFlags.None, "no overide", "", "", "")]
            no_overide = 0,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "CIE clear sky", "", "", "")]
            cie_clear_sky = 1,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "CIE partly cloudy", "", "", "")]
            cie_partly_cloudy = 2,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "CIE cloudy", "", "", "")]
            cie_cloudy = 3,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "directional light", "", "", "")]
            directional_light = 4,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "cone light", "", "", "")]
            cone_light = 5,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "sphere light", "", "", "")]
            sphere_light = 6,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "hemisphere light", "", "", "")]
            hemisphere_light = 7,
        }
    }
}
