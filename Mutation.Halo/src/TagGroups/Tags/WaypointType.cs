/*
 * Waypoint kinds numbered 0 to 7, with Max at 8 equal to their count.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    public enum WaypointType
    {
        Default,
        CtfFlag,
        AssaultFlag,
        Ally,
        DeadAlly,
        OddballBall,
        KingHill,
        TerritoriesTerritory,
        Max
    }
}
