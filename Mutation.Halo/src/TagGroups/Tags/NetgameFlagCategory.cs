/*
 * Netgame flag categories by game type, numbered 0 to 7 in declaration order.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    public enum NetgameFlagCategory
    {
        CaptureTheFlag,
        Assault,
        Oddball,
        Race,
        Teleporter,
        HeadHunter,
        Territories,
        KingOfTheHill
    }
}
