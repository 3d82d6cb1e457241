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
		ObjectTransform
	}
}
