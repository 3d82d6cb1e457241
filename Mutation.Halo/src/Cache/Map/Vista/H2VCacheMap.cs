/*
 * Loads a Halo 2 Vista cache map into memory. Read opens the file, checks its header, collects tag
 * names and string ids, then copies the tag index and tag data into a virtual memory stream placed
 * at the map's base address, so each tag_instance address works directly as a stream position. For
 * multiplayer maps a shared resource map is opened as well; its index and data go into the same
 * stream, and any entry with a valid datum but address zero is replaced by the shared map's entry.
 * The scenario and globals tags are then loaded, and the localized string tables are read into
 * UnicodeCache. Serialization calls BeginDeserialization or BeginSerialiation to get either the
 * raw file reader or writer or the in-memory tag reader or writer, so Read must succeed before tag
 * data is deserialized.
 */
using GameToolsDotNet.IO.Streams;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.Tags;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Mutation.Halo.Cache.Map.Vista
{
	public class H2VCacheMap : CacheMap
	{
		/// <summary>
		/// Open only during Read, and only for multiplayer maps; Read closes it once the shared
		/// bytes have been copied.
		/// </summary>
		private FileStream sharedStream;

		private BinaryReader sharedReader;

		/// <summary>
		/// Filled by ReadAndVerifyHeader; its offsets are file positions used by Read and
		/// ReadUnicodeTables.
		/// </summary>
		internal s_cache_file_header mapHeader;

		internal s_tag_cache_header tagIndexHeader;

		/// <summary>
		/// Set only for multiplayer maps, and read from the shared resource map.
		/// </summary>
		private s_cache_file_header sharedHeader;

		private s_tag_cache_header sharedTagIndexHeader;

		/// <summary>
		/// The tag index starts empty here; Read fills it. Both the deserializer and the index
		/// target Halo2Vista.
		/// </summary>
		public H2VCacheMap(string fileName) : base(fileName, EngineVersion.Halo2Vista)
		{
			deserializer = new TagDataDeserializer(EngineVersion.Halo2Vista);
			TagCache = new TagIndex(EngineVersion.Halo2Vista, this, SerializationFlags.FileType_TagStream, StringIdCache);
		}

		/// <summary>
		/// Calls Close when the object is collected, so a map that was opened but never closed
		/// still gets Close called.
		/// </summary>
		~H2VCacheMap()
		{
			Close();
		}

		/// <summary>
		/// Stops at the first failed step, logging a message, and returns true only when the
		/// header, tag index, scenario, globals and every string table have loaded.
		/// </summary>
		public override bool Read()
		{
			if (!Open())
			{
				return false;
			}
			if (!ReadAndVerifyHeader())
			{
				return false;
			}
			// The shared map's header and tag index header are read first, because the name lookup
			// and the instance replacement below need its offsets.
			if (mapHeader.mapType == scenario_block.e_type.multiplayer)
			{
				sharedStream = new FileStream(ResourceMapCache.GetResourceMapPath(EngineVersion.Halo2Vista, cache_file_offset_location._cache_file_location_multiplayer_shared), FileMode.Open, FileAccess.Read, FileShare.Read);
				sharedReader = new BinaryReader(sharedStream);
				sharedHeader = (s_cache_file_header)deserializer.DeserializeBlock(this, sharedReader, SerializationFlags.FileType_CacheMap, typeof(s_cache_file_header));
				sharedReader.BaseStream.Position = sharedHeader.indexOffset;
				sharedTagIndexHeader = (s_tag_cache_header)deserializer.DeserializeBlock(this, sharedReader, SerializationFlags.FileType_CacheMap, typeof(s_tag_cache_header));
				// The arrays below are sized from this map's tag count but are also indexed for
				// the shared map, so both files are expected to hold the same count.
				Debug.Assert(mapHeader.tagCount == sharedHeader.tagCount);
			}
			reader.BaseStream.Position = mapHeader.fileTableIndexOffset;
			if (mapHeader.mapType == scenario_block.e_type.multiplayer)
			{
				// Both readers sit at their file-table index, so the loop reads one offset from
				// each file per tag, in lockstep.
				sharedReader.BaseStream.Position = sharedHeader.fileTableIndexOffset;
			}
			int[] tagNameOffsets = new int[mapHeader.tagCount];
			int[] sharedTagNameOffsets = new int[mapHeader.tagCount];
			for (int i = 0; i < mapHeader.tagCount; i++)
			{
				tagNameOffsets[i] = reader.ReadInt32();
				if (mapHeader.mapType == scenario_block.e_type.multiplayer)
				{
					sharedTagNameOffsets[i] = sharedReader.ReadInt32();
				}
			}
			reader.BaseStream.Position = mapHeader.fileTableOffset;
			string[] tagNames = new string[mapHeader.tagCount];
			for (int j = 0; j < mapHeader.tagCount; j++)
			{
				// An offset of -1 means the file holds no name for that tag. This map's name is
				// used first, then the shared map's; if both are -1 the name stays null.
				if (tagNameOffsets[j] != -1)
				{
					reader.BaseStream.Position = mapHeader.fileTableOffset + tagNameOffsets[j];
					tagNames[j] = reader.ReadNullTerminatedString();
				}
				else if (mapHeader.mapType == scenario_block.e_type.multiplayer && sharedTagNameOffsets[j] != -1)
				{
					sharedReader.BaseStream.Position = sharedHeader.fileTableOffset + sharedTagNameOffsets[j];
					tagNames[j] = sharedReader.ReadNullTerminatedString();
				}
			}
			// All string id offsets are read first, then each string in turn, so strings are added
			// to StringIdCache in index order.
			reader.BaseStream.Position = mapHeader.stringIdIndexOffset;
			int[] stringIdOffsets = new int[mapHeader.stringIdCount];
			for (int k = 0; k < mapHeader.stringIdCount; k++)
			{
				stringIdOffsets[k] = reader.ReadInt32();
			}
			for (int l = 0; l < mapHeader.stringIdCount; l++)
			{
				reader.BaseStream.Position = mapHeader.stringIdTableOffset + stringIdOffsets[l];
				StringIdCache.Add(reader.ReadNullTerminatedString());
			}
			// The stream is sized from the base address plus the total tag data size, so bytes
			// written at absolute base addresses land where tag addresses expect them.
			tagCacheStream = new VirtualMemoryStream(0L, mapHeader.tagDataBaseAddress + mapHeader.total_tags_size);
			tagReader = new BinaryReader(tagCacheStream);
			tagWriter = new BinaryWriter(tagCacheStream);
			reader.BaseStream.Position = mapHeader.indexOffset;
			// Read through the CacheMap file reader at indexOffset; this is the same position the
			// raw index copy below starts from.
			tagIndexHeader = deserializer.DeserializeBlock<s_tag_cache_header>(this, SerializationFlags.Endianness_LittleEndian | SerializationFlags.FileType_CacheMap);
			if (tagIndexHeader.signature != s_tag_cache_header._k_tag_cache_header_signature)
			{
				Console.WriteLine("H2VCacheMap::Read(): tag index header has invalid signature!");
				return false;
			}
			// tag_count must not exceed the number of names, because the instance loop indexes
			// tagNames by the same m.
			if (tagIndexHeader.tag_count < 0 || tagIndexHeader.tag_count > tagNames.Length)
			{
				Console.WriteLine("H2VCacheMap::Read(): tag index header has invalid tag count!");
				return false;
			}
			if (mapHeader.mapType == scenario_block.e_type.multiplayer)
			{
				// The shared index and data are written before this map's own, so where the
				// address ranges overlap, this map's bytes overwrite the shared ones.
				sharedReader.BaseStream.Position = sharedHeader.indexOffset;
				tagWriter.BaseStream.Position = sharedHeader.tagDataBaseAddress;
				tagWriter.Write(sharedReader.ReadBytes(sharedHeader.indexSize));
				sharedReader.BaseStream.Position = sharedHeader.indexOffset + sharedHeader.indexSize;
				tagWriter.Write(sharedReader.ReadBytes(sharedHeader.total_tags_size));
				Console.WriteLine("Shared tag index: 0x{0} - 0x{1}", sharedHeader.tagDataBaseAddress.ToString("X8"), sharedHeader.indexSize.ToString("X"));
				Console.WriteLine("Shared tag data start: 0x{0} - 0x{1}", (sharedHeader.tagDataBaseAddress + sharedHeader.indexSize).ToString("X8"), sharedHeader.total_tags_size.ToString("X"));
			}
			Console.WriteLine("Reading tag index: 0x{0} 0x{1}", mapHeader.tagDataBaseAddress.ToString("X8"), mapHeader.indexSize);
			// In both the file and the stream, tag data follows the index directly. The index goes
			// at the base address, and the data starts at base + indexSize.
			reader.BaseStream.Position = mapHeader.indexOffset;
			tagWriter.BaseStream.Position = mapHeader.tagDataBaseAddress;
			tagWriter.Write(reader.ReadBytes(mapHeader.indexSize));
			tagWriter.BaseStream.Position = mapHeader.tagDataBaseAddress + mapHeader.indexSize;
			Console.WriteLine("Tag data start: 0x{0}", ((int)tagWriter.BaseStream.Position).ToString("X8"));
			reader.BaseStream.Position = mapHeader.indexOffset + mapHeader.indexSize;
			tagWriter.Write(reader.ReadBytes(mapHeader.total_tags_size));
			tagInstances = new tag_instance[tagIndexHeader.tag_count];
			// The instance table address is relative to the base address; the loop then reads the
			// entries in order from this position.
			tagReader.BaseStream.Position = mapHeader.tagDataBaseAddress + tagIndexHeader.tag_instance_table_address;
			for (int m = 0; m < tagIndexHeader.tag_count; m++)
			{
				bool isShared = false;
				tagInstances[m] = deserializer.DeserializeBlock<tag_instance>(this, SerializationFlags.Endianness_LittleEndian | SerializationFlags.FileType_TagStream);
				// A valid datum with address zero marks a tag held in the shared map. Its entry is
				// re-read at the same index m in the shared instance table; for m = 3 that is
				// indexOffset + table address + 3 * 16 = +48.
				if (tagInstances[m].datum != uint.MaxValue && tagInstances[m].address == 0)
				{
					sharedReader.BaseStream.Position = sharedHeader.indexOffset + sharedTagIndexHeader.tag_instance_table_address + m * tag_instance.kSizeOf;
					tagInstances[m] = (tag_instance)deserializer.DeserializeBlock(this, sharedReader, SerializationFlags.Endianness_LittleEndian | SerializationFlags.FileType_TagStream, typeof(tag_instance));
					isShared = true;
				}
				// Entries whose datum is uint.MaxValue get an empty name; shared entries are
				// flagged through isShared.
				TagCache.Add(tagInstances[m].datum, tagInstances[m].group_tag, (tagInstances[m].datum != uint.MaxValue) ? tagNames[m] : "", isShared);
			}
			if (mapHeader.mapType == scenario_block.e_type.multiplayer)
			{
				// The shared bytes now live in tagCacheStream, so the shared file is no longer
				// needed.
				sharedReader.Close();
				sharedStream.Close();
			}
			// Globals must load before ReadUnicodeTables, which reads its table counts, sizes and
			// offsets from MatchGlobals.
			Scenario = TagCache.GetTagInstance<scenario_block>(tagIndexHeader.scenarioDatum, SerializationFlags.None);
			if (Scenario == null)
			{
				Console.WriteLine("H2VCacheMap::Read(): failed to load the map scenario!");
				return false;
			}
			MatchGlobals = TagCache.GetTagInstance<globals_block>(tagIndexHeader.globalsDatum, SerializationFlags.None);
			if (MatchGlobals == null)
			{
				Console.WriteLine("H2VCacheMap::Read(): failed to load match globals tag!");
				return false;
			}
			if (!ReadUnicodeTables())
			{
				Console.WriteLine("H2VCacheMap::Read(): failed to read the unicode string tables!");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads the header from the map reader and runs its checks in order, logging and returning
		/// false at the first failure. The bounds checks keep the offsets and counts that Read
		/// later uses within the file length.
		/// </summary>
		private bool ReadAndVerifyHeader()
		{
			if (fileStream.Length < s_cache_file_header.kSizeOf)
			{
				Console.WriteLine("H2VCacheMap::ReadAndVerifyHeader(): map file \"{0}\" is not large enough to be a valid cache map!", FileName);
				return false;
			}
			mapHeader = deserializer.DeserializeBlock<s_cache_file_header>(this, SerializationFlags.Endianness_LittleEndian | SerializationFlags.FileType_CacheMap);
			if (mapHeader.header_signature != s_cache_file_header.k_cache_file_header_signature)
			{
				Console.WriteLine("H2VCacheMap::ReadAndVerifyHeader(): map header signature is invalid!");
				return false;
			}
			if (mapHeader.footer_signature != s_cache_file_header.k_cache_file_footer_signature)
			{
				Console.WriteLine("H2VCacheMap::ReadAndVerifyHeader(): map header footer signature is invalid!");
				return false;
			}
			if (mapHeader.version != s_cache_file_header._k_engine_version)
			{
				Console.WriteLine("H2VCacheMap::ReadAndVerifyHeader(): map engine version is incorrect!");
				return false;
			}
			// The header must record exactly the file's length, and that length must not exceed
			// the format maximum.
			if (mapHeader.fileSize != (int)fileStream.Length || mapHeader.fileSize > s_cache_file_header._k_max_cache_file_size)
			{
				Console.WriteLine("H2VCacheMap::ReadAndVerifyHeader(): map file size is incorrect!");
				return false;
			}
			// A map whose trimmed build string equals this literal is rejected.
			if (new string(mapHeader.buildDate.value).TrimEnd('\0') == "02.09.27.09809")
			{
				Console.WriteLine("H2VCacheMap::ReadAndVerifyHeader(): map build data is incorrect!");
				return false;
			}
			if (mapHeader.indexOffset >= (int)fileStream.Length || mapHeader.indexOffset + mapHeader.indexSize >= (int)fileStream.Length)
			{
				Console.WriteLine("H2VCacheMap::ReadAndVerifyHeader(): tag index offset or size is invalid!");
				return false;
			}
			long length = fileStream.Length;
			if ((long)mapHeader.indexOffset < 0 || (long)mapHeader.indexSize < 0 || (long)mapHeader.total_tags_size < 0 || (long)mapHeader.total_tags_size > length)
			{
				Console.WriteLine("H2VCacheMap::ReadAndVerifyHeader(): tag index offset or size is invalid!");
				return false;
			}
			// The count is multiplied as long so a large value cannot wrap. Each file-table entry
			// is a 4-byte offset, so for 1000 tags the offset must be at most length − 4000.
			if ((long)mapHeader.tagCount < 0 || (long)mapHeader.fileTableIndexOffset < 0 || (long)mapHeader.fileTableIndexOffset + (long)mapHeader.tagCount * 4 > length)
			{
				Console.WriteLine("H2VCacheMap::ReadAndVerifyHeader(): tag count or file table index offset is invalid!");
				return false;
			}
			if ((long)mapHeader.stringIdCount < 0 || (long)mapHeader.stringIdIndexOffset < 0 || (long)mapHeader.stringIdIndexOffset + (long)mapHeader.stringIdCount * 4 > length)
			{
				Console.WriteLine("H2VCacheMap::ReadAndVerifyHeader(): string id count or index offset is invalid!");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Opens a throwaway instance only to run the header checks, then closes it; no tag data is
		/// read.
		/// </summary>
		public static bool CheckForEngineCompatibility(string fileName)
		{
			H2VCacheMap h2VCacheMap = new H2VCacheMap(fileName);
			if (!h2VCacheMap.Open())
			{
				return false;
			}
			bool result = h2VCacheMap.ReadAndVerifyHeader();
			h2VCacheMap.Close();
			return result;
		}

		/// <summary>
		/// Builds a list of nine tables from MatchGlobals, one per language. For multiplayer maps
		/// it appends k_language_count more from descriptors at UnicodeCacheTableOffset, giving 18.
		/// The tables are read in list order, and the method stops at the first failure.
		/// </summary>
		private bool ReadUnicodeTables()
		{
			List<Tuple<language, int, int, int, int>> tables = new List<Tuple<language, int, int, int, int>>
			{
				new Tuple<language, int, int, int, int>(language._language_english, MatchGlobals.english_string_count, MatchGlobals.english_string_table_size, MatchGlobals.english_string_table_offset, MatchGlobals.english_string_index_offset),
				new Tuple<language, int, int, int, int>(language._language_japanese, MatchGlobals.japanese_string_count, MatchGlobals.japanese_string_table_size, MatchGlobals.japanese_string_table_offset, MatchGlobals.japanese_string_index_offset),
				new Tuple<language, int, int, int, int>(language._language_german, MatchGlobals.german_string_count, MatchGlobals.german_string_table_size, MatchGlobals.german_string_table_offset, MatchGlobals.german_string_index_offset),
				new Tuple<language, int, int, int, int>(language._language_french, MatchGlobals.french_string_count, MatchGlobals.french_string_table_size, MatchGlobals.french_string_table_offset, MatchGlobals.french_string_index_offset),
				new Tuple<language, int, int, int, int>(language._language_spanish, MatchGlobals.spanish_string_count, MatchGlobals.spanish_string_table_size, MatchGlobals.spanish_string_table_offset, MatchGlobals.spanish_string_index_offset),
				new Tuple<language, int, int, int, int>(language._language_italian, MatchGlobals.italian_string_count, MatchGlobals.italian_string_table_size, MatchGlobals.italian_string_table_offset, MatchGlobals.italian_string_index_offset),
				new Tuple<language, int, int, int, int>(language._language_korean, MatchGlobals.korean_string_count, MatchGlobals.korean_string_table_size, MatchGlobals.korean_string_table_offset, MatchGlobals.korean_string_index_offset),
				new Tuple<language, int, int, int, int>(language._language_chinese, MatchGlobals.chinese_string_count, MatchGlobals.chinese_string_table_size, MatchGlobals.chinese_string_table_offset, MatchGlobals.chinese_string_index_offset),
				new Tuple<language, int, int, int, int>(language._language_portuguese, MatchGlobals.portuguese_string_count, MatchGlobals.portuguese_string_table_size, MatchGlobals.portuguese_string_table_offset, MatchGlobals.portuguese_string_index_offset)
			};
			if (mapHeader.mapType == scenario_block.e_type.multiplayer)
			{
				reader.BaseStream.Position = mapHeader.UnicodeCacheTableOffset;
				// Descriptors are stored one after another; loop index i becomes the language of
				// each one.
				for (int i = 0; i < (int)language.k_language_count; i++)
				{
					s_unicode_table_descriptor descriptor = (s_unicode_table_descriptor)deserializer.DeserializeBlock(this, reader, SerializationFlags.FileType_CacheMap, typeof(s_unicode_table_descriptor));
					tables.Add(new Tuple<language, int, int, int, int>((language)i, descriptor.stringCount, descriptor.stringTableSize, descriptor.stringTableOffset, descriptor.stringIndexOffset));
				}
			}
			int j = 0;
			while (j < tables.Count)
			{
				if (ReadUnicodeTable(tables[j].Item1, tables[j].Item2, tables[j].Item3, tables[j].Item4, tables[j].Item5))
				{
					j++;
					continue;
				}
				Console.WriteLine("H2VCacheMap::ReadUnicodeTables(): failed to read the {0} unicode string table!", tables[j].Item1.ToString());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Copies the string table into memory. It then walks the index at indexOffset, where each
		/// entry is a string_id followed by an int32 offset into the table, and stores each
		/// string's raw bytes in UnicodeCache.
		/// </summary>
		private bool ReadUnicodeTable(language lang, int stringCount, int tableSize, int tableOffset, int indexOffset)
		{
			BinaryReader sourceReader = reader;
			// A non-internal offset points into a resource map, so a separate reader is opened for
			// it. The cache_file_offset_location values use only the top two bits, and the
			// 1073741823 mask keeps the low 30; for example, 2147484928 becomes 1280.
			if (ResourceMapCache.GetCacheFileLocationForOffset(tableOffset) != cache_file_offset_location._cache_file_location_internal)
			{
				sourceReader = new BinaryReader(new FileStream(ResourceMapCache.GetResourceMapPath(EngineVersion.Halo2Vista, ResourceMapCache.GetCacheFileLocationForOffset(tableOffset)), FileMode.Open, FileAccess.Read, FileShare.Read));
				tableOffset &= 1073741823;
				indexOffset &= 1073741823;
			}
			// The whole table must fit inside the source stream before it is copied.
			if (tableOffset > sourceReader.BaseStream.Length || tableOffset + tableSize > sourceReader.BaseStream.Length)
			{
				Console.WriteLine("H2VCacheMap::ReadUnicodeTable(): unicode table for language {0} has invalid offset and/or size!", lang.ToString());
				return false;
			}
			sourceReader.BaseStream.Position = tableOffset;
			MemoryStream tableStream = new MemoryStream(sourceReader.ReadBytes(tableSize));
			BinaryReader tableReader = new BinaryReader(tableStream);
			sourceReader.BaseStream.Position = indexOffset;
			for (int i = 0; i < stringCount; i++)
			{
				string_id stringId = sourceReader.ReadStringID();
				int stringOffset = sourceReader.ReadInt32();
				// An offset past the table end fails the whole table. An offset equal to the table
				// length yields an empty string, because the read loop does not run.
				if (stringOffset > tableReader.BaseStream.Length)
				{
					Console.WriteLine("H2VCacheMap::ReadUnicodeTable(): string data offset for string {0} is invalid!", i.ToString());
					tableReader.Dispose();
					tableStream.Dispose();
					return false;
				}
				tableReader.BaseStream.Position = stringOffset;
				List<byte> stringBytes = new List<byte>();
				// Collects bytes up to the first zero or the end of the table; they are stored
				// undecoded.
				while (tableReader.BaseStream.Position < tableReader.BaseStream.Length)
				{
					byte item = tableReader.ReadByte();
					if (item == 0)
					{
						break;
					}
					stringBytes.Add(item);
				}
				UnicodeCache.AddString(lang, stringId, stringBytes.ToArray());
			}
			tableReader.Dispose();
			tableStream.Dispose();
			if (sourceReader != reader)
			{
				sourceReader.Dispose();
			}
			return true;
		}

		/// <summary>
		/// A CacheMap flag returns the file writer and a TagStream flag returns the in-memory tag
		/// writer. CacheMap is checked first, so when both flags are set the file writer wins; any
		/// other flags throw.
		/// </summary>
		public override BinaryWriter BeginSerialiation(SerializationFlags flags, object context)
		{
			if (flags.HasFlag(SerializationFlags.FileType_CacheMap))
			{
				return writer;
			}
			if (flags.HasFlag(SerializationFlags.FileType_TagStream))
			{
				return tagWriter;
			}
			throw new InvalidOperationException("Unsupported flags");
		}

		public override void EndSerialization()
		{
		}

		/// <summary>
		/// With a TagCacheEntry context, the tag reader is moved to that tag's address, looked up
		/// in tagInstances by the datum's index. Without one, the position is left as it is, so
		/// sequential reads continue from where they stopped.
		/// </summary>
		public override BinaryReader BeginDeserialization(SerializationFlags flags, object context)
		{
			if (flags.HasFlag(SerializationFlags.FileType_CacheMap))
			{
				return reader;
			}
			if (flags.HasFlag(SerializationFlags.FileType_TagStream))
			{
				// The check compares exact types, so a subclass of TagCacheEntry does not
				// reposition the reader.
				if (context != null && context.GetType() == typeof(TagCacheEntry))
				{
					TagCacheEntry tagCacheEntry = (TagCacheEntry)context;
					tagReader.BaseStream.Position = tagInstances[tagCacheEntry.Datum.index].address;
				}
				return tagReader;
			}
			throw new InvalidOperationException("Unsupported flags");
		}

		public override void EndDeserialization()
		{
		}

		/// <summary>
		/// Only UnicodeString is handled. value must be an object[] holding a language and an int
		/// raw id, and the result is an object[] of the string id and the raw string.
		/// </summary>
		public override object ResolveReference(SerializationFlags flags, ReferenceType type, object value)
		{
			if (type == ReferenceType.UnicodeString)
			{
				object[] request = (object[])value;
				language lang = (language)request[0];
				int rawStringID = (int)request[1];
				return new object[2]
				{
					UnicodeCache.GetStringIdForString(lang, rawStringID),
					UnicodeCache.GetRawString(lang, rawStringID)
				};
			}
			throw new InvalidOperationException("Refence type not supported");
		}

		/// <summary>
		/// A string id is valid if looking it up in StringIdCache does not throw
		/// KeyNotFoundException. A datum is valid if TagCache finds it; any other value type or
		/// reference type throws.
		/// </summary>
		public override bool ValidateReference(ReferenceType type, object value)
		{
			switch (type)
			{
			case ReferenceType.StringId:
				if (value.GetType() == typeof(string_id))
				{
					try
					{
						string_id stringId = (string_id)value;
						string text = StringIdCache[stringId];
						return true;
					}
					catch (KeyNotFoundException)
					{
						return false;
					}
				}
				if (value.GetType() == typeof(string))
				{
					try
					{
						string text = (string)value;
						string_id stringId = StringIdCache[text];
						return true;
					}
					catch (KeyNotFoundException)
					{
						return false;
					}
				}
				throw new NotSupportedException("Unsupported object type for reference resolution");
			case ReferenceType.DatumIndex:
				if (value.GetType() == typeof(TagReference))
				{
					try
					{
						TagReference tagReference = (TagReference)value;
						// The null datum uint.MaxValue counts as valid. Any other datum must find
						// an entry that carries the identical datum.
						if (tagReference.Datum != uint.MaxValue)
						{
							TagCacheEntry tagCacheEntry = TagCache[tagReference.Datum];
							if (tagReference.Datum != tagCacheEntry.Datum)
							{
								return false;
							}
						}
						return true;
					}
					catch (ArgumentOutOfRangeException)
					{
						return false;
					}
				}
				if (value.GetType() == typeof(datum_index))
				{
					return TagCache.Contains((datum_index)value);
				}
				throw new NotSupportedException("Unsupported object type for reference resolution");
			default:
				throw new NotSupportedException($"Reference type {type} is not currently supported");
			}
		}

		/// <summary>
		/// An offset of -1 or a size of zero returns an empty array. Internal offsets are read from
		/// this map's file, and all others are fetched from the matching resource map.
		/// </summary>
		public override byte[] LocateRawData(int offset, int size)
		{
			if (offset == -1 || size == 0)
			{
				return new byte[0];
			}
			if (ResourceMapCache.GetCacheFileLocationForOffset(offset) == cache_file_offset_location._cache_file_location_internal)
			{
				reader.BaseStream.Position = offset;
				return reader.ReadBytes(size);
			}
			return ResourceMapCache.GetDataFromResourceMap(EngineVersion.Halo2Vista, offset, size);
		}
	}
}
