/*
 * The 0x800-byte header at the start of a console cache map, read and written field by field in
 * this order: CacheMapBuilder writes it last, H2XCacheMap reads it first. It names where the
 * tag index, the string id tables and the tag name table lie in the file and how large the tag
 * memory is (index + largest BSP region + the other tags).
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Tags;

namespace Mutation.Halo.Cache.Map
{
  public class s_cache_file_header
  {
    public const int kSizeOf = 0x800;

    public const int k_cache_file_header_signature = 0x68656164;  // 'head'
    public const int k_cache_file_footer_signature = 0x666F6F74;  // 'foot'

    public const int _k_engine_version = 8;
    public const string _k_build_date = "02.09.27.09809";

    public int header_signature;
    public int version;
    public int fileSize;
    public int scenarioPointer;
    public int indexOffset;
    public int indexSize;
    public int non_bsp_tags_size;
    public int total_tags_size;
    public String32 buildDate;
    public scenario_block.e_type mapType;
    [Padding(PaddingType.Padding, 2)]
    public byte[] _padding1 = new byte[2];
    public int low_detail_bitmap_cache_offset;
    public int low_detail_bitmap_cache_size;
    public int stringIdPaddedTableOffset;
    public int stringIdCount;
    public int stringIdTableSize;
    public int stringIdIndexOffset;
    public int stringIdTableOffset;
    [Padding(PaddingType.Padding, 0x24)]
    public byte[] _padding2 = new byte[0x24];
    public String32 mapName;
    public String256 mapScenario;
    public int tagCount;
    public int fileTableOffset;
    public int fileTableSize;
    public int fileTableIndexOffset;
    public int checksum;
    public String256 filePath;
    [Padding(PaddingType.Padding, 0x544)]
    public byte[] _padding3 = new byte[0x544];
    public int footer_signature;
  }
}
