using System.Drawing.Design;

namespace Mutation.Halo.TagGroups.Tags
{
    public enum ScenarioSpawnType
    {
        Palette,
        PlayerStartingLocation,
        NetgameEquipment,
        AiStartingLocation,
        AiFiringPosition
    }
}
