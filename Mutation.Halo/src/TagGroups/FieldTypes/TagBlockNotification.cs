/*
 * The kinds of change made to a tag block list, numbered 0 to 5.
 */
namespace Mutation.Halo.TagGroups.FieldTypes;

public enum TagBlockNotification
{
	BlockAdded,
	BlockRemoved,
	BlockInserted,
	BlockChanged,
	BlocksSwapped,
	BlocksSorted
}
