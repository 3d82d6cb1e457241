/*
 * Names the integer shader externs, numbered 0 to 7 by declaration order, so inserting a member
 * renumbers every later one.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    public enum IntegerShaderExtern
    {
        LIGHT_overbrighten_diffuse_shift,
        LIGHT_overbrighten_specular_shift,
        LIGHT_diffuse_contrast,
        LIGHT_specular_gel,
        SHADER_specular_type,
        SHADER_lightmap_type,
        LIGHT_specular_enabled,
        LIGHT_definition_specular_enabled
    }
}
