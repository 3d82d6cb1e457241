/*
 * Dot-product mappings numbered 0 to 4 in order; HILO_HEMISPHERE then jumps to 7, leaving 5 and 6
 * unnamed.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    public enum PS_DOTMAPPING
    {
        PS_DOTMAPPING_ZERO_TO_ONE,
        PS_DOTMAPPING_MINUS1_TO_1_D3D,
        PS_DOTMAPPING_MINUS1_TO_1_GL,
        PS_DOTMAPPING_MINUS1_TO_1,
        PS_DOTMAPPING_HILO_1,
        PS_DOTMAPPING_HILO_HEMISPHERE = 7
    }
}
