/*
 * Spawn kinds numbered 0 to 4; the later members are aliases with the same values, so Palette,
 * palette and CratesSceneryWeaponsMachines all equal 0.
 */
using System.Drawing.Design;

namespace Mutation.Halo.TagGroups.Tags
{
    public enum ScenarioSpawnType
    {
        Palette,
        PlayerStartingLocation,
        NetgameEquipment,
        AiStartingLocation,
        AiFiringPosition,
        palette = Palette,
        CratesSceneryWeaponsMachines = Palette,
        PlayerStartingLocations = PlayerStartingLocation,
        AiStartingLocations = AiStartingLocation,
        AiFiringPositions = AiFiringPosition
    }
}
