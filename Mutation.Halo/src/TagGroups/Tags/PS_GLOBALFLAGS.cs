/*
 * Texture-mode adjust setting, where 0 means no adjust and 1 means adjust.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    public enum PS_GLOBALFLAGS
    {
        PS_GLOBALFLAGS_NO_TEXMODE_ADJUST,
        PS_GLOBALFLAGS_TEXMODE_ADJUST
    }
}
