/*
 * The group a tag reference field may point at; "****" allows any group.
 */
using System;

namespace Mutation.Halo.TagGroups.Attributes
{
  [AttributeUsage(AttributeTargets.Field, Inherited = false)]
  public class TagReferenceAttribute : Attribute
  {
    public string GroupTag { get; private set; }

    public TagReferenceAttribute(string groupTag)
    {
      GroupTag = groupTag;
    }
  }
}
