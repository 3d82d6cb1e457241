namespace Mutation.Halo.TagGroups.Tags
{
    public enum LightmapDownsampleAlgorithm
    {
        Average = 0
    };
}
