/*
 * Plain records for geometry cache entries; kSizeOf 0xC equals the summed field sizes of
 * geometry_cache_datum: 2 + 1 + 1 + 4 + 4 bytes.
 */
using Mutation.Halo.TagGroups.FieldTypes.Native;

namespace Mutation.Halo.Native.Blam.Cache
{
	public class geometry_cache_datum
	{
		public const int kSizeOf = 0xC;

		public short datum;
		public byte raw_data_read_complete;
		public byte unk1;

		public int unk2;

		public uint geometry_block_info_address;
	}

	public class geometry_lruv_cache_datum
	{
		public int cache_block_number;
		public int lruv_entry_number;
	}
}
