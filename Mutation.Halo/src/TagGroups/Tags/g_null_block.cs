using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
  /// <summary>
  /// The element of the unnamed, always empty lists several definitions keep in place.
  /// </summary>
  [TagBlockDefinition(0, 0, 0, 0, 4, 0)]
  public class g_null_block
  {
  }
}
