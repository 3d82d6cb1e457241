/*
 * Names the three-component shader externs, each with an explicit value from 0 to 41, with no gaps
 * or repeats. They cover eye and light vectors, object colors, lightmap terms, fog colors and HUD
 * colors.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    public enum Vector3ShaderExtern
    {
        /// <summary>
        /// Values 0 to 2 cover the eye's forward, right and up vectors.
        /// </summary>
        GLOBAL_eye_forward_vector__Z_ = 0,
        GLOBAL_eye_right_vector__X_ = 1,
        GLOBAL_eye_up_vector__Y_ = 2,
        /// <summary>
        /// Primary and secondary change colors are 3 and 4, while tertiary and quaternary come
        /// later at 21 and 22, so the four are not contiguous.
        /// </summary>
        OBJECT_change_color_primary = 3,
        OBJECT_change_color_secondary = 4,
        LIGHT_diffuse_color = 5,
        LIGHT_specular_color = 6,
        LIGHT_forward_vector__Z_ = 7,
        LIGHT_right_vector__X_ = 8,
        LIGHT_up_vector__Y_ = 9,
        LIGHT_object_relative_forward_vector__Z_ = 10,
        LIGHT_object_relative_right_vector__X_ = 11,
        LIGHT_object_relative_up_vector__Y_ = 12,
        LIGHT_object_gel_color = 13,
        LIGHTMAP_object_direct_vector = 14,
        LIGHTMAP_object_direct_color = 15,
        LIGHTMAP_object_indirect_vector = 16,
        LIGHTMAP_object_indirect_color = 17,
        OLD_FOG_atmospheric_color = 18,
        OLD_FOG_planar_color = 19,
        OLD_FOG_object_color = 20,
        OBJECT_change_color_tertiary = 21,
        OBJECT_change_color_quaternary = 22,
        LIGHTMAP_object_specular_color = 23,
        LIGHTMAP_object_ambient_color = 24,
        /// <summary>
        /// Atmospheric fog
        /// </summary>
        FOG_atmospheric_color = 25,
        /// <summary>
        /// Atmospheric fog
        /// </summary>
        FOG_atmospheric_color_adj = 26,
        /// <summary>
        /// Atmospheric fog
        /// </summary>
        FOG_secondary_color = 27,
        /// <summary>
        /// Atmospheric fog
        /// </summary>
        FOG_secondary_color_adj = 28,
        /// <summary>
        /// Atmospheric fog
        /// </summary>
        FOG_sky_color = 29,
        /// <summary>
        /// Atmospheric fog
        /// </summary>
        FOG_sky_color_adj = 30,
        /// <summary>
        /// Planar fog
        /// </summary>
        FOG_planar_color = 31,
        /// <summary>
        /// Planar fog
        /// </summary>
        FOG_planar_color_adj = 32,
        HUD_waypoint_primary_color = 33,
        HUD_waypoint_secondary_color = 34,
        /// <summary>
        /// Has its own value, 35, separate from LIGHTMAP_object_specular_color at 23; both members
        /// stay in the enum.
        /// </summary>
        LIGHTMAP_object_specular_color_times_one_half = 35,
        /// <summary>
        /// The four HUD custom colors take consecutive values 36 to 39.
        /// </summary>
        HUD_custom_color_1 = 36,
        HUD_custom_color_2 = 37,
        HUD_custom_color_3 = 38,
        HUD_custom_color_4 = 39,
        OBJECT_active_camo_RGB = 40,
        /// <summary>
        /// Highest value, 41, and last in declaration order.
        /// </summary>
        FOG_patchy_plane_n_xyz_ = 41
    }
}
