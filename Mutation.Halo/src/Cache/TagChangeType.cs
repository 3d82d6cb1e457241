/*
 * Kinds of tag edit: field changes, tag block add, insert, remove and clear operations with their
 * reverts, and object transforms.
 */
namespace Mutation.Halo.Cache
{
	public enum TagChangeType
	{
		None,
		GeneralFieldChange,
		ReferenceFieldChange,
		TagBlock_BlockAdded,
		TagBlock_AddedRange,
		TagBlock_AddedRangeRevert,
		TagBlock_BlockInserted,
		TagBlock_BlockRemoved,
		TagBlock_BlockCleared,
		TagBlock_BlockClearedRevert,
		ObjectTransform,

		/// <summary>
		/// The aliases reuse existing values, so Add, Apply and BlockElementChange all equal
		/// TagBlock_BlockAdded; ToString on such a value may return any of its names.
		/// </summary>
		Add = TagBlock_BlockAdded,
		Apply = TagBlock_BlockAdded,
		BlockElementChange = TagBlock_BlockAdded,
		Removed = TagBlock_BlockRemoved,
		BlockElementDelete = TagBlock_BlockRemoved,
		TagBlock_BlockDeleted = TagBlock_BlockRemoved,
		Cleared = TagBlock_BlockCleared,
		TagBlock_AllBlocksDeleted = TagBlock_BlockCleared
	}
}
