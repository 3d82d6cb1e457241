/*
 * Builds and serves a lookup of tag resource data that lives outside a map's own cache file.
 * BuildSharedResourceDatabase reads every .map in a folder and walks bitmap, decorator, animation,
 * model, particle model, weather and sound tags. It passes each externally located raw data block
 * to AddLocation, which files the block under tag path, sub id, CRC32C checksum and location, and
 * the whole tree is then written as indented JSON. At run time the lazily loaded
 * SharedTagResourceDatabase property reads that tree from a fixed JSON file. TryGetResourceInfo
 * walks the same four keys to find one location entry.
 */
using Force.Crc32;
using Mutation.Halo.Cache.Map;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.Tags;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace Mutation.Halo.Cache
{
    /// <summary>
    /// One stored copy of resource data: where the block sits in its file, which slice of it was
    /// hashed, and the SHA-1 of those hashed bytes.
    /// </summary>
    public class SharedTagResourceDataInfo
    {
        /// <summary>
        /// Offset and size of the whole raw data block as recorded in the tag, even when only a
        /// slice of it was hashed.
        /// </summary>
        public int FileOffset { get; set; }

        public int FileSize { get; set; }

        /// <summary>
        /// SubOffset and SubSize are set only for animation entries and are zero for every other
        /// tag kind, meaning the whole block was hashed.
        /// </summary>
        public int SubOffset { get; set; }

        public int SubSize { get; set; }

        /// <summary>
        /// AddLocation uses this to confirm that two blocks with an equal checksum at different
        /// offsets hold the same bytes.
        /// </summary>
        public byte[] SHA1 { get; set; }
    }

    /// <summary>
    /// Copies of one checksum's data, with at most one entry per cache file location.
    /// </summary>
    public class SharedTagResourceLocationInfo
    {
        /// <summary>
        /// Returns the entry for the requested location when present, otherwise the entry under the
        /// first key in the dictionary's enumeration order; with no entries at all, ElementAt(0)
        /// throws.
        /// </summary>
        public SharedTagResourceDataInfo GetPreferedDataLocation(cache_file_offset_location preference)
        {
            if (Locations.ContainsKey(preference))
                return Locations[preference];

            return Locations[Locations.Keys.ElementAt(0)];
        }

        public Dictionary<cache_file_offset_location, SharedTagResourceDataInfo> Locations { get; set; } = new Dictionary<cache_file_offset_location, SharedTagResourceDataInfo>();
    }

    /// <summary>
    /// Maps a CRC32C checksum of the hashed bytes to where those bytes are stored.
    /// </summary>
    public class SharedTagResourceInfo
    {
        public Dictionary<uint, SharedTagResourceLocationInfo> Data { get; set; } = new Dictionary<uint, SharedTagResourceLocationInfo>();
    }

    /// <summary>
    /// Resources of one tag, keyed by sub id: an animation name for jmad tags and the empty string
    /// for all others.
    /// </summary>
    public class SharedTagInfo
    {
        public SortedDictionary<string, SharedTagResourceInfo> Resources { get; set; } = new SortedDictionary<string, SharedTagResourceInfo>();
    }

    public class SharedTagResourceCache
    {
        /// <summary>
        /// Stays null until the first read of SharedTagResourceDatabase triggers loading from disk.
        /// </summary>
        private static SortedDictionary<string, SharedTagInfo> sharedTagResourceDatabase;

        public static SortedDictionary<string, SharedTagInfo> SharedTagResourceDatabase
        {
            get
            {
                // Loading happens on first access; later reads return the same dictionary without
                // touching the file.
                if (sharedTagResourceDatabase == null)
                    LoadSharedTagDatabase();

                return sharedTagResourceDatabase;
            }
        }

        /// <summary>
        /// Checks tag path, sub id and checksum in turn and returns null as soon as one key is
        /// missing. Once all three match, GetPreferedDataLocation picks the entry for location or
        /// falls back to another stored location. Non-animation resources are keyed under the empty
        /// sub id, so that is what must be passed for them.
        /// </summary>
        public static SharedTagResourceDataInfo TryGetResourceInfo(string tagFilePath, string subId, cache_file_offset_location location, uint checksum)
        {
            if (SharedTagResourceDatabase.ContainsKey(tagFilePath))
            {
                if (SharedTagResourceDatabase[tagFilePath].Resources.ContainsKey(subId))
                {
                    if (SharedTagResourceDatabase[tagFilePath].Resources[subId].Data.ContainsKey(checksum))
                    {
                        return SharedTagResourceDatabase[tagFilePath].Resources[subId].Data[checksum].GetPreferedDataLocation(location);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns false and writes nothing when any map fails to read. Maps are processed in the
        /// order Directory.GetFiles returns them, and all results go into one dictionary, so a tag
        /// path seen in several maps merges its entries. On success the dictionary is serialized to
        /// filePath, overwriting it.
        /// </summary>
        public static bool BuildSharedResourceDatabase(string mapFolder, string filePath)
        {
            var sharedTagResourceDictionary = new SortedDictionary<string, SharedTagInfo>();

            // Populate the dictionary with data from our cache files.
            SHA1 sha1 = SHA1.Create();

            foreach (var mapFilePath in Directory.GetFiles(mapFolder, "*.map"))
            {
                H2XCacheMap cacheMap = new H2XCacheMap(mapFilePath);
                if (!cacheMap.Read())
                {
                    Console.WriteLine("Failed to read cache map \"{0}\"!", mapFilePath);
                    return false;
                }

                // The sound gestalt is read once per map because every snd! tag in that map
                // indexes into its pitch range, permutation, chunk and extra info tables.
                sound_cache_file_gestalt_block soundGestalt = cacheMap.TagCache.GetTagInstance<sound_cache_file_gestalt_block>(cacheMap.SoundCacheGestaltDatum, SerializationFlags.None);
                for (int i = 0; i < cacheMap.TagCache.Count; i++)
                {
                    // Full path with the group name appended, so tags of different groups that
                    // share a file path get separate keys.
                    string tagFilePath = cacheMap.TagCache[i].GetFullTagPath();
                    switch ((string)cacheMap.TagCache[i].GroupTag)
                    {
                        case "bitm":
                            {
                                var bitm = cacheMap.TagCache.GetTagInstance<bitmap_block>(cacheMap.TagCache[i].Datum, SerializationFlags.None);
                                for (int ii = 0; ii < bitm.bitmaps.Count; ii++)
                                {
                                    // Each of a bitmap's three LODs is recorded separately, and
                                    // only when its offset is not -1 and resolves to a location
                                    // other than this map's own file. The same rule gates every
                                    // tag kind below.
                                    var lod1Loc = ResourceMapCache.GetCacheFileLocationForOffset(bitm.bitmaps[ii].lod_1_texture_data_offset);
                                    if (bitm.bitmaps[ii].lod_1_texture_data_offset != -1 && lod1Loc != cache_file_offset_location._cache_file_location_internal)
                                    {
                                        AddLocation(tagFilePath, bitm.bitmaps[ii].lod_1_pixel_data.Data, lod1Loc, bitm.bitmaps[ii].lod_1_texture_data_offset, bitm.bitmaps[ii].lod_1_texture_data_size, "", 0, 0, ref sha1, sharedTagResourceDictionary);
                                    }

                                    var lod2Loc = ResourceMapCache.GetCacheFileLocationForOffset(bitm.bitmaps[ii].lod_2_texture_data_offset);
                                    if (bitm.bitmaps[ii].lod_2_texture_data_offset != -1 && lod2Loc != cache_file_offset_location._cache_file_location_internal)
                                    {
                                        AddLocation(tagFilePath, bitm.bitmaps[ii].lod_2_pixel_data.Data, lod2Loc, bitm.bitmaps[ii].lod_2_texture_data_offset, bitm.bitmaps[ii].lod_2_texture_data_size, "", 0, 0, ref sha1, sharedTagResourceDictionary);
                                    }

                                    var lod3Loc = ResourceMapCache.GetCacheFileLocationForOffset(bitm.bitmaps[ii].lod_3_texture_data_offset);
                                    if (bitm.bitmaps[ii].lod_3_texture_data_offset != -1 && lod3Loc != cache_file_offset_location._cache_file_location_internal)
                                    {
                                        AddLocation(tagFilePath, bitm.bitmaps[ii].lod_3_pixel_data.Data, lod3Loc, bitm.bitmaps[ii].lod_3_texture_data_offset, bitm.bitmaps[ii].lod_3_texture_data_size, "", 0, 0, ref sha1, sharedTagResourceDictionary);
                                    }
                                }
                            }
                            break;

                        case "DECR":
                            {
                                var decr = cacheMap.TagCache.GetTagInstance<decorator_set_block>(cacheMap.TagCache[i].Datum, SerializationFlags.None);
                                cache_file_offset_location location = ResourceMapCache.GetCacheFileLocationForOffset(decr.geometry_section_info.block_offset);
                                if (decr.geometry_section_info.block_offset != -1 && location != cache_file_offset_location._cache_file_location_internal)
                                    AddLocation(tagFilePath, decr.geometry_section_info.raw_data.Data, location, decr.geometry_section_info.block_offset, decr.geometry_section_info.block_size, "", 0, 0, ref sha1, sharedTagResourceDictionary);
                            }
                            break;

                        case "jmad":
                            {
                                var jmad = cacheMap.TagCache.GetTagInstance<model_animation_graph_block>(cacheMap.TagCache[i].Datum, SerializationFlags.None);
                                for (int ii = 0; ii < jmad.resources.animations.Count; ii++)
                                {
                                    // Animations with no parent graph block have no raw data to
                                    // record.
                                    if (jmad.resources.animations[ii].parent_graph_block_index == -1)
                                        continue;
                                    int animIdx = jmad.resources.animations[ii].parent_graph_block_index;
                                    var location = ResourceMapCache.GetCacheFileLocationForOffset(jmad.animation_blocks[animIdx].file_offset);
                                    if (jmad.animation_blocks[animIdx].file_offset != -1 && location != cache_file_offset_location._cache_file_location_internal)
                                    {
                                        // The animation's name string becomes the sub id, so
                                        // several animations stored in one animation block are
                                        // keyed apart.
                                        string subId = jmad.StringIdCache[jmad.resources.animations[ii].name];
                                        // Only the animation's own slice is hashed: it starts at
                                        // parent_graph_block_offset inside the block and spans the
                                        // total of its data sizes. For example, offset 0x200 and
                                        // total 0x80 hash bytes 0x200 to 0x27F, while FileOffset
                                        // and FileSize still describe the whole block. A total of
                                        // zero makes AddLocation hash the whole block instead.
                                        AddLocation(tagFilePath, jmad.animation_blocks[animIdx].raw_data.Data, location, jmad.animation_blocks[animIdx].file_offset, jmad.animation_blocks[animIdx].file_size, subId, jmad.resources.animations[ii].parent_graph_block_offset, jmad.resources.animations[ii].data_sizes.GetTotalSize(), ref sha1, sharedTagResourceDictionary);
                                    }
                                }
                            }
                            break;

                        case "mode":
                            {
                                var mode = cacheMap.TagCache.GetTagInstance<render_model_block>(cacheMap.TagCache[i].Datum, SerializationFlags.None);
                                // Both the model's sections and its prt_info entries carry their
                                // own geometry blocks, so each list is walked.
                                for (int ii = 0; ii < mode.sections.Count; ii++)
                                {
                                    var location = ResourceMapCache.GetCacheFileLocationForOffset(mode.sections[ii].geometry_block_info.block_offset);
                                    if (mode.sections[ii].geometry_block_info.block_offset != -1 && location != cache_file_offset_location._cache_file_location_internal)
                                        AddLocation(tagFilePath, mode.sections[ii].geometry_block_info.raw_data.Data, location, mode.sections[ii].geometry_block_info.block_offset, mode.sections[ii].geometry_block_info.block_size, "", 0, 0, ref sha1, sharedTagResourceDictionary);
                                }

                                for (int ii = 0; ii < mode.prt_info.Count; ii++)
                                {
                                    var location = ResourceMapCache.GetCacheFileLocationForOffset(mode.prt_info[ii].geometry_block_info.block_offset);
                                    if (mode.prt_info[ii].geometry_block_info.block_offset != -1 && location != cache_file_offset_location._cache_file_location_internal)
                                        AddLocation(tagFilePath, mode.prt_info[ii].geometry_block_info.raw_data.Data, location, mode.prt_info[ii].geometry_block_info.block_offset, mode.prt_info[ii].geometry_block_info.block_size, "", 0, 0, ref sha1, sharedTagResourceDictionary);
                                }
                            }
                            break;

                        case "PRTM":
                            {
                                var prtm = cacheMap.TagCache.GetTagInstance<particle_model_block>(cacheMap.TagCache[i].Datum, SerializationFlags.None);
                                var location = ResourceMapCache.GetCacheFileLocationForOffset(prtm.geometry_section_info.block_offset);
                                if (prtm.geometry_section_info.block_offset != -1 && location != cache_file_offset_location._cache_file_location_internal)
                                    AddLocation(tagFilePath, prtm.geometry_section_info.raw_data.Data, location, prtm.geometry_section_info.block_offset, prtm.geometry_section_info.block_size, "", 0, 0, ref sha1, sharedTagResourceDictionary);
                            }
                            break;

                        case "weat":
                            {
                                var weat = cacheMap.TagCache.GetTagInstance<weather_system_block>(cacheMap.TagCache[i].Datum, SerializationFlags.None);
                                for (int ii = 0; ii < weat.particle_system.Count; ii++)
                                {
                                    var location = ResourceMapCache.GetCacheFileLocationForOffset(weat.particle_system[ii].geometry_block_info.block_offset);
                                    if (weat.particle_system[ii].geometry_block_info.block_offset != -1 && location != cache_file_offset_location._cache_file_location_internal)
                                        AddLocation(tagFilePath, weat.particle_system[ii].geometry_block_info.raw_data.Data, location, weat.particle_system[ii].geometry_block_info.block_offset, weat.particle_system[ii].geometry_block_info.block_size, "", 0, 0, ref sha1, sharedTagResourceDictionary);
                                }
                            }
                            break;

                        case "snd!":
                            {
                                var snd = cacheMap.TagCache.GetTagInstance<sound_block>(cacheMap.TagCache[i].Datum, SerializationFlags.None);
                                // Sound data is reached through the gestalt by ranges: pitch
                                // ranges from pitch_range_index, then each range's permutations
                                // from first_permutation, then each permutation's chunks from
                                // first_chunk. For example, pitch_range_index 10 with
                                // pitch_range_count 2 visits gestalt pitch ranges 10 and 11. Every
                                // chunk lands under the same empty sub id, separated only by
                                // checksum.
                                for (int ii = 0; ii < snd.pitch_range_count; ii++)
                                {
                                    var pr = soundGestalt.pitch_ranges[snd.pitch_range_index + ii];
                                    for (int jj = 0; jj < pr.permutation_count; jj++)
                                    {
                                        var perm = soundGestalt.permutations[pr.first_permutation + jj];
                                        for (int kk = 0; kk < perm.chunk_count; kk++)
                                        {
                                            var location = ResourceMapCache.GetCacheFileLocationForOffset(soundGestalt.chunks[perm.first_chunk + kk].file_offset);
                                            if (soundGestalt.chunks[perm.first_chunk + kk].file_offset != -1 && location != cache_file_offset_location._cache_file_location_internal)
                                                AddLocation(tagFilePath, soundGestalt.chunks[perm.first_chunk + kk].raw_data.Data, location, soundGestalt.chunks[perm.first_chunk + kk].file_offset, soundGestalt.chunks[perm.first_chunk + kk].file_size, "", 0, 0, ref sha1, sharedTagResourceDictionary);
                                        }
                                    }
                                }

                                // A sound's optional extra info, indexed -1 when absent, has one
                                // geometry block of its own.
                                if (snd.extra_info_index != -1)
                                {
                                    var location = ResourceMapCache.GetCacheFileLocationForOffset(soundGestalt.extra_infos[snd.extra_info_index].geometry_block_info.block_offset);
                                    if (soundGestalt.extra_infos[snd.extra_info_index].geometry_block_info.block_offset != -1 && location != cache_file_offset_location._cache_file_location_internal)
                                        AddLocation(tagFilePath, soundGestalt.extra_infos[snd.extra_info_index].geometry_block_info.raw_data.Data, location, soundGestalt.extra_infos[snd.extra_info_index].geometry_block_info.block_offset, soundGestalt.extra_infos[snd.extra_info_index].geometry_block_info.block_size, "", 0, 0, ref sha1, sharedTagResourceDictionary);
                                }
                            }
                            break;
                    }
                }
            }

            // Written only after every map has been read successfully.
            File.WriteAllText(filePath, JsonConvert.SerializeObject(sharedTagResourceDictionary, Formatting.Indented));

            return true;
        }

        /// <summary>
        /// Reads the JSON from Resources\SharedTagResources.json under the application base
        /// directory, not from the path BuildSharedResourceDatabase was given; a missing file makes
        /// File.ReadAllText throw.
        /// </summary>
        private static void LoadSharedTagDatabase()
        {
            var raw = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources\\SharedTagResources.json"));
            sharedTagResourceDatabase = JsonConvert.DeserializeObject<SortedDictionary<string, SharedTagInfo>>(raw);
        }

        /// <summary>
        /// Inserts one data block into the four-level tree, creating the tag, sub id and checksum
        /// levels on demand. When subSize is nonzero, both hashes cover only subSize bytes starting
        /// at subOffset; otherwise they cover the whole array. Only the first entry for a given
        /// checksum and location is kept.
        /// </summary>
        private static void AddLocation(string tagFilePath, byte[] data, cache_file_offset_location location, int offset, int size, string subId, int subOffset, int subSize, ref SHA1 sha1, SortedDictionary<string, SharedTagInfo> sharedTagResourceDictionary)
        {
            // CRC32C serves as the dictionary key, while the SHA-1 is kept to detect different
            // bytes that share that key.
            uint checksum = subSize != 0 ? Crc32CAlgorithm.Compute(data, subOffset, subSize) : Crc32CAlgorithm.Compute(data);
            var sha1Hash = subSize != 0 ? sha1.ComputeHash(data, subOffset, subSize) : sha1.ComputeHash(data);

            if (!sharedTagResourceDictionary.ContainsKey(tagFilePath))
            {
                sharedTagResourceDictionary.Add(tagFilePath, new SharedTagInfo());
            }

            if (!sharedTagResourceDictionary[tagFilePath].Resources.ContainsKey(subId))
            {
                sharedTagResourceDictionary[tagFilePath].Resources.Add(subId, new SharedTagResourceInfo());
            }

            var resources = sharedTagResourceDictionary[tagFilePath].Resources[subId];
            if (!resources.Data.ContainsKey(checksum))
            {
                resources.Data.Add(checksum, new SharedTagResourceLocationInfo());
            }

            if (!resources.Data[checksum].Locations.ContainsKey(location))
            {
                resources.Data[checksum].Locations.Add(location, new SharedTagResourceDataInfo() { FileOffset = offset, FileSize = size, SubOffset = subOffset, SubSize = subSize, SHA1 = sha1Hash });
            }
            else
            {
                // A repeat at the same offset is treated as the same block seen again and ignored.
                // One at a different offset must have an identical SHA-1, or the exception aborts
                // the whole build.
                if (resources.Data[checksum].Locations[location].FileOffset != offset)
                {
                    var match = sha1Hash.SequenceEqual(resources.Data[checksum].Locations[location].SHA1);
                    if (!match)
                        throw new Exception();
                }
            }
        }
    }
}
