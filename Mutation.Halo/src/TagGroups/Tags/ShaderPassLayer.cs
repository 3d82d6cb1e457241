/*
 * Shader pass layers stored in a short, with explicit values 1 to 21 and Max at 22. A second set
 * of names aliases the same values, and the two geometry-lighting layers fill 4 and 9.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    public enum ShaderPassLayer : short
    {
        texaccum = 1,
        overlay = 2,
        lightmap_indirect = 3,
        sh_prt = 5,
        water_edge_blend = 6,
        self_illumination = 7,
        environment_map = 8,
        shadow_generate = 10,
        shadow_apply = 11,
        diffuse = 12,
        specular = 13,
        light_albedo = 14,
        transparent = 15,
        fog = 16,
        bloom = 17,
        active_camo = 18,
        active_camo_stencil_modulate = 19,
        decal = 20,
        hologram = 21,
        /// <summary>
        /// Max, at 22, lies above every layer, including the two geometry-lighting values declared
        /// after it.
        /// </summary>
        Max = 22,
        // Names the renderer uses for the same layers.
        Texaccum = texaccum,
        /// <summary>
        /// Albedo aliases overlay at 2, and WaterMask below aliases water_edge_blend at 6, even
        /// though the names differ.
        /// </summary>
        Albedo = overlay,
        LightmapIndirect = lightmap_indirect,
        ShPrt = sh_prt,
        WaterMask = water_edge_blend,
        SelfIllumination = self_illumination,
        EnvironmentMap = environment_map,
        ShadowGenerate = shadow_generate,
        ShadowApply = shadow_apply,
        Diffuse = diffuse,
        Specular = specular,
        LightAlbedo = light_albedo,
        Transparent = transparent,
        Fog = fog,
        Bloom = bloom,
        ActiveCamo = active_camo,
        ActiveCamoStencilModulate = active_camo_stencil_modulate,
        Decal = decal,
        Hologram = hologram,
        // Layers the structure bsp draws its geometry lighting in; they take the two numbers no
        // shader layer uses.
        geometry_lighting = 4,
        geometry_lighting_per_pixel = 9
    };
}
