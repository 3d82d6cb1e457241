using System.Threading.Tasks;

namespace Mutation.Halo.TagGroups.Tags
{
    public enum GeometryClassification
    {
        World,
        Rigid,
        RigidBoned,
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
