/*
 * Reads a console cache map in the layout CacheMapBuilder writes:
 * - the 0x800-byte header (s_cache_file_header);
 * - the string ids: an offset index and a table of NUL-terminated strings, id k = string k;
 * - the tag names: an offset index and a table of NUL-terminated paths, one per tag;
 * - tag memory, loaded into a virtual memory stream: the tag index (s_tag_cache_header, the group
 *   hierarchy and the tag_instance table) at the start, then room for the largest BSP region,
 *   then the other tags; tag addresses in the map are virtual addresses into it;
 * - per BSP a region (file offset, size and base address in the scenario's structure_bsps) that
 *   holds the structure bsp and its lightmap; SetActiveBsp loads one into the BSP room;
 * - the unicode string tables, named by the match globals.
 * Raw data offsets whose top two bits are set lie in resource maps (ResourceMapCache).
 */
using System;
using System.Collections.Generic;
using System.IO;
using GameToolsDotNet.IO.Streams;
using Mutation.Halo.Debugging;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.Tags;

namespace Mutation.Halo.Cache.Map
{
  /// <summary>
  /// Read must succeed before anything else is used: it opens the file, fills the string id and tag
  /// caches, builds tag memory with tagReader and tagWriter over it, and loads the scenario and
  /// match globals that SetActiveBsp and ReadUnicodeTables rely on. BeginDeserialization then picks
  /// the file reader or the tag reader by flag.
  /// </summary>
  public class H2XCacheMap : CacheMap
  {
    /// <summary>
    /// Assigned before any check runs, so after a failed verification it still holds the rejected
    /// header.
    /// </summary>
    public s_cache_file_header CacheMapHeader { get; private set; }

    public s_tag_cache_header TagCacheHeader { get; private set; }

    /// <summary>
    /// Stays None unless the tag table has an instance of group "ugh!"; with several, the last one
    /// read wins.
    /// </summary>
    public datum_index SoundCacheGestaltDatum { get; private set; } = datum_index.None;

    /// <summary>
    /// TagCache starts empty here and shares StringIdCache; Read fills both.
    /// </summary>
    public H2XCacheMap(string fileName) : base(fileName, EngineVersion.Halo2Xbox)
    {
      deserializer = new TagDataDeserializer(EngineVersion.Halo2Xbox);
      TagCache = new TagIndex(EngineVersion.Halo2Xbox, this, SerializationFlags.FileType_TagStream, StringIdCache);
    }

    ~H2XCacheMap()
    {
      Close();
    }

    /// <summary>
    /// Uses a separate instance only to read and check the header, so no string ids or tags are
    /// loaded; a file that cannot be opened counts as incompatible.
    /// </summary>
    public static bool CheckForEngineCompatibility(string fileName)
    {
      H2XCacheMap cacheMap = new H2XCacheMap(fileName);
      if (!cacheMap.Open())
        return false;

      bool result = cacheMap.ReadAndVerifyHeader();
      cacheMap.Close();
      return result;
    }

