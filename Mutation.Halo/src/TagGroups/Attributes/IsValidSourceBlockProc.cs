/*
 * A predicate delegate that takes a tag's datum index and returns true or false.
 */
namespace Mutation.Halo.TagGroups.Attributes;

public delegate bool IsValidSourceBlockProc(Mutation.Halo.TagGroups.FieldTypes.datum_index tagIndex);
