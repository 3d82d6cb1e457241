/*
 * The kinds of cache a definition can be built for.
 */
namespace Mutation.Halo.TagGroups.Interface
{
  public enum CacheType
  {
    Default,
    Xbox
  }
}