    public override bool Read()
    {
      // Any failure returns false; whatever was loaded before it is left in place.
      if (!Open() || !ReadAndVerifyHeader())
        return false;

      s_cache_file_header header = CacheMapHeader;

      // String ids, in id order
      int[] stringOffsets = ReadOffsetTable(header.stringIdIndexOffset, header.stringIdCount);
      for (int i = 0; i < stringOffsets.Length; i++)
      {
        // Index offsets count from the start of the string table; e.g. a table at 0x4000 and an
        // offset of 0x12 put the string at 0x4012.
        reader.BaseStream.Position = header.stringIdTableOffset + stringOffsets[i];
        StringIdCache.Add(reader.ReadNullTerminatedString());
      }

      // Tag names, in tag order
      int[] nameOffsets = ReadOffsetTable(header.fileTableIndexOffset, header.tagCount);
      // Sized by the file header's tagCount, which the tag index header's tag_count is checked
      // against below.
      string[] tagNames = new string[header.tagCount];
      for (int i = 0; i < nameOffsets.Length; i++)
      {
        reader.BaseStream.Position = header.fileTableOffset + nameOffsets[i];
        tagNames[i] = reader.ReadNullTerminatedString();
      }

      // The tag index names the address it is loaded at: the group hierarchy follows its header.
      reader.BaseStream.Position = header.indexOffset;
      // The CacheMap flag makes BeginDeserialization return the file reader, so this block is read
      // straight from indexOffset in the file.
      TagCacheHeader = (s_tag_cache_header)deserializer.DeserializeBlock(this, reader, SerializationFlags.FileType_CacheMap, typeof(s_tag_cache_header));
      if (TagCacheHeader.signature != s_tag_cache_header._k_tag_cache_header_signature)
      {
        DebugLog.WriteLine(DebugLogLevel.Error, "H2XCacheMap::Read(): tag index header has invalid signature!");
        return false;
      }
      // tag_count bounds the tag_instance loop, which indexes tagNames by position, so it may not
      // exceed the names read above.
      if (TagCacheHeader.tag_count < 0 || TagCacheHeader.tag_count > tagNames.Length)
      {
        DebugLog.WriteLine(DebugLogLevel.Error, "H2XCacheMap::Read(): tag index header has invalid tag count!");
        return false;
      }

      // The hierarchy address is where the index lands in tag memory plus the header size; if the
      // header were 0x20 bytes, a hierarchy at 0x1020 would put the index at 0x1000.
      long indexAddress = TagCacheHeader.tag_hierarchy_table_address - s_tag_cache_header.kSizeOf;
      // Never negative, since ReadAndVerifyHeader requires total_tags_size to be at least
      // indexSize plus non_bsp_tags_size; e.g. 0x500000 total, 0x10000 index and 0x300000 other
      // tags leave 0x1F0000 for BSP regions.
      int bspRoomSize = header.total_tags_size - header.indexSize - header.non_bsp_tags_size;

      // Positions on this stream are tag addresses spanning total_tags_size bytes from
      // indexAddress; tagReader and tagWriter share it, so moving one moves the other.
      tagCacheStream = new VirtualMemoryStream(indexAddress, header.total_tags_size);
      tagReader = new BinaryReader(tagCacheStream);
      tagWriter = new BinaryWriter(tagCacheStream);

      // The header read above moved the file reader, so it is set back. In the file the other tags
      // follow the index directly; in tag memory they go after the BSP room, which SetActiveBsp
      // fills later.
      reader.BaseStream.Position = header.indexOffset;
      tagWriter.BaseStream.Position = indexAddress;
      tagWriter.Write(reader.ReadBytes(header.indexSize));
      tagWriter.BaseStream.Position = indexAddress + header.indexSize + bspRoomSize;
      tagWriter.Write(reader.ReadBytes(header.non_bsp_tags_size));

      // The count comes from the tag index header, and the table is read from tag memory at its
      // virtual address, not from the file.
      tagInstances = new tag_instance[TagCacheHeader.tag_count];
      tagReader.BaseStream.Position = TagCacheHeader.tag_instance_table_address;
      for (int i = 0; i < tagInstances.Length; i++)
      {
        tagInstances[i] = (tag_instance)deserializer.DeserializeBlock(this, tagReader, SerializationFlags.FileType_TagStream, typeof(tag_instance));
        // A datum of uint.MaxValue gets an empty name instead of its path, but is still added so
        // later positions keep matching tagNames.
        TagCache.Add(tagInstances[i].datum, tagInstances[i].group_tag, (tagInstances[i].datum != uint.MaxValue) ? tagNames[i] : "");

        if (tagInstances[i].group_tag == "ugh!")
          SoundCacheGestaltDatum = tagInstances[i].datum;
      }

      // The scenario must load before SetActiveBsp, which reads its structure_bsps, and the match
      // globals before ReadUnicodeTables, which takes its table offsets and counts from them.
      Scenario = TagCache.GetTagInstance<scenario_block>(TagCacheHeader.scenarioDatum, SerializationFlags.None);
      if (Scenario == null)
      {
        DebugLog.WriteLine(DebugLogLevel.Error, "H2XCacheMap::Read(): failed to load the map scenario!");
        return false;
      }
      MatchGlobals = TagCache.GetTagInstance<globals_block>(TagCacheHeader.globalsDatum, SerializationFlags.None);
      if (MatchGlobals == null)
      {
        DebugLog.WriteLine(DebugLogLevel.Error, "H2XCacheMap::Read(): failed to load match globals tag!");
        return false;
      }
      if (!ReadUnicodeTables())
      {
        DebugLog.WriteLine(DebugLogLevel.Error, "H2XCacheMap::Read(): failed to read the unicode string tables!");
        return false;
      }
      return true;
    }

