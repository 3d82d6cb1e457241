/*
 * Color-key operations numbered 0 to 3; MAX, at 4, equals their count rather than naming an
 * operation.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    public enum D3DTEXTURECOLORKEYOP
    {
        D3DTCOLORKEYOP_DISABLE,
        D3DTCOLORKEYOP_ALPHA,
        D3DTCOLORKEYOP_RGBA,
        D3DTCOLORKEYOP_KILL,
        D3DTCOLORKEYOP_MAX
    }
}
