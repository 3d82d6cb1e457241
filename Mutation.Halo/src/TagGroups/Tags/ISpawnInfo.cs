/*
 * Shared contract for anything placed with a Vector3 position, a Vector3 rotation and a float
 * scale.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    public interface ISpawnInfo
    {
        SharpDX.Vector3 Position { get; set; }

        SharpDX.Vector3 Rotation { get; set; }

        float Scale { get; set; }
    }
}
