/*
 * The layout of a tag block: its element size in a cache file, in a project tag file and in an
 * HEK tag file, its field-set version, its alignment in bytes and its largest element count
 * (-1 when unbounded).
 */
using System;
using Mutation.Halo.TagGroups.Interface;

namespace Mutation.Halo.TagGroups.Attributes
{
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
  public class TagBlockDefinitionAttribute : Attribute
  {
    public int CacheFileSize { get; private set; }
    public int TagFileSize { get; private set; }
    public int HEKFileSize { get; private set; }
    public int Version { get; private set; }
    public int Alignment { get; private set; }
    public int MaxBlockCount { get; private set; }

    public TagBlockDefinitionAttribute(int cacheFileSize, int tagFileSize, int hekFileSize, int version = 0, int alignment = 4, int maxBlockCount = -1)
    {
      CacheFileSize = cacheFileSize;
      TagFileSize = tagFileSize;
      HEKFileSize = hekFileSize;
      Version = version;
      Alignment = alignment;
      MaxBlockCount = maxBlockCount;
    }

    /// <summary>
    /// The same with unsigned sizes.
    /// </summary>
    public TagBlockDefinitionAttribute(long cacheFileSize, long tagFileSize, long hekFileSize, long version, long alignment, long maxBlockCount)
      : this((int)cacheFileSize, (int)tagFileSize, (int)hekFileSize, (int)version, (int)alignment, (int)maxBlockCount)
    {
    }

    /// <summary>
    /// The form that names the kind of block instead of a version: version 0.
    /// </summary>
    public TagBlockDefinitionAttribute(int cacheFileSize, int tagFileSize, int hekFileSize, TagBlockType blockType, int alignment, int maxBlockCount)
      : this(cacheFileSize, tagFileSize, hekFileSize, 0, alignment, maxBlockCount)
    {
    }

    /// <summary>
    /// The form that names a cache type instead of a maximum count: no maximum.
    /// </summary>
    public TagBlockDefinitionAttribute(int cacheFileSize, int tagFileSize, int hekFileSize, int version, int alignment, CacheType cacheType)
      : this(cacheFileSize, tagFileSize, hekFileSize, version, alignment, -1)
    {
    }
  }
}
