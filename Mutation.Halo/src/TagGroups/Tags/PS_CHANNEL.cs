/*
 * Channel selector where RGB and BLUE both have value 0, and ALPHA is 16.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    public enum PS_CHANNEL
    {
        PS_CHANNEL_RGB,
        PS_CHANNEL_BLUE = 0,
        PS_CHANNEL_ALPHA = 16
    }
}
