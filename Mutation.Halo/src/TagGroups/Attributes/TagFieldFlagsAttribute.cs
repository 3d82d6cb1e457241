/*
 * Serialization flags of one field.
 */
using System;

namespace Mutation.Halo.TagGroups.Attributes
{
  [AttributeUsage(AttributeTargets.Field, Inherited = false)]
  public class TagFieldFlagsAttribute : Attribute
  {
    /// <summary>
    /// Bits may be combined; for example NonHEKField sets both TagFileOnly and CacheMapOnly, giving
    /// 0x6.
    /// </summary>
    public TagFieldFlags Flags { get; private set; }

    public TagFieldFlagsAttribute(TagFieldFlags flags)
    {
      Flags = flags;
    }
  }
}
