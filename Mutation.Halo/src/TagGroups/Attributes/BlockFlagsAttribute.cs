/*
 * Marks an enum field as a set of flags, one per element of the named tag block.
 */
using System;

namespace Mutation.Halo.TagGroups.Attributes
{
  [AttributeUsage(AttributeTargets.Field, Inherited = false)]
  public class BlockFlagsAttribute : Attribute
  {
    public string TagBlockName { get; private set; }

    public BlockFlagsAttribute(string tagBlockName)
    {
      TagBlockName = tagBlockName;
    }
  }
}
