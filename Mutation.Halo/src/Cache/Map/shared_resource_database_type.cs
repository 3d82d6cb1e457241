/*
 * Shared resource database kinds numbered 0 to 2, with -1 meaning none; these values differ from
 * the location bits in cache_file_offset_location.
 */
namespace Mutation.Halo.Cache.Map
{
	public enum shared_resource_database_type
	{
		_shared_resource_database_type_none = -1,
		_shared_resource_database_type_singleplayer_shared = 0,
		_shared_resource_database_type_multiplayer_shared = 1,
		_shared_resource_database_type_main_menu = 2
	}
}
