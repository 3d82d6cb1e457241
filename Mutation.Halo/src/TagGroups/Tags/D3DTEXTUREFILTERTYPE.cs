/*
 * Texture filter modes numbered 0 to 5 in order; D3DTEXF_MAX, at 6, equals their count.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    public enum D3DTEXTUREFILTERTYPE
    {
        D3DTEXF_NONE,
        D3DTEXF_POINT,
        D3DTEXF_LINEAR,
        D3DTEXF_ANISOTROPIC,
        D3DTEXF_QUINCUNX,
        D3DTEXF_GAUSSIANCUBIC,
        D3DTEXF_MAX
    }
}
