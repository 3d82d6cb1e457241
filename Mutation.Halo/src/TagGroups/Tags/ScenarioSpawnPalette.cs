/*
 * Palette kinds from biped at 0 to character at 14; none and Invalid are both -1, and MaxCount, at
 * 15, equals the count of real kinds.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    public enum ScenarioSpawnPalette
    {
        none = -1,
        Invalid = none,
        biped,
        vehicle,
        weapon,
        equipment,
        scenery,
        machine,
        control,
        light_fixture,
        sound_scenery,
        crate,
        creature,
        light_volume,
        decal,
        style,
        character,
        MaxCount
    }
}
