/*
 * Limits of a data field: its largest size, its alignment and the name of the size constant.
 */
using System;

namespace Mutation.Halo.TagGroups.Attributes
{
  [AttributeUsage(AttributeTargets.Field, Inherited = false)]
  public class TagDataAttribute : Attribute
  {
    public int MaxSize { get; private set; }
    public int Alignment { get; private set; }
    public string MaxSizeString { get; private set; }

    public TagDataAttribute(int maxSize, int alignBits, string comment = "")
    {
      MaxSize = maxSize;
      Alignment = alignBits;
      MaxSizeString = comment;
    }
  }
}
