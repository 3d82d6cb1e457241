/*
 * Declares a delegate that returns a block object for a cached tag field, plus a one-value
 * special-case enum.
 */
namespace Mutation.Halo.TagGroups.Attributes;


public delegate object GetBlockProc(int tagCacheId, FieldTypes.datum_index tagDatum, Cache.TagCacheFieldEntry fieldEntry, object blockContainingField);

public enum HEKSpecialCase
{
	PostprocessedDatumIndex
}
