/*
 * Marks a tag class as the root of a tag group: the four sizes/version of its root block, its
 * four-character group tag, its parent group tag ("" for none) and its file extension.
 */
using System;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Attributes
{
  [AttributeUsage(AttributeTargets.Class, Inherited = false)]
  public class TagGroupDefinitionAttribute : Attribute
  {
    public int CacheFileSize { get; private set; }
    public int TagFileSize { get; private set; }
    public int HEKFileSize { get; private set; }
    public int Version { get; private set; }
    public GroupTag GroupTag { get; private set; }
    public GroupTag ParentGroupTag { get; private set; }
    public string Name { get; private set; }

    public TagGroupDefinitionAttribute(int cacheFileSize, int tagFileSize, int hekFileSize, int version, string groupTag, string parentGroupTag, string name)
    {
      CacheFileSize = cacheFileSize;
      TagFileSize = tagFileSize;
      HEKFileSize = hekFileSize;
      Version = version;
      GroupTag = new GroupTag(groupTag);
      ParentGroupTag = new GroupTag(parentGroupTag ?? "");
      Name = name;
    }
  }
}
