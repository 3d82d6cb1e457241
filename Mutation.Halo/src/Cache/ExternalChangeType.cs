/*
 * Names four file events: added, deleted, modified and renamed.
 */
namespace Mutation.Halo.Cache
{
	public enum ExternalChangeType
	{
		FileAdded,
		FileDeleted,
		FileModified,
		FileRenamed
	}
}
