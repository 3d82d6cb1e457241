using Mutation.Halo.Cache;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagGroupDefinition(88, 88, 132, 0, "ugh!", "", "sound_cache_file_gestalt")]
    [TagBlockDefinition(88, 88, 132, 0, 4, 1)]
    public class sound_cache_file_gestalt_block
        : TagInstance, IRawDataOwner
    {
        public sound_cache_file_gestalt_block()
        {
        }
        public void CacheRawData(ISerializationContext context, EngineVersion version, SerializationFlags flags)
        {
            if (flags.HasFlag(SerializationFlags.Operation_Decompile))
            {
                for (var i = 0; i < chunks.Count; ++i)
                {
                    // Continuing here leaves raw_data unset and file_offset intact, so the chunk
                    // still points at its cache location.
                    if (version == EngineVersion.Halo2Xbox && Halo.Cache.Map.ResourceMapCache.GetCacheFileLocationForOffset(chunks[i].file_offset) != Halo.Cache.Map.cache_file_offset_location._cache_file_location_internal)
                    {
                        continue;
                    }
                    // The mask keeps the low 30 bits of file_size and drops the top two, so a
                    // stored 0xC0001000 reads 0x1000 bytes.
                    chunks[i].raw_data = new TagData(context.LocateRawData(chunks[i].file_offset,
                        chunks[i].file_size & 0x3FFFFFFF));
                    // Zeroing the offset after the copy leaves the chunk holding its own bytes
                    // instead of a file position; file_size is kept.
                    chunks[i].file_offset = 0;
                }

                for (var i = 0; i < extra_infos.Count; ++i)
                {
                    if (version == EngineVersion.Halo2Xbox && Halo.Cache.Map.ResourceMapCache.GetCacheFileLocationForOffset(extra_infos[i].geometry_block_info.block_offset) != Halo.Cache.Map.cache_file_offset_location._cache_file_location_internal)
                    {
                        continue;
                    }
                    extra_infos[i].geometry_block_info.raw_data = new TagData(context.LocateRawData(
                        extra_infos[i].geometry_block_info.block_offset,
                        extra_infos[i].geometry_block_info.block_size)
                    );
                    // Unlike chunks, both the offset and the size are cleared once the geometry
                    // bytes are copied.
                    extra_infos[i].geometry_block_info.block_offset = 0;
                    extra_infos[i].geometry_block_info.block_size = 0;
                }
            }
            else
            {
                // incase first pass was decompile pass and second pass was compile pass
                // so raw_data has already been written out
                for (int i = 0; i < chunks.Count; ++i)
                {
                    // A size of 0 is the only "not yet loaded" test. This branch makes no
                    // Halo2Xbox check and never clears offsets or sizes.
                    if(chunks[i].raw_data.Size == 0)
                        chunks[i].raw_data = new TagData(context.LocateRawData(chunks[i].file_offset,
                        chunks[i].file_size & 0x3FFFFFFF));
                }

                for (int i = 0; i < extra_infos.Count; i++)
                {
                    if(extra_infos[i].geometry_block_info.raw_data.Size == 0)
                        extra_infos[i].geometry_block_info.raw_data = new TagData(context.LocateRawData(extra_infos[i].geometry_block_info.block_offset,
                            extra_infos[i].geometry_block_info.block_size));
                }
            }
        }

        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public int deterministic_game_sound_globals_count = 0;
        [EditorMarkUp(EditorMarkUpFlags.None, "playbacks", "", "", "")]
        public tag_block<sound_gestalt_playback_block> playbacks = new tag_block<sound_gestalt_playback_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "scales", "", "", "")]
        public tag_block<sound_gestalt_scale_block> scales = new tag_block<sound_gestalt_scale_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "import names", "", "", "")]
        public tag_block<sound_gestalt_import_names_block> import_names = new tag_block<sound_gestalt_import_names_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "pitch range parameters", "", "", "")]
        public tag_block<sound_gestalt_pitch_range_parameters_block> pitch_range_parameters = new tag_block<sound_gestalt_pitch_range_parameters_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "pitch ranges", "", "", "")]
        public tag_block<sound_gestalt_pitch_ranges_block> pitch_ranges = new tag_block<sound_gestalt_pitch_ranges_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "permutations", "", "", "")]
        public tag_block<sound_gestalt_permutations_block> permutations = new tag_block<sound_gestalt_permutations_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "custom playbacks", "", "", "")]
        public tag_block<sound_gestalt_custom_playback_block> custom_playbacks = new tag_block<sound_gestalt_custom_playback_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "runtime permutation flags", "", "", "")]
        public tag_block<sound_gestalt_runtime_permutation_bit_vector_block> runtime_permutation_flags = new tag_block<sound_gestalt_runtime_permutation_bit_vector_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "chunks", "", "", "")]
        public tag_block<sound_permutation_chunk_block> chunks = new tag_block<sound_permutation_chunk_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "promotions", "", "", "")]
        public tag_block<sound_gestalt_promotions_block> promotions = new tag_block<sound_gestalt_promotions_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "extra infos", "", "", "")]
        public tag_block<sound_gestalt_extra_info_block> extra_infos = new tag_block<sound_gestalt_extra_info_block>();
    }
}
