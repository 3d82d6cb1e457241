using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Mutation.Halo.Cache;
using Mutation.Halo.Cache.Map;
using Mutation.Halo.Cache.Map.Vista;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.Tags;
using GameToolsDotNet.IO.Streams;
using Xunit;

namespace Mutation.Halo.Tests
{
  public class CacheMapTests : IDisposable
  {
    internal const string ScenarioPath = @"scenarios\test\test.scenario";
    private const string BspPath = @"scenarios\test\test.scenario_structure_bsp";
    private const string GlobalsPath = @"globals\globals.globals";
    private const string SoundClassesPath = @"sound\sound_classes.sound_classes";

    private readonly string folder = Path.Combine(Path.GetTempPath(), "cachemaps_" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// Paths are joined with backslashes, and MapPath puts the compiled map inside the tag folder
    /// itself.
    /// </summary>
    private string TagFolder => folder + "\\tags";
    private string MapPath => TagFolder + "\\test.map";

    public CacheMapTests()
    {
      Directory.CreateDirectory(TagFolder);
    }

    public void Dispose()
    {
      Directory.Delete(folder, true);
    }

    /// <summary>
    /// The group is looked up from the extension without its dot, and the tag's path keeps
    /// everything before the last dot: scenarios\test\test.scenario gives group name scenario and
    /// path scenarios\test\test.
    /// </summary>
    private static TagInstance NewTag(string tagFilePath)
    {
      GroupTag group = TagGroups.TagGroups.TagGroupFromFromName(Path.GetExtension(tagFilePath).Substring(1)).GroupTag;
      TagInstance tag = TagGroups.TagGroups.CreateTagInstance(group);
      tag.TagFilePath = tagFilePath.Substring(0, tagFilePath.LastIndexOf('.'));
      return tag;
    }

    /// <summary>
    /// The reference's group comes from the target's extension; the path goes to the owning file
    /// together with the reference's datum, and the tests later resolve the reference through that
    /// file.
    /// </summary>
    private static void Reference(TagFile owner, TagReference reference, string tagFilePath)
    {
      reference.GroupTag = TagGroups.TagGroups.TagGroupFromFromName(Path.GetExtension(tagFilePath).Substring(1)).GroupTag;
      owner.AssignTagReference(reference.Datum, tagFilePath);
    }

    // The smallest collection the builder takes: a solo scenario with one bsp, the globals with
    // their interface, rasterizer and sound globals, and the sound classes those name.
    internal static void WriteScenarioCollection(string tagFolder)
    {
      var bsp = (scenario_structure_bsp_block)NewTag(BspPath);
      bsp.vehicle_floor = -12.5f;
      // every point is in leaf 0, which is in no cluster (the view asks which cluster the camera is in)
      var collision = bsp.collision_bsp.AddNewBlock();
      collision.planes.Add(new planes_block { plane = new RealPlane3d(0, 0, 1, 0) });
      collision.bsp3d_nodes.Add(new bsp3d_nodes_block { plane = 0, front_child = 0, front_child_flags = 0x80, back_child = 0, back_child_flags = 0x80 });
      bsp.leaves.AddNewBlock().cluster = -1;
      TagFile bspFile = TagFile.CreateNew(tagFolder, BspPath, bsp);

      var scenario = (scenario_block)NewTag(ScenarioPath);
      scenario.type = scenario_block.e_type.solo;
      // The scenario's file is made before its bsp reference is added, because Reference needs
      // that file.
      TagFile scenarioFile = TagFile.CreateNew(tagFolder, ScenarioPath, scenario);
      Reference(scenarioFile, scenario.structure_bsps.AddNewBlock().structure_bsp, BspPath);

      var globals = (globals_block)NewTag(GlobalsPath);
      // The globals file exists before its blocks are filled, since the dialogue effect string id
      // is added to this file's own string id cache.
      TagFile globalsFile = TagFile.CreateNew(tagFolder, GlobalsPath, globals);
      globals.interface_tags.AddNewBlock();
      globals.rasterizer_data.AddNewBlock();
      globals.ai_globals.AddNewBlock().default_mission_dialogue_sound_effect = globalsFile.StringIdCache.Add("test_dialogue_effect");
      Reference(globalsFile, globals.sound_globals.AddNewBlock().sound_classes, SoundClassesPath);

      TagFile soundClassesFile = TagFile.CreateNew(tagFolder, SoundClassesPath, NewTag(SoundClassesPath));

      // The saves run in order and stop at the first one that fails.
      Assert.True(bspFile.Save() && scenarioFile.Save() && globalsFile.Save() && soundClassesFile.Save());
    }

    /// <summary>
    /// Records every progress report as (type, description, progress) in arrival order. onProgress
    /// runs inside the event, while the builder is still working, so a test can react to a stage
    /// mid-build; progressArgument reaches the builder's constructor, and the cancellation test
    /// passes its BackgroundWorker there.
    /// </summary>
    private List<(CacheMapBuilderProgress Type, string Description, int Progress)> BuildMap(object progressArgument = null, Action<CacheMapBuilderProgress> onProgress = null)
    {
      var reports = new List<(CacheMapBuilderProgress, string, int)>();
      var builder = new CacheMapBuilder(MapPath, progressArgument, false);
      builder.ProgressUpdated += (type, description, progress, time, context) =>
      {
        reports.Add((type, description, progress));
        onProgress?.Invoke(type);
      };
      builder.BuildCacheMap(TagFolder, ScenarioPath);
      return reports;
    }

    private static string[] TagPaths(TagCache cache)
    {
      // The ordinal sort makes the comparison independent of the cache's own order.
      return cache.ToArray().Select(e => e.GetFullTagPath()).OrderBy(p => p, StringComparer.Ordinal).ToArray();
    }

    [Fact]
    public void CompilingAScenarioWritesItsMapAndReportsEveryStage()
    {
      WriteScenarioCollection(TagFolder);

      var reports = BuildMap();

      // Larger than the header alone, so content was written after it.
      Assert.True(new FileInfo(MapPath).Length > Cache.Map.s_cache_file_header.kSizeOf);

      // The compile task sizes its bar from the first report and moves one step per finished stage.
      Assert.Equal(CacheMapBuilderProgress.SetTotalProgress, reports[0].Type);
      // reports[0].Progress holds the stage total, and it must equal both the number of started
      // and the number of finished stages.
      Assert.Equal(reports[0].Progress, reports.Count(r => r.Type == CacheMapBuilderProgress.StageFinished));
      Assert.Equal(reports[0].Progress, reports.Count(r => r.Type == CacheMapBuilderProgress.StageStarted));
      Assert.Contains(reports, r => r.Type == CacheMapBuilderProgress.StageProgress && r.Description == ScenarioPath);
    }

    [Fact]
    public void TheCompiledMapOpensWithTheCompiledTagsAndItsScenario()
    {
      WriteScenarioCollection(TagFolder);
      BuildMap();

      Assert.True(H2XCacheMap.CheckForEngineCompatibility(MapPath));

      var map = new H2XCacheMap(MapPath);
      Assert.True(map.Read());
      // Besides the four written tags, the builder adds a sound cache file gestalt under the fixed
      // name listed here.
      Assert.Equal(new[] { GlobalsPath, @"i've got a lovely bunch of coconuts.sound_cache_file_gestalt", BspPath, ScenarioPath, SoundClassesPath }.OrderBy(p => p, StringComparer.Ordinal), TagPaths(map.TagCache));
      Assert.Equal(ScenarioPath, map.Scenario.GetFullTagPath());
      Assert.Equal(BspPath, map.TagCache[map.Scenario.structure_bsps[0].structure_bsp.Datum].GetFullTagPath());
      Assert.Equal(SoundClassesPath, map.TagCache[map.MatchGlobals.sound_globals[0].sound_classes.Datum].GetFullTagPath());
      Assert.Equal("ugh!", (string)map.TagCache[map.SoundCacheGestaltDatum].GroupTag);
      // The string id added in the globals file resolves through the compiled map's string id
      // cache.
      Assert.Equal("test_dialogue_effect", map.StringIdCache[map.MatchGlobals.ai_globals[0].default_mission_dialogue_sound_effect]);

      map.SetActiveBsp(0);
      var bsp = map.TagCache.GetTagInstance<scenario_structure_bsp_block>(map.Scenario.structure_bsps[0].structure_bsp.Datum);
      Assert.Equal(-12.5f, bsp.vehicle_floor);
      map.Close();
    }

    [Fact]
    public void FilesThatAreNotMapsOfThisEngineAreRejected()
    {
      WriteScenarioCollection(TagFolder);
      BuildMap();

      Assert.False(H2XCacheMap.CheckForEngineCompatibility(TagFolder + "\\" + ScenarioPath));
      // The PC reader rejects the map this builder writes, and the Xbox reader rejects a PC map.
      Assert.False(H2VCacheMap.CheckForEngineCompatibility(MapPath));
      Assert.False(H2XCacheMap.CheckForEngineCompatibility(WriteVistaMap(folder)));

      // A map cut short no longer has the size its header names.
      byte[] map = File.ReadAllBytes(MapPath);
      string cut = folder + "\\cut.map";
      File.WriteAllBytes(cut, map.Take(map.Length - 512).ToArray());
      Assert.False(H2XCacheMap.CheckForEngineCompatibility(cut));
      // Read fails on the cut map too, not only the compatibility check.
      Assert.False(new H2XCacheMap(cut).Read());
    }

    [Fact]
    public void AMapWhoseIndexNamesNoScenarioDoesNotOpen()
    {
      WriteScenarioCollection(TagFolder);
      BuildMap();

      var map = new H2XCacheMap(MapPath);
      Assert.True(map.Read());
      // The index offset is taken from the still valid map, which is closed before the file is
      // opened for writing.
      int indexOffset = map.CacheMapHeader.indexOffset;
      map.Close();

      // The scenario datum is the fourth field of the tag index header.
      using (var stream = new FileStream(MapPath, FileMode.Open))
      {
        // With four-byte fields, the fourth starts 12 bytes into the index header.
        stream.Position = indexOffset + 12;
        // Overwritten with all bits set, which Read must not accept as the scenario.
        stream.Write(BitConverter.GetBytes(uint.MaxValue), 0, 4);
      }
      Assert.False(new H2XCacheMap(MapPath).Read());
    }

    [Fact]
    public void CancellingTheCompileWorkerStopsTheBuildAndLeavesNoMap()
    {
      WriteScenarioCollection(TagFolder);
      // Passed to the builder as its progress argument, which is where the build sees the
      // cancellation request.
      var worker = new BackgroundWorker { WorkerSupportsCancellation = true };

      Assert.Throws<OperationCanceledException>(() => BuildMap(worker, type =>
      {
        if (type == CacheMapBuilderProgress.StageFinished)
          worker.CancelAsync();
      }));
      Assert.False(File.Exists(MapPath));
    }

    [Fact]
    public void DecompilingTheMapGivesBackTheCompiledTags()
    {
      WriteScenarioCollection(TagFolder);
      BuildMap();
      string output = folder + "\\decompiled";

      // What the create-tag-collection task does for each map: every tag but the bsps and the
      // sound gestalt, then each bsp with its region loaded.
      var map = new H2XCacheMap(MapPath);
      Assert.True(map.Read());
      var decompiler = new TagDecompiler(map, output);
      foreach (TagCacheEntry entry in map.TagCache.ToArray())
      {
        // The bsp groups and the sound gestalt are skipped here; the bsps follow below with their
        // region loaded, and the gestalt never reaches the output.
        if (entry.GroupTag != "sbsp" && entry.GroupTag != "ltmp" && entry.GroupTag != "ugh!")
          decompiler.DecompileTag(map.TagCache.GetTagInstance(entry.Datum, flags: SerializationFlags.SkipOnSavePostprocess | SerializationFlags.Operation_Decompile));
      }
      for (int i = 0; i < map.Scenario.structure_bsps.Count; i++)
      {
        map.SetActiveBsp(i);
        decompiler.DecompileTag(map.Scenario.structure_bsps[i].structure_bsp.Datum);
      }
      map.Close();

      var collection = new TagFileCollection<TagFile>(output, false, false);
      collection.Initialize();
      // The output holds the four written tags and no gestalt.
      Assert.Equal(new[] { GlobalsPath, BspPath, ScenarioPath, SoundClassesPath }.OrderBy(p => p, StringComparer.Ordinal), TagPaths(collection));

      TagFile scenarioFile = TagFile.ReadFromFile(output, ScenarioPath);
      var scenario = (scenario_block)scenarioFile.TagInstance;
      Assert.Equal(scenario_block.e_type.solo, scenario.type);
      Assert.Equal(BspPath, scenarioFile.ResolveTagReference(scenario.structure_bsps[0].structure_bsp));

      TagFile globalsFile = TagFile.ReadFromFile(output, GlobalsPath);
      var globals = (globals_block)globalsFile.TagInstance;
      Assert.Equal(SoundClassesPath, globalsFile.ResolveTagReference(globals.sound_globals[0].sound_classes));
      // The reference to the gestalt comes back with all bits set.
      Assert.True(globals.sound_globals[0].sound_cache_gestalt == uint.MaxValue);
      Assert.Equal("test_dialogue_effect", globalsFile.ResolveStringId(globals.ai_globals[0].default_mission_dialogue_sound_effect));

      var bsp = (scenario_structure_bsp_block)TagFile.ReadFromFile(output, BspPath).TagInstance;
      Assert.Equal(-12.5f, bsp.vehicle_floor);

      // A tag the build leaves as it is comes back byte for byte.
      Assert.Equal(File.ReadAllBytes(TagFolder + "\\" + SoundClassesPath), File.ReadAllBytes(output + "\\" + SoundClassesPath));
    }

    // A PC map in the layout H2VCacheMap reads: the header, the string ids and tag names after it,
    // then the tag index (header and instance table) and the tag data, loaded together into tag
    // memory at tagDataBaseAddress. Holds a scenario with one bsp, and the globals (with one AI
    // globals element). A multiplayer map takes the globals from the shared map: their instance
    // has no address and their name offset is -1; it also has the 9 (empty) unicode table
    // descriptors of its own. An unused slot (datum -1, name offset -1) can end the tag index.
    internal static string WriteVistaMap(string folder, string name = "pc.map", scenario_block.e_type type = scenario_block.e_type.solo, int tagDataBaseAddress = 0x10000, bool unusedSlot = false)
    {
      var tags = new List<TagInstance>();
      var bsp = (scenario_structure_bsp_block)NewTag(BspPath);
      bsp.vehicle_floor = 7.25f;
      var scenario = (scenario_block)NewTag(ScenarioPath);
      scenario.type = type;
      scenario_structure_bsp_reference_block bspReference = scenario.structure_bsps.AddNewBlock();
      bspReference.structure_bsp.GroupTag = "sbsp";
      // Index 1 with salt 0xE175 matches the datum that the loop below gives the bsp.
      bspReference.structure_bsp.Datum = new datum_index(1, 0xE175);
      var globals = (globals_block)NewTag(GlobalsPath);
      globals.ai_globals.AddNewBlock();
      tags.Add(scenario);
      tags.Add(bsp);
      tags.Add(globals);
      for (int i = 0; i < tags.Count; i++)
        tags[i].TagDatum = new datum_index((ushort)i, (ushort)(0xE174 + i));
      // Only the globals are shared, and only in a multiplayer map.
      Func<TagInstance, bool> shared = tag => type == scenario_block.e_type.multiplayer && tag == globals;

      var serializer = new TagDataSerializer(EngineVersion.Halo2Vista);
      // The unused slot counts in the index size: three tags plus the slot give four instance
      // entries after the index header.
      int slots = tags.Count + (unusedSlot ? 1 : 0);
      int indexSize = s_tag_cache_header.kSizeOf + slots * tag_instance.kSizeOf;
      // The stream's positions serve as tag memory addresses starting right after the index, so
      // the first tag's address is tagDataBaseAddress + indexSize.
      var tagData = new VirtualMemoryStream(tagDataBaseAddress + indexSize);
      var tagWriter = new BinaryWriter(tagData);
      var instances = new List<tag_instance>();
      foreach (TagInstance tag in tags)
      {
        // A shared tag gets address 0 and size 0 and writes no data.
        uint address = shared(tag) ? 0 : (uint)tagData.Position;
        if (!shared(tag))
        {
          serializer.SerializeBlock(null, tagWriter, SerializationFlags.FileType_TagStream, tag);
          tagWriter.Seek(0, SeekOrigin.End);
          // Each tag is padded to a 4-byte boundary, and that padding counts in its size.
          tagWriter.AlignTo(4);
        }
        instances.Add(new tag_instance { group_tag = tag.TagGroupTag, datum = tag.TagDatum, address = address, size = shared(tag) ? 0 : (int)(tagData.Position - address) });
      }
      // The unused slot has group bitm, datum None, and address and size left at 0.
      if (unusedSlot)
        instances.Add(new tag_instance { group_tag = "bitm", datum = datum_index.None });

      var file = new MemoryStream();
      var writer = new BinaryWriter(file);
      var header = new Cache.Map.Vista.s_cache_file_header
      {
        header_signature = Cache.Map.Vista.s_cache_file_header.k_cache_file_header_signature,
        footer_signature = Cache.Map.Vista.s_cache_file_header.k_cache_file_footer_signature,
        version = 8,
        buildDate = Cache.Map.Vista.s_cache_file_header._k_build_date,
        mapType = type,
        tagDataBaseAddress = tagDataBaseAddress,
        tagCount = slots,
        stringIdCount = 1,
        indexSize = indexSize,
        total_tags_size = (int)tagData.Length,
      };
      // A zeroed header holds the place; the real one is written over it at the end, once the
      // offsets and the file size are known.
      writer.Write(new byte[Cache.Map.Vista.s_cache_file_header.kSizeOf]);

      // One string id: an index entry of 0 that points at the table's single null-terminated
      // string.
      header.stringIdIndexOffset = (int)file.Position;
      writer.Write(0);
      header.stringIdTableOffset = (int)file.Position;
      writer.WriteNullTerminatedString("");
      header.fileTableIndexOffset = (int)file.Position;
      // Name offsets run through the file table, each adding the path length plus its terminator.
      // A solo map puts scenarios\test\test at 0, the bsp's equal path at 20 and globals\globals
      // at 40, for a 56-byte table; a multiplayer map gives the globals -1 and a 40-byte table.
      int nameOffset = 0;
      foreach (TagInstance tag in tags)
      {
        writer.Write(shared(tag) ? -1 : nameOffset);
        nameOffset += shared(tag) ? 0 : tag.TagFilePath.Length + 1;
      }
      if (unusedSlot)
        writer.Write(-1);
      header.fileTableOffset = (int)file.Position;
      foreach (TagInstance tag in tags.Where(t => !shared(t)))
        writer.WriteNullTerminatedString(tag.TagFilePath);
      header.fileTableSize = nameOffset;
      header.UnicodeCacheTableOffset = (int)file.Position;
      // Only a multiplayer map writes its own unicode table descriptors; any other type leaves
      // UnicodeCacheTableOffset equal to the index offset.
      if (type == scenario_block.e_type.multiplayer)
      {
        for (int i = 0; i < 9; i++)
          serializer.SerializeBlock(null, writer, SerializationFlags.FileType_CacheMap, new s_unicode_table_descriptor());
      }

      header.indexOffset = (int)file.Position;
      // The instance table address is counted from the start of the index, so the table follows
      // right after this header.
      serializer.SerializeBlock(null, writer, SerializationFlags.FileType_CacheMap, new s_tag_cache_header
      {
        tag_instance_table_address = s_tag_cache_header.kSizeOf,
        scenarioDatum = scenario.TagDatum,
        globalsDatum = globals.TagDatum,
        tag_count = slots,
        signature = s_tag_cache_header._k_tag_cache_header_signature
      });
      foreach (tag_instance instance in instances)
        serializer.SerializeBlock(null, writer, SerializationFlags.FileType_CacheMap, instance);
      // Tag data follows the instance table, which is what indexSize and the memory addresses
      // assume.
      writer.Write(tagData.ToArray());

      header.fileSize = (int)file.Length;
      // Back to offset 0 to write the finished header over the placeholder.
      file.Position = 0;
      serializer.SerializeBlock(null, writer, SerializationFlags.FileType_CacheMap, header);

      string path = folder + "\\" + name;
      File.WriteAllBytes(path, file.ToArray());
      return path;
    }

    [Fact]
    public void ImportingAPcMapConvertsTheScenarioAndWhatItReferences()
    {
      // a solo map's unused tag slot has no name
      string mapPath = WriteVistaMap(folder, unusedSlot: true);
      Assert.True(H2VCacheMap.CheckForEngineCompatibility(mapPath));
      var map = new H2VCacheMap(mapPath);
      Assert.True(map.Read());

      // What the import task does with no target scenario: convert the map's scenario, then
      // everything it references, breadth first.
      var collection = new TagFileCollection<TagFile>(TagFolder, false, false);
      collection.Initialize();
      var converter = new TagDataConverter(map, collection.TagDirectory);
      converter.DecompileTag(map.Scenario, collection.TagDirectory + "\\" + map.Scenario.GetFullTagPath());
      TagFile scenarioFile = TagFile.ReadFromFile(collection.TagDirectory, map.Scenario.GetFullTagPath());

      // The walk starts from the scenario file's dependencies; the scenario itself is marked
      // processed so that it is not converted a second time.
      var queue = new Queue<string>(scenarioFile.TagDependencyCache.ToArray().Select(e => e.GetFullTagPath()));
      var processed = new HashSet<string> { ScenarioPath };
      while (queue.Count > 0)
      {
        string path = queue.Dequeue();
        int index = map.TagCache.IndexOf(path);
        // Add runs first, so a path missing from the map is also marked and not looked up again.
        if (!processed.Add(path) || index == -1)
          continue;

        converter.DecompileTag(map.TagCache[index].Datum, collection.TagDirectory + "\\" + path);
        // Everything the tag just converted refers to is queued, even paths already processed; the
        // check above drops those.
        foreach (string referenced in converter.TagsReferenced)
          queue.Enqueue(referenced);
      }
      Assert.True(scenarioFile.Save());
      map.Close();

      var scenario = (scenario_block)TagFile.ReadFromFile(collection.TagDirectory, ScenarioPath).TagInstance;
      Assert.Equal(BspPath, scenarioFile.ResolveTagReference(scenario.structure_bsps[0].structure_bsp));
      var bsp = (scenario_structure_bsp_block)TagFile.ReadFromFile(collection.TagDirectory, BspPath).TagInstance;
      Assert.Equal(7.25f, bsp.vehicle_floor);
      // The solo scenario references only the bsp, so the walk never reaches the globals.
      Assert.False(File.Exists(collection.TagDirectory + "\\" + GlobalsPath));
    }

    [Fact]
    public void AMultiplayerPcMapTakesItsSharedTagsFromTheSharedMap()
    {
      // The shared map is of type multiplayer_shared, so it writes its globals in full.
      string sharedPath = WriteVistaMap(folder, "shared.map", scenario_block.e_type.multiplayer_shared, 0x10000);
      string mapPath = WriteVistaMap(folder, "mp.map", scenario_block.e_type.multiplayer, 0x20000);
      // A static setting through which the multiplayer map's reader finds the shared map; it stays
      // set after this test.
      ResourceMapCache.SetResourceMapPath(EngineVersion.Halo2Vista, cache_file_offset_location._cache_file_location_multiplayer_shared, sharedPath);

      var map = new H2VCacheMap(mapPath);
      Assert.True(map.Read());
      // Closed before the checks, yet the tag cache and the globals are still read afterwards.
      map.Close();

      int globals = map.TagCache.IndexOf(GlobalsPath);
      // The globals entry is external, yet MatchGlobals holds the shared map's single AI globals
      // element.
      Assert.True(map.TagCache[globals].IsExternal);
      Assert.Single(map.MatchGlobals.ai_globals);
    }
  }
}