    /// <summary>
    /// Loads the region of BSP bspIndex into tag memory, so its structure bsp and lightmap tags
    /// can be read.
    /// </summary>
    public void SetActiveBsp(int bspIndex)
    {
      // Needs a successful Read and a bspIndex within the scenario's structure_bsps.
      scenario_structure_bsp_reference_block bsp = Scenario.structure_bsps[bspIndex];

      // Each region is copied to its own base address in the shared BSP room, so loading one
      // overwrites the region active before.
      reader.BaseStream.Position = bsp.structure_bsp_offset;
      tagWriter.BaseStream.Position = bsp.structure_bsp_base_address;
      tagWriter.Write(reader.ReadBytes(bsp.structure_bsp_size));

      // The region starts with its size, the bsp address (past these 16 bytes), the lightmap
      // address and 'sbsp'; the bsp tag itself is read from the region start.
      tagReader.BaseStream.Position = bsp.structure_bsp_base_address;
      // Read back from tag memory, so these are the bytes just copied; the second word, the bsp
      // address, is skipped.
      int regionSize = tagReader.ReadInt32();
      tagReader.ReadUInt32();
      uint lightmapAddress = tagReader.ReadUInt32();

      SetTagAddress(bsp.structure_bsp.Datum, bsp.structure_bsp_base_address, regionSize);
      // The lightmap runs from its address to the region end; e.g. base 0x1000, region size 0x800
      // and lightmap at 0x1600 give 0x200 bytes.
      SetTagAddress(bsp.structure_lightmap.Datum, lightmapAddress, (int)(bsp.structure_bsp_base_address + regionSize - lightmapAddress));
    }

    /// <summary>
    /// A datum of uint.MaxValue names no tag, so nothing is recorded.
    /// </summary>
    private void SetTagAddress(datum_index datum, uint address, int size)
    {
      if (datum == uint.MaxValue)
        return;

      // BeginDeserialization seeks to this address when the tag's entry is loaded.
      tagInstances[datum.index].address = address;
      tagInstances[datum.index].size = size;

      // A bsp or lightmap read from another region before is stale now.
      TagCache[datum].Instance = null;
    }

    /// <summary>
    /// Reads count little-endian 32-bit offsets from a file offset; a count of zero returns an
    /// empty array.
    /// </summary>
    private int[] ReadOffsetTable(int offset, int count)
    {
      reader.BaseStream.Position = offset;

      int[] offsets = new int[count];
      for (int i = 0; i < count; i++)
        offsets[i] = reader.ReadInt32();

      return offsets;
    }

    /// <summary>
    /// The length test comes first so the header read cannot run past the end of a short file.
    /// </summary>
    private bool ReadAndVerifyHeader()
    {
      if (fileStream.Length < s_cache_file_header.kSizeOf)
      {
        DebugLog.WriteLine(DebugLogLevel.Error, "H2XCacheMap::ReadAndVerifyHeader(): map file \"{0}\" is not large enough to be a valid cache map!", FileName);
        return false;
      }

      reader.BaseStream.Position = 0;
      s_cache_file_header header = (s_cache_file_header)deserializer.DeserializeBlock(this, reader, SerializationFlags.FileType_CacheMap, typeof(s_cache_file_header));
      CacheMapHeader = header;

      // The checks run in order and only the first failure is reported. Sums are widened to long
      // so they cannot wrap: an indexOffset of 0x7FFFFFF0 plus an indexSize of 0x20 would turn
      // negative as ints and pass the length test.
      long length = fileStream.Length;
      string error = null;

      if (header.header_signature != s_cache_file_header.k_cache_file_header_signature || header.footer_signature != s_cache_file_header.k_cache_file_footer_signature)
        error = "map header signature is invalid";
      else if (header.version != s_cache_file_header._k_engine_version)
        error = "map engine version is incorrect";
      else if (((string)header.buildDate).TrimEnd('\0') != s_cache_file_header._k_build_date)
        error = "map build date is incorrect";
      else if (header.fileSize != length)
        error = "map file size is incorrect";
      else if (header.indexOffset < s_cache_file_header.kSizeOf || header.indexSize < s_tag_cache_header.kSizeOf || header.non_bsp_tags_size < 0 ||
        (long)header.indexOffset + header.indexSize + header.non_bsp_tags_size > length || header.total_tags_size < header.indexSize + header.non_bsp_tags_size)
        error = "tag index offset or size is invalid";
      else if (header.tagCount < 0 || header.fileTableIndexOffset < 0 || (long)header.fileTableIndexOffset + (long)header.tagCount * 4 > length)
        error = "tag count or file table index offset is invalid";
      else if (header.stringIdCount < 0 || header.stringIdIndexOffset < 0 || (long)header.stringIdIndexOffset + (long)header.stringIdCount * 4 > length)
        error = "string id count or index offset is invalid";

      if (error != null)
      {
        DebugLog.WriteLine(DebugLogLevel.Error, "H2XCacheMap::ReadAndVerifyHeader(): {0}!", error);
        return false;
      }
      return true;
    }

