/*
 * The game builds a field exists in.
 */
using System;

namespace Mutation.Halo.TagGroups.Attributes
{
  [AttributeUsage(AttributeTargets.Field, Inherited = false)]
  public class EngineVersionAttribute : Attribute
  {
    public EngineVersion Version { get; private set; }

    public EngineVersionAttribute(EngineVersion version)
    {
      Version = version;
    }
  }
}
