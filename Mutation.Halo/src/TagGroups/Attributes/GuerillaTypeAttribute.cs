/*
 * Names the engine field kind a field-type class stands for. Every class carrying it also
 * holds a public kSizeOf with its size in a cache file.
 */
using System;
using Mutation.HEK.Common;

namespace Mutation.Halo.TagGroups.Attributes
{
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true, Inherited = false)]
  public class GuerillaTypeAttribute : Attribute
  {
    public field_type FieldType { get; private set; }

    public GuerillaTypeAttribute(field_type fieldType)
    {
      FieldType = fieldType;
    }
  }
}
