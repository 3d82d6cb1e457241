/*
 * Marks a field the HEK tag reader handles in a special way.
 */
using System;

namespace Mutation.Halo.TagGroups.Attributes
{
  [AttributeUsage(AttributeTargets.Field, Inherited = false)]
  public class HEKSpecialCaseAttribute : Attribute
  {
    public HEKSpecialCase SpecialCase { get; private set; }

    public HEKSpecialCaseAttribute(HEKSpecialCase specialCase)
    {
      SpecialCase = specialCase;
    }
  }
}
