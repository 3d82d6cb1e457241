namespace Mutation.Halo.TagGroups.Tags
{
    public enum FloatShaderExtern
    {
        none = 255,
        OBJECT_function_value = 0,
        LIGHT_object_falloff_value = 1,
        LIGHTMAP_object_ambient_factor = 2,
        OLD_FOG_atmospheric_max_density = 10,
        OLD_FOG_planar_max_density = 3,
        OLD_FOG_atmospheric_planar_blend_value = 4,
        OLD_FOG_object_atmospheric_density = 5,
        OLD_FOG_object_planar_density = 6,
        OLD_FOG_object_density = 7,
        OBJECT_model_alpha = 8,
        OBJECT_shadow_alpha = 9,
        pad3 = 11,
        pad3_scale = 12,
        pad_thai = 13,
        taco_salad = 14,
        anisotropic_binormal = 15,
        OBJECT_LIGHT_shadow_fade = 16,
        LIGHT_shadow_fade = 17,
        OLD_FOG_atmospheric_density = 18,
        OLD_FOG_planar_density = 19,
        /// <summary>
        /// old name: FOG_planar_density_inv
        /// </summary>
        OLD_FOG_planar_density_invert = 20,
        SHADER_lightmap_specular_brightness = 21,
        GLOBAL_lightmap_shadow_darkening = 22,
        LIGHTMAP_object_env_brightness = 23,
        /// <summary>
        /// Atmospheric fog
        /// </summary>
        FOG_atmospheric_max_density = 24,
        /// <summary>
        /// Atmospheric fog
        /// </summary>
        FOG_atmospheric_planar_blend = 25,
        /// <summary>
        /// Atmospheric fog
        /// </summary>
        FOG_atmospheric_planar_blend_adj_inv = 26,
        /// <summary>
        /// Atmospheric fog
        /// </summary>
        FOG_atmospheric_planar_blend_adj = 27,
        /// <summary>
        /// Atmospheric fog
        /// </summary>
        FOG_secondary_max_density = 28,
        /// <summary>
        /// Atmospheric fog
        /// </summary>
        FOG_atmospheric_secondary_blend = 29,
        /// <summary>
        /// Atmospheric fog
        /// </summary>
        FOG_atmospheric_secondary_blend_adj_inv = 30,
        /// <summary>
        /// Atmospheric fog
        /// </summary>
        FOG_atmospheric_secondary_blend_adj = 31,
        /// <summary>
        /// Atmospheric fog
        /// </summary>
        FOG_sky_density = 32,
        /// <summary>
        /// Planar fog
        /// </summary>
        FOG_planar_max_density = 33,
        /// <summary>
        /// Planar fog
        /// </summary>
        FOG_planar_eye_density = 34,
        /// <summary>
        /// Planar fog
        /// </summary>
        FOG_planar_eye_density_adj_inv = 35,
        /// <summary>
        /// Planar fog
        /// </summary>
        FOG_planar_eye_density_adj = 36,
        OBJECT_active_camo_amount = 37,
        OBJECT_super_camo_amount = 38,
        FOG_patchy_plane_d_w_ = 39,
        HUD_global_fade = 40,
        SCREEN_EFFECT_primary = 41,
        SCREEN_EFFECT_secondary = 42,
    }
}
