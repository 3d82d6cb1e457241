using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.Cache
{
  /// <summary>
  /// The tag groups by their group tag, as the tag picker names them; an unknown group tag gives null.
  /// </summary>
  public static class TagGroupTagCache
  {
    public static TagGroupTagCacheLookup TagGroupCache { get; } = new TagGroupTagCacheLookup();
  }

  public class TagGroupTagCacheLookup
  {
    public TagGroupTagCacheEntry this[GroupTag groupTag]
    {
      get
      {
        TagGroup group = TagGroups.TagGroups.TagGroupFromGroupTag(groupTag);
        return group != null ? new TagGroupTagCacheEntry(group) : null;
      }
    }
  }

  public class TagGroupTagCacheEntry
  {
    /// <summary>The group's definition (its Name is the tag file extension).</summary>
    public TagGroup Block { get; private set; }

    public TagGroupTagCacheEntry(TagGroup block)
    {
      Block = block;
    }
  }
}