    private bool ReadUnicodeTables()
    {
      // Each tuple holds language, string count, table size, table offset and index offset, taken
      // from the match globals for nine languages in this order.
      var tables = new List<Tuple<language, int, int, int, int>>
      {
        Tuple.Create(language._language_english, MatchGlobals.english_string_count, MatchGlobals.english_string_table_size, MatchGlobals.english_string_table_offset, MatchGlobals.english_string_index_offset),
        Tuple.Create(language._language_japanese, MatchGlobals.japanese_string_count, MatchGlobals.japanese_string_table_size, MatchGlobals.japanese_string_table_offset, MatchGlobals.japanese_string_index_offset),
        Tuple.Create(language._language_german, MatchGlobals.german_string_count, MatchGlobals.german_string_table_size, MatchGlobals.german_string_table_offset, MatchGlobals.german_string_index_offset),
        Tuple.Create(language._language_french, MatchGlobals.french_string_count, MatchGlobals.french_string_table_size, MatchGlobals.french_string_table_offset, MatchGlobals.french_string_index_offset),
        Tuple.Create(language._language_spanish, MatchGlobals.spanish_string_count, MatchGlobals.spanish_string_table_size, MatchGlobals.spanish_string_table_offset, MatchGlobals.spanish_string_index_offset),
        Tuple.Create(language._language_italian, MatchGlobals.italian_string_count, MatchGlobals.italian_string_table_size, MatchGlobals.italian_string_table_offset, MatchGlobals.italian_string_index_offset),
        Tuple.Create(language._language_korean, MatchGlobals.korean_string_count, MatchGlobals.korean_string_table_size, MatchGlobals.korean_string_table_offset, MatchGlobals.korean_string_index_offset),
        Tuple.Create(language._language_chinese, MatchGlobals.chinese_string_count, MatchGlobals.chinese_string_table_size, MatchGlobals.chinese_string_table_offset, MatchGlobals.chinese_string_index_offset),
        Tuple.Create(language._language_portuguese, MatchGlobals.portuguese_string_count, MatchGlobals.portuguese_string_table_size, MatchGlobals.portuguese_string_table_offset, MatchGlobals.portuguese_string_index_offset)
      };

      foreach (var table in tables)
      {
        // A language with no strings is skipped, whatever its offsets hold.
        if (table.Item2 == 0)
          continue;

        // The table may come from this file or a resource map; a short read counts as a bad offset
        // or size.
        byte[] data = LocateRawData(table.Item4, table.Item3);
        if (data == null || data.Length != table.Item3)
        {
          DebugLog.WriteLine(DebugLogLevel.Error, "H2XCacheMap::ReadUnicodeTables(): unicode table for language {0} has invalid offset and/or size!", table.Item1);
          return false;
        }

        // Each index entry is 8 bytes, a string id then an offset into the table; a bad index
        // fails without its own log line.
        byte[] index = LocateRawData(table.Item5, table.Item2 * 8);
        if (index == null || index.Length != table.Item2 * 8)
          return false;

        for (int i = 0; i < table.Item2; i++)
        {
          string_id stringId = (string_id)BitConverter.ToInt32(index, i * 8);
          int offset = BitConverter.ToInt32(index, i * 8 + 4);
          // An offset equal to the table length is allowed and yields an empty string.
          if (offset < 0 || offset > data.Length)
            return false;

          // A string ends at the next NUL or at the table end; e.g. in the 5-byte table "ab\0cd",
          // offset 0 gives "ab" and offset 3 gives "cd". The bytes are stored undecoded.
          int end = Array.IndexOf(data, (byte)0, offset);
          if (end == -1)
            end = data.Length;

          byte[] text = new byte[end - offset];
          Array.Copy(data, offset, text, 0, text.Length);
          UnicodeCache.AddString(table.Item1, stringId, text);
        }
      }
      return true;
    }

