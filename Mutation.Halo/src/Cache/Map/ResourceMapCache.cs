/*
 * Maps a cache-file offset to the resource map file it points into, and reads raw bytes from that
 * file. The top two bits of the offset pick a location. That location is looked up per engine in a
 * path table filled through SetResourceMapPath. The low 30 bits give the byte position in that
 * file. GetRawData uses data already held locally and only falls back to the file read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Mutation.Halo.Debugging;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.Cache.Map
{
    [Serializable]
    public class ResourceMapPaths
    {
        public string MainMenuPath { get; set; } = "";
        public string SingleplayerSharedPath { get; set; } = "";
        public string MultiplayerSharedPath { get; set; } = "";
    }
    
	public static class ResourceMapCache
	{
		/// <summary>
		/// These are the top two bits of an offset. For 0x40001000 the location bits are 0x40000000
		/// and the file position is 0x1000.
		/// </summary>
		public const uint CacheFileLocationMask = 0xC0000000;

        /// <summary>
        /// Only the two listed engines have entries, and their path tables start empty, so lookups
        /// fail until paths are set.
        /// </summary>
        static Dictionary<EngineVersion, Dictionary<cache_file_offset_location, string>> ResourceMapLocations =
            new Dictionary<EngineVersion, Dictionary<cache_file_offset_location, string>>()
            {
                {
                    EngineVersion.Halo2Vista,
                    new Dictionary<cache_file_offset_location, string>()
                },
                {
                    EngineVersion.Halo2Xbox,
                    new Dictionary<cache_file_offset_location, string>()
                }
            };
        

		/// <summary>
		/// Throws KeyNotFoundException when no path is set for the engine or location, whereas
		/// GetDataFromResourceMap logs and returns null.
		/// </summary>
		public static string GetResourceMapPath(EngineVersion engine, cache_file_offset_location location)
		{
            return ResourceMapLocations[engine][location];
		}

		public static void SetResourceMapPath(EngineVersion engine, cache_file_offset_location location, string fileName)
		{
			ResourceMapLocations[engine][location] = fileName;
		}

		public static byte[] GetDataFromResourceMap(EngineVersion engine, int offset, int size)
		{
			cache_file_offset_location location = GetCacheFileLocationForOffset(offset);

			// Internal offsets need no resource map, so null tells the caller there is nothing to
			// read from one.
			if (location == cache_file_offset_location._cache_file_location_internal)
			{
				return null;
			}

            if (!ResourceMapLocations.ContainsKey(engine) || !ResourceMapLocations[engine].ContainsKey(location))
            {
                DebugLog.WriteLine(DebugLogLevel.Debug, $"No resource map path for {engine}: {location}!");
                return null;
            }

            // The file is opened again on every call. ReadBytes returns fewer than size bytes if
            // the file ends first.
            using (BinaryReader reader = new BinaryReader(new FileStream(ResourceMapLocations[engine][location], FileMode.Open, FileAccess.Read, FileShare.Read)))
			{
				reader.BaseStream.Position = offset & 0x3FFFFFFF;

				return reader.ReadBytes(size);
			}
		}

		public static byte[] GetRawData(EngineVersion version, int offset, int size, byte[] localData)
		{
			// A null or zero-length array counts as no local data.
			if ((localData != null) && (localData.Length != 0))
			{
				return localData;
			}

			return GetDataFromResourceMap(version, offset, size);
		}

		public static cache_file_offset_location GetCacheFileLocationForOffset(int offset)
		{
			// Casting to uint first lets the mask apply to offsets whose top bit makes them
			// negative as int.
			return (cache_file_offset_location)((uint)offset & CacheFileLocationMask);
		}
	}
}
