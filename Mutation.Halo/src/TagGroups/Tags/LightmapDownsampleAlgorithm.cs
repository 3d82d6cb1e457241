/*
 * Lightmap downsampling choices, with explicit values 0, 1 and 2.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    public enum LightmapDownsampleAlgorithm
    {
        Average = 0,
        MajorityMerge = 1,
        DominantCount = 2
    };
}
