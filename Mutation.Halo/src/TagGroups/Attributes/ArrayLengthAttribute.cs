/*
 * The fixed element count of an inline array field.
 */
using System;

namespace Mutation.Halo.TagGroups.Attributes
{
  [AttributeUsage(AttributeTargets.Field, Inherited = false)]
  public class ArrayLengthAttribute : Attribute
  {
    public int StaticLength { get; private set; }

    public ArrayLengthAttribute(int staticLength)
    {
      StaticLength = staticLength;
    }
  }
}
