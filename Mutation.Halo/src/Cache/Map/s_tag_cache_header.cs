/*
 * Tag index header. H2VCacheMap checks its signature and tag_count, reads the instance table
 * relative to the base address, and loads the scenario and globals datums.
 */
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.Cache.Map
{
	public struct s_tag_cache_header
	{
		public const int kSizeOf = 32;

		public const int _k_tag_cache_header_signature = 1952540531;

		public uint tag_hierarchy_table_address;

		public int tag_hierarchy_count;

		public uint tag_instance_table_address;

		public datum_index scenarioDatum;

		public datum_index globalsDatum;

		public int unknown;

		public int tag_count;

		public int signature;
	}
}
