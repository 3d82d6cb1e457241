/*
 * Records an import history: one global entry with build, version, date, culprit and time strings,
 * all read-only in the editor, owning a block of per-file entries. Each file entry keeps a source
 * path, modification date, CRC32 checksum, byte size and compressed contents, with fixed padding
 * setting the record layout.
 */
using System.Linq;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(592, 592, 596, 0, 4, 1u)]
    public class global_tag_import_info_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "build", "", "", "")]
        public int build;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "version", "", "", "")]
        public String256 version;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, "import date", "", "", "")]
        public String32 import_date;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "culprit", "", "", "")]
        public String32 culprit;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "import time", "", "", "")]
        public String32 import_time;
        /// <summary>
        /// Two padding runs, 96 and then 4 bytes, together reserve 100 bytes ahead of files.
        /// </summary>
        [Padding(PaddingType.Padding, 96)]
        public byte[] _padding0 = new byte[96];
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding1 = new byte[4];
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "files", "", "", "")]
        public tag_block<tag_import_file_block> files = new tag_block<tag_import_file_block>();
        [Padding(PaddingType.Padding, 128)]
        public byte[] _padding2 = new byte[128];
    }

    [TagBlockDefinition(528, 528, 540, 0, 4, 1024u)]
    public class tag_import_file_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, "path", "", "", "")]
        public String256 path;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "modification date", "", "", "")]
        public String32 modification_date;
        /// <summary>
        /// Held in a signed int, so a CRC32 of 0x80000000 or above reads as negative, e.g.
        /// 0xFFFFFFFF shows as -1.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "checksum", "crc32", "", "")]
        public int checksum;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "size", "bytes", "", "")]
        public int size;
        /// <summary>
        /// Marked Skip rather than Padding, unlike the 88 bytes that follow.
        /// </summary>
        [Padding(PaddingType.Skip, 8)]
        public byte[] _padding0 = new byte[8];
        [Padding(PaddingType.Padding, 88)]
        public byte[] _padding1 = new byte[88];
        /// <summary>
        /// The attribute pairs this data with a cap of 134217728 bytes, 128 MiB, under its named
        /// constant.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "zipped data", "", "", "")]
        [TagData(134217728, 4, "MAXIMUM_TAG_IMPORT_FILE_ZIPPED_DATA_SIZE_IN_BYTES")]
        public FieldTypes.TagData zipped_data = new FieldTypes.TagData();
        [Padding(PaddingType.Padding, 128)]
        public byte[] _padding2 = new byte[128];
    }
}
