/*
 * Lays out the fixed header of a cache file as fields in order, starting with header_signature and
 * ending with footer_signature. The int fields hold offsets, sizes and counts for tables such as
 * the tag index, string ids, file names and unicode strings. The Padding-marked byte arrays sit
 * between checksum and footer_signature. Each array is created with the same length its attribute
 * gives.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Tags;

namespace Mutation.Halo.Cache.Map.Vista
{
    public class s_cache_file_header
    {
		/// <summary>
		/// 0x800 is 2048 bytes.
		/// </summary>
		public const int kSizeOf = 0x800;

        public const int k_cache_file_header_signature = 0x68656164;	// 'head'
        public const int k_cache_file_footer_signature = 0x666F6F74;	// 'foot'

        public const int _k_engine_version = 8;
        /// <summary>
        /// 419430400 is 400 × 1024 × 1024 bytes.
        /// </summary>
        public const int _k_max_cache_file_size = 419430400;			// file size may not be larger than 400 MB...
        public const string _k_build_date = "11081.07.04.30.0934.main";

        public int header_signature;
        public int version;
        public int fileSize;
        public int scenarioPointer;
        public int indexOffset;
        public int indexSize;
        public int non_bsp_tags_size;
        public int total_tags_size;
        public int tagDataBaseAddress;
        public int unknown1;
        public int unknown2;
        public String32 buildDate;
        public scenario_block.e_type mapType;
        public int stringIdPaddedTableOffset;
        public int stringIdCount;
        public int stringIdTableSize;
        public int stringIdIndexOffset;
        public int stringIdTableOffset;
        public String32 mapName;
        public int _padding4;
        public String256 mapScenario;
        public int _padding5;
        public int tagCount;
        public int fileTableOffset;
        public int fileTableSize;
        public int fileTableIndexOffset;
        public int UnicodeCacheTableOffset;
        public int UnicodeCacheTableSize;
        public datum_index customSoundCacheGestaltDatum;
        public int modelRawDataOffset;
        public int modelRawDataSize;
        public int checksum;

        /// <summary>
        /// The padding sizes are 0x100 = 256, 0x1E = 30, 0x24 = 36 and 0x508 = 1288, matching the
        /// array lengths.
        /// </summary>
        [Padding(PaddingType.Padding, 0x100)]
        public byte[] _padding1 = new byte[256];
        [Padding(PaddingType.Padding, 0x1E)]
        public byte[] _padding2 = new byte[30];
        [Padding(PaddingType.Padding, 0x24)]
        public byte[] _padding3 = new byte[36];
        [Padding(PaddingType.Padding, 0x508)]
        public byte[] _padding6 = new byte[1288];
        public int footer_signature;
    }
}
