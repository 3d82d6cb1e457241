/*
 * Location values use only the top two bits of an offset; H2VCacheMap strips them with the
 * 1073741823 mask.
 */
namespace Mutation.Halo.Cache.Map
{
	public enum cache_file_offset_location : uint
	{
		_cache_file_location_internal = 0u,
		_cache_file_location_main_menu = 1073741824u,
		_cache_file_location_multiplayer_shared = 2147483648u,
		_cache_file_location_singleplayer_shared = 3221225472u
	}
}