    /// <summary>
    /// The CacheMap flag is tested first, so when both flags are set the file writer is returned.
    /// </summary>
    public override BinaryWriter BeginSerialiation(SerializationFlags flags, object context)
    {
      if (flags.HasFlag(SerializationFlags.FileType_CacheMap))
        return writer;
      if (flags.HasFlag(SerializationFlags.FileType_TagStream))
        return tagWriter;

      throw new InvalidOperationException("Unsupported flags");
    }

    /// <summary>
    /// Begin hands out the map's long-lived writers, so there is nothing to release here.
    /// </summary>
    public override void EndSerialization()
    {
    }

    public override BinaryReader BeginDeserialization(SerializationFlags flags, object context)
    {
      if (flags.HasFlag(SerializationFlags.FileType_CacheMap))
        return reader;

      // Without a TagCacheEntry context the reader stays where the caller put it, as Read does
      // before the tag_instance table.
      if (flags.HasFlag(SerializationFlags.FileType_TagStream))
      {
        // A bsp or lightmap has an address once SetActiveBsp has loaded its region.
        if (context is TagCacheEntry entry)
          tagReader.BaseStream.Position = tagInstances[entry.Datum.index].address;

        return tagReader;
      }

      throw new InvalidOperationException("Unsupported flags");
    }

    public override void EndDeserialization()
    {
    }

    /// <summary>
    /// The request is an object array of language and raw string id; the reply pairs the string id
    /// with the raw string from UnicodeCache. Other reference types throw.
    /// </summary>
    public override object ResolveReference(SerializationFlags flags, ReferenceType type, object value)
    {
      if (type == ReferenceType.UnicodeString)
      {
        object[] request = (object[])value;
        language lang = (language)request[0];
        int rawStringId = (int)request[1];

        return new object[]
        {
          UnicodeCache.GetStringIdForString(lang, rawStringId),
          UnicodeCache.GetRawString(lang, rawStringId)
        };
      }

      throw new InvalidOperationException("Reference type not supported");
    }

    /// <summary>
    /// A tag reference with datum uint.MaxValue counts as valid. A value of another type, or any
    /// other reference type, throws instead of returning false.
    /// </summary>
    public override bool ValidateReference(ReferenceType type, object value)
    {
      switch (type)
      {
        case ReferenceType.StringId:
          if (value is string_id id)
            return id.Index < StringIdCache.Count;
          if (value is string text)
            return StringIdCache.Contains(text);
          break;

        case ReferenceType.DatumIndex:
          if (value is TagReference tagReference)
            return tagReference.Datum == uint.MaxValue || TagCache.Contains(tagReference.Datum);
          if (value is datum_index datum)
            return TagCache.Contains(datum);
          break;
      }

      throw new NotSupportedException($"Reference type {type} is not supported for {value?.GetType()}");
    }

    /// <summary>
    /// An offset of -1 or a size of zero gives an empty array, not null; other data is read from
    /// this file when its location is internal, else from the resource map.
    /// </summary>
    public override byte[] LocateRawData(int offset, int size)
    {
      if (offset == -1 || size == 0)
        return new byte[0];

      if (ResourceMapCache.GetCacheFileLocationForOffset(offset) == cache_file_offset_location._cache_file_location_internal)
      {
        reader.BaseStream.Position = offset;
        return reader.ReadBytes(size);
      }
      return ResourceMapCache.GetDataFromResourceMap(EngineVersion.Halo2Xbox, offset, size);
    }
  }
}
