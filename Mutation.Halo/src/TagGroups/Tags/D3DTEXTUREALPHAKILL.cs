/*
 * Alpha-kill texture setting where disabled is 0 and enabled is 4, not 1.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    public enum D3DTEXTUREALPHAKILL
    {
        D3DTALPHAKILL_DISABLE,
        D3DTALPHAKILL_ENABLE = 4
    }
}
