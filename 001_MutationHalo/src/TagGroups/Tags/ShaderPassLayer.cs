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
        Max = 22
    };
}
