/*
 * Detail levels that rise with each member, from SuperLow at 0 to Hollywood at 5.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    public enum RenderModelPermutationLod
    {
        SuperLow,
        Low,
        Medium,
        High,
        SuperHigh,
        Hollywood
    }
}
