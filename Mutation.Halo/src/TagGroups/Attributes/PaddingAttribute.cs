/*
 * Marks a byte array field as filler of the given kind and length in bytes.
 */
using System;

namespace Mutation.Halo.TagGroups.Attributes
{
  [AttributeUsage(AttributeTargets.Field, Inherited = false)]
  public class PaddingAttribute : Attribute
  {
    public PaddingType Type { get; private set; }
    public int Length { get; private set; }

    public PaddingAttribute(PaddingType type, int size)
    {
      Type = type;
      Length = size;
    }
  }
}
