using System.Threading.Tasks;

namespace Mutation.Halo.TagGroups.Tags
{
    public enum GeometryClassification
    {
        World,
        Rigid,
        RigidBoned,
        // Skinned_one_node + n is the skinned classification for n nodes per vertex.
        Skinned_one_node = RigidBoned,
        Skinned1Bone,
        Skinned2Bone,
        Skinned3Bone,
        Skinned4Bone,
        Screen,
        Parallel,
        Perpendicular,
        Vertical,
        Horizontal,
        Max
    }
}
