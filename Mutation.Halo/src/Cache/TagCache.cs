/*
 * A list of tags, each a TagCacheEntry whose datum index is its position in the list. Entries are
 * found by datum, by full path ("path.groupname") or by group and path, and loaded through
 * GetTagInstance, which each kind of cache (map index, tag folder, tag file references) provides.
 * A removed entry leaves an empty slot so the datums of the others stay valid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;

namespace Mutation.Halo.Cache
{
  public class TagCache
  {
    protected List<TagCacheEntry> tagCache = new List<TagCacheEntry>();

    public EngineVersion Version { get; protected set; }

    public ISerializationContext Owner { get; protected set; }

    public SerializationFlags Flags { get; protected set; }

    public bool ReadOnly { get; protected set; }

    public string Name { get; protected set; } = "";

    public TagModificationCache TagModificationCache { get; set; }

    public TagCache(EngineVersion version, ISerializationContext owner, SerializationFlags flags, bool readOnly)
    {
      Version = version;
      Owner = owner;
      Flags = flags;
      ReadOnly = readOnly;
      TagModificationCache = new TagModificationCache(this);
    }

    public TagCacheEntry this[int index]
    {
      get { return tagCache[index]; }
      set { tagCache[index] = value; }
    }

    public TagCacheEntry this[datum_index datum]
    {
      get { return tagCache[datum.index]; }
      set { tagCache[datum.index] = value; }
    }

    public int Count => tagCache.Count;

    public TagCacheEntry[] ToArray()
    {
      return tagCache.Where(e => e != null).ToArray();
    }

    public int IndexOf(string fullTagPath)
    {
      return tagCache.FindIndex(e => e != null && string.Equals(e.GetFullTagPath(), fullTagPath, StringComparison.OrdinalIgnoreCase));
    }

    public int IndexOf(GroupTag groupTag, string tagPath)
    {
      return tagCache.FindIndex(e => e != null && e.GroupTag == groupTag && string.Equals(e.FilePath, tagPath, StringComparison.OrdinalIgnoreCase));
    }

    public bool Contains(datum_index datum)
    {
      return datum.index < tagCache.Count && tagCache[datum.index] != null && tagCache[datum.index].Datum == datum;
    }

    public bool Contains(GroupTag groupTag, string tagPath)
    {
      return IndexOf(groupTag, tagPath) != -1;
    }

    /// <summary>
    /// Appends an entry whose datum is its position; reference tables may hold a path twice.
    /// </summary>
    public datum_index Add(GroupTag groupTag, string tagPath, bool isExternal)
    {
      datum_index datum = new datum_index((ushort)tagCache.Count, 0);
      tagCache.Add(new TagCacheEntry(datum, groupTag, tagPath, isExternal));
      return new datum_index(datum);
    }

    /// <summary>
    /// Appends an entry under a datum given by the caller (a map's own datums, which follow the
    /// order of its tag table).
    /// </summary>
    public datum_index Add(datum_index datum, GroupTag groupTag, string tagPath, bool isExternal = false)
    {
      tagCache.Add(new TagCacheEntry(new datum_index(datum), groupTag, tagPath, isExternal));
      return new datum_index(datum);
    }

    public datum_index Add(TagInstance tagInstance)
    {
      datum_index datum = Add(tagInstance.TagGroupTag, tagInstance.TagFilePath, tagInstance.IsExternal);
      tagCache[datum.index].Instance = tagInstance;
      tagInstance.TagDatum = new datum_index(datum);
      return datum;
    }

    public TagCacheEntry[] GetTagsByType(GroupTag groupTag, bool includeChildren = false)
    {
      return tagCache.Where(e => e != null && (includeChildren ? TagGroups.TagGroups.CheckGroupTagConstraint(e.GroupTag, groupTag) : e.GroupTag == groupTag)).ToArray();
    }

    /// <summary>
    /// Returns the instance already attached to the entry; caches that load tags override this.
    /// </summary>
    public virtual TagInstance GetTagInstance(datum_index datum, Type type = null, SerializationFlags flags = SerializationFlags.None)
    {
      if (!Contains(datum))
        return null;

      return tagCache[datum.index].Instance;
    }

    public TagInstance GetTagInstance(string fullTagPath, SerializationFlags flags = SerializationFlags.None)
    {
      int index = IndexOf(fullTagPath);
      if (index == -1)
        return null;

      return GetTagInstance(tagCache[index].Datum, null, flags);
    }

    public T GetTagInstance<T>(datum_index datum, SerializationFlags flags = SerializationFlags.None) where T : TagInstance
    {
      return (T)GetTagInstance(datum, typeof(T), flags);
    }

    public T GetTagInstance<T>(GroupTag groupTag, string tagPath, SerializationFlags flags = SerializationFlags.None) where T : TagInstance
    {
      int index = IndexOf(groupTag, tagPath);
      if (index == -1)
        return null;

      return (T)GetTagInstance(tagCache[index].Datum, typeof(T), flags);
    }

    public virtual datum_index ReferenceTag(string fullTagPath)
    {
      int index = IndexOf(fullTagPath);
      if (index == -1)
        throw new KeyNotFoundException("Tag '" + fullTagPath + "' is not in the tag cache");

      return new datum_index(tagCache[index].Datum);
    }
  }
}
