/*
 * Marks an integer field as an index into the named tag block. The two optional strings name
 * static methods, as "Namespace.Class::Method", that find the block and check the source.
 */
using System;
using Mutation.Halo.TagGroups.Cache;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Attributes
{
  [AttributeUsage(AttributeTargets.Field, Inherited = false)]
  public class BlockIndexAttribute : Attribute
  {
    public string TagBlockName { get; private set; }
    public string GetBlockFunction { get; private set; }
    public string IsValidSourceBlockFunction { get; private set; }

    public BlockIndexAttribute(string tagBlockName, string getBlockFunction = null, string isValidSourceBlockFunction = null)
    {
      TagBlockName = tagBlockName;
      GetBlockFunction = getBlockFunction;
      IsValidSourceBlockFunction = isValidSourceBlockFunction;
    }

    // For fields whose block is not known: no block is found, so the editor shows the bare index.
    public static object GetBlockNotImplemented(int tagCacheId, datum_index tagDatum, TagCacheFieldEntry fieldEntry, object blockContainingField)
    {
      return null;
    }

    // No block is known, so no source is turned away.
    public static bool IsValidSourceBlockNotImplemented(datum_index tagIndex)
    {
      return true;
    }
  }
}
