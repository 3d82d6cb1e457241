/*
 * Describes one record of raw animation data. It has read-only size, offset and cache fields, an
 * editable written-to-cache value and an owner handle. The data itself sits in a TagData field
 * flagged TagFileOnly.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    using Mutation.Halo.TagGroups.Attributes;
    using Mutation.Halo.TagGroups.FieldTypes;

    [TagBlockDefinition(20, 28, 28, 0, 4, -1)]
    public class animation_graph_raw_data_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "file size")]
        public int file_size = 0;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "file offset")]
        public int file_offset = 0;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "runtime cache datum")]
        public int runtime_cache_datum = 0;
        [EditorMarkUp(EditorMarkUpFlags.None, "written to cache")]
        public int written_to_cache = 0;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "owner")]
        public datum_index owner = 0xFFFFFFFF;
        [TagFieldFlagsAttribute(TagFieldFlags.TagFileOnly)]
        [EditorMarkUp(EditorMarkUpFlags.None, "raw data")]
        [TagData(0, 4)]
        public TagData raw_data = new TagData();
    }
}
