/*
 * Writes a compiled cache map file through one output stream, either from a folder of tag files
 * (BuildCacheMap) or from the tags of an existing map (RebuildInPlace), and can also recompile the
 * trailing tags of a map that is already open (RebuildLastNTags). The class is its own
 * serialization context: TagCompiler asks BeginSerialiation for a writer per tag and
 * ResolveReference for string ids and datums, so tagCache, stringIdCache and tagLookupDictionary
 * must be filled before any tag is compiled. BuildCacheMap and RebuildInPlace lay the file out
 * section by section, recording each offset in mapHeader, then checksum it and write the header at
 * offset 0 last. Both close the streams the constructor opened, so an instance serves one build.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using GameToolsDotNet.IO;
using GameToolsDotNet.IO.Streams;
using Mutation.Halo.Debugging;
using Mutation.Halo.Properties;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.Tags;
using static Mutation.Halo.TagGroups.TagGroups;

namespace Mutation.Halo.Cache.Map
{
	/// <summary>
	/// Implements ISerializationContext for writing only: the TagIndex and TagCompiler created in
	/// the constructor receive this instance, so compiled tags go to the writer BeginSerialiation
	/// picks and their references are looked up in this builder's tables.
	/// </summary>
	public class CacheMapBuilder : ISerializationContext
	{
		/// <summary>
		/// Filled section by section as a build writes (string, name, index and tag offsets and
		/// sizes), then serialized last at offset 0 over the zero bytes reserved at the start of
		/// the build.
		/// </summary>
		private s_cache_file_header mapHeader = new s_cache_file_header();
		/// <summary>
		/// Tag index header; its addresses and counts are set right before it is serialized at
		/// mapHeader.indexOffset, ahead of the group table and the instance entries.
		/// </summary>
		private s_tag_cache_header tagIndexHeader = new s_tag_cache_header();

		public string FileName { get; private set; }

		public event ProgressUpdatedHandler ProgressUpdated;

		/// <summary>
		/// type selects the meaning of progress: the stage total for SetTotalProgress, an item
		/// count for StageStarted and an item index for StageProgress; time carries the elapsed
		/// stage time only with StageFinished. context is the object given to the constructor.
		/// </summary>
		public delegate void ProgressUpdatedHandler(CacheMapBuilderProgress type, string description, int progress, TimeSpan time, object context);

		/// <summary>
		/// Handed unchanged to every progress report; StopWhenCancelled looks at it for a
		/// BackgroundWorker whose cancellation was requested.
		/// </summary>
		private object progressContext;

		/// <summary>
		/// Used only to write the two header blocks (tag index header and file header); tag bodies
		/// go through tagCompiler instead.
		/// </summary>
		private TagDataSerializer serializer = new TagDataSerializer(EngineVersion.Halo2Xbox);

		/// <summary>
		/// One file stream backs both reader and writer, opened read/write so the finishing
		/// checksum pass can read back the bytes that were just written.
		/// </summary>
		private FileStream fileStream;
		private BinaryReader reader;
		private BinaryWriter writer;
		/// <summary>
		/// Holds compiled non-bsp tags. Its positions are virtual addresses starting at the base
		/// given when it is created, which is why a position can be written directly as a tag's
		/// address in the instance table.
		/// </summary>
		private VirtualMemoryStream tagCacheStream;
		/// <summary>
		/// tagWriter wraps tagCacheStream; bspWriter wraps the stream of the bsp block being
		/// compiled and is set to null between blocks. BeginSerialiation chooses between them.
		/// </summary>
		private BinaryWriter tagWriter, bspWriter;

		private TagCompiler tagCompiler;

		protected TagIndex tagCache;
		protected StringIdCache stringIdCache;

		/// <summary>
		/// Full tag path to the datum assigned in tagCache. ResolveReference looks tag references
		/// up here during compilation, so every referenced tag needs an entry before compiling
		/// starts; Add throws ArgumentException on a repeated path.
		/// </summary>
		private Dictionary<string, datum_index> tagLookupDictionary = new Dictionary<string, datum_index>();

		public CacheMapBuilder(string fileName, object progressArgument = null, bool test = false)
		{
			FileName = fileName;
			progressContext = progressArgument;

			// With test set, no file is opened and reader, writer and fileStream stay null;
			// BuildCacheMap and RebuildInPlace write through them.
			if (!test)
			{
				// FileMode.Create truncates an existing file of that name, so any earlier output
				// at the path is lost as soon as the builder is constructed.
				fileStream = new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
				reader = new BinaryReader(fileStream);
				writer = new BinaryWriter(fileStream);
			}
			

			this.stringIdCache = new StringIdCache(EngineVersion.Halo2Xbox);
			this.tagCache = new TagIndex(EngineVersion.Halo2Xbox, this, SerializationFlags.Operation_Serialize | SerializationFlags.Option_SkipRawDataCaching | SerializationFlags.Option_SkipValidation, stringIdCache);

			// The embedded string list is split on CRLF with empty entries kept and added in line
			// order, so these built-in strings enter stringIdCache before any string collected
			// from tags; a trailing line break passes one empty string to Add as the last built-in
			// entry.
			string[] stringIdLines = Resources.Halo2XboxStringIds.Split(new string[] { "\r\n" }, StringSplitOptions.None);

			for (int i = 0; i < stringIdLines.Length; i++)
				this.stringIdCache.Add(stringIdLines[i]);

			tagCompiler = new TagCompiler(EngineVersion.Halo2Xbox, this);
		}

		/// <summary>
		/// Runs the full build: walks the tag dependency graph from the scenario and globals,
		/// assigns datums, postprocesses tags, then appends each section to the file and writes the
		/// header last. realCacheMap is optional and only feeds a debug list of its tags that the
		/// walk did not reach. scenarioFile is a tag path under tagCacheDirectory.
		/// </summary>
		public void BuildCacheMap(string tagCacheDirectory, string scenarioFile, H2XCacheMap realCacheMap = null)
		{
			// Without a subscriber the console handler is installed; a caller's handler replaces
			// it.
			if (ProgressUpdated == null)
				ProgressUpdated = new ProgressUpdatedHandler(DefaultProgressUpdatedHandler);

			// StopWhenCancelled is subscribed last in both cases, so it runs after the display
			// handler on each report. The total of 18 reported next equals the number of
			// StageStarted reports in this method, so adding or removing a stage needs that total
			// changed too.
			ProgressUpdated += StopWhenCancelled;

			// Do everything sequentially
			this.ProgressUpdated(CacheMapBuilderProgress.SetTotalProgress, "", 18, TimeSpan.Zero, progressContext);

			scenario_block scenario = null;
			globals_block mainGlobals = null;
			sound_cache_file_gestalt_block soundGestalt = null;

			TagFileCollection<TagFile> tagFiles = new TagFileCollection<TagFile>(tagCacheDirectory, false, false);
			tagFiles.Initialize();

			List<TagFile> tagsList = new List<TagFile>();
			TagDataDeserializer deserializer = new TagDataDeserializer(EngineVersion.Halo2Xbox);

			// Loads the scenario by its path under tagCacheDirectory; the cast throws
			// InvalidCastException if the file holds another group.
			TagFile scenarioTag = tagFiles.GetTagFile(scenarioFile);
			scenario = (scenario_block)scenarioTag.TagInstance;

			// Seat and weapon-class lists come from the scenario before it is preprocessed;
			// character tags met during the walk are postprocessed with them.
			scenario.GetWeaponAndVehicleReferences(out var unitSeatsList, out var weaponClassesList);
			scenario.PreprocessForCompilation(this.stringIdCache);

			// The scenario's dependency cache is refreshed after preprocessing so the references
			// queued below are the ones the preprocessed scenario now holds.
			scenarioTag.UpdateDependencyCaches();

			TagFile globalsTag = tagFiles.GetTagFile(@"globals\globals.globals");
			mainGlobals = (globals_block)globalsTag.TagInstance;

			// Globals are postprocessed with the scenario's type, which is why the scenario is
			// loaded first.
			mainGlobals.PostProcessForCompilation(scenario.type);

			globalsTag.UpdateDependencyCaches();

			// Breadth-first walk: globals' dependencies are queued before the scenario's and
			// handled in that order. Scenario and globals are marked processed up front, so the
			// walk never appends them to tagsList; they are inserted at fixed positions
			// afterwards.
			HashSet<string> tagFilesProcessed = new HashSet<string>();
			Queue<string> tagQueue = new Queue<string>();

			Array.ForEach(globalsTag.TagDependencyCache.ToArray(), (tag) => tagQueue.Enqueue(tag.GetFullTagPath()));
			Array.ForEach(scenarioTag.TagDependencyCache.ToArray(), (tag) => tagQueue.Enqueue(tag.GetFullTagPath()));
			
			tagFilesProcessed.Add(scenario.GetFullTagPath());
			tagFilesProcessed.Add(mainGlobals.GetFullTagPath());

			Stopwatch totalTime = new Stopwatch();
			totalTime.Start();

			Stopwatch sw = new Stopwatch();
			sw.Start();

			ProgressUpdated(CacheMapBuilderProgress.StageStarted, "Building tag dependency graph...", 0, TimeSpan.Zero, progressContext);

			while (tagQueue.Count > 0)
			{
				string fullTagPath = tagQueue.Dequeue();

				// A path can sit in the queue several times if several tags reference it before it
				// is dequeued; only the first copy is loaded.
				if (tagFilesProcessed.Contains(fullTagPath))
					continue;

				TagFile tag = tagFiles.GetTagFile(fullTagPath);
				tagFilesProcessed.Add(fullTagPath);
				tagsList.Add(tag);

				// Character and dialogue tags are postprocessed and their dependency cache rebuilt
				// before their dependencies are queued, so the walk follows the references as
				// those steps leave them.
				bool shouldReupdate = false;

				switch ((string)tag.TagInstance.TagGroupTag)
				{
					case "char":
						((character_block)tag.TagInstance).PostprocessForCompilation(unitSeatsList, weaponClassesList);
						shouldReupdate = true;
						break;
					case "udlg":
						((dialogue_block)tag.TagInstance).PostprocessForCompilation(scenario.type, tag.StringIdCache);
						shouldReupdate = true;
						break;
				}

				if (shouldReupdate)
					tag.UpdateDependencyCaches();

				for (int i = 0; i < tag.TagDependencyCache.Count; i++)
				{
					if (!tagFilesProcessed.Contains(tag.TagDependencyCache[i].GetFullTagPath()))
					{
						tagQueue.Enqueue(tag.TagDependencyCache[i].GetFullTagPath());
					}
				}
			}

			// Diagnostic only: lists tags in the given map whose full path the walk never reached;
			// the output file is unaffected.
			if (realCacheMap != null)
			{
				var tagList = realCacheMap.TagCache.ToArray().Select(t => (t.Datum, t.GetFullTagPath())).ToArray();
				var missingTags = tagList.Where(t => !tagFilesProcessed.Contains(t.Item2)).ToArray();

				if (missingTags.Length != 0)
				{
					DebugLog.WriteLine(DebugLogLevel.Debug, $"Missing {missingTags.Length}:");

					for (int i = 0; i < missingTags.Length; i++)
					{
						// The datum's bytes are printed in BitConverter order, which on a
						// little-endian machine reverses them relative to an X8 format; for
						// example 0x12345678 prints as 78563412.
						byte[] array = BitConverter.GetBytes(missingTags[i].Item1.datum).ToArray();
						var s = array[0].ToString("X2") + array[1].ToString("X2") + array[2].ToString("X2") + array[3].ToString("X2");
						DebugLog.WriteLine(DebugLogLevel.Debug, $" - {s} - {missingTags[i]}");
					}
				}
			}

			// Globals take position 0 and the scenario position 3, and datums below are assigned
			// in tagsList order, so they get those indices; RebuildInPlace reads globals and
			// scenario from the same two slots. Insert(3) needs at least two walked tags,
			// otherwise it throws ArgumentOutOfRangeException. Later code indexes tagsList by
			// datum index, relying on list position and datum index matching.
			tagsList.Insert(0, globalsTag);
			tagsList.Insert(3, scenarioTag);

			// Starts the seat, class and name sets from fixed labels for the map type; the loop
			// below adds every unit's seat labels and every weapon's name and class before
			// animation graphs are postprocessed with them.
			InitializeSeatAndWeaponLists(scenario.type, out HashSet<string> seatList, out HashSet<string> classList, out HashSet<string> nameList);

			List<datum_index> renderModels = new List<datum_index>();
			List<datum_index> decoratorSets = new List<datum_index>();
			List<datum_index> particleModels = new List<datum_index>();
			List<datum_index> bitmaps = new List<datum_index>();
			List<datum_index> animationGraphs = new List<datum_index>();
			List<datum_index> weatherSystems = new List<datum_index>();
			List<datum_index> unicDatums = new List<datum_index>();
			List<datum_index> soundDatums = new List<datum_index>();

			// One entry per unit tag: its full path and its seat labels in seat order; passed to
			// the scenario's postprocessing in the next loop.
			List<(string, List<string>)> unitSeatMapping = new List<(string, List<string>)>();

			for (int i = 0; i < tagsList.Count; i++)
			{
				// Datums are handed out in tagsList order, and the path entry lets
				// ResolveReference turn this tag's path into the datum while other tags compile.
				// The tag's dependency cache is then pointed at the shared tagCache.
				datum_index datum = tagCache.Add(tagsList[i].TagInstance);
				tagLookupDictionary.Add(tagsList[i].TagInstance.GetFullTagPath(), datum);

				((TagDependencyCache)tagsList[i].TagInstance.TagCacheOwner).ParentTagCache = tagCache;

				var groupTag = (string)tagsList[i].TagInstance.TagGroupTag;

				switch (groupTag)
				{
					case "snd!":
						soundDatums.Add(datum);
						break;
					case "bitm":
						bitmaps.Add(datum);
						break;
					case "mode":
						renderModels.Add(datum);
						break;
					case "PRTM":
						particleModels.Add(datum);
						break;
					case "DECR":
						decoratorSets.Add(datum);
						break;
					case "jmad":
						animationGraphs.Add(datum);
						break;
					case "weat":
						weatherSystems.Add(datum);
						break;
					case "unic":
						unicDatums.Add(datum);
						break;
				}

				// Find each unit's seats
				if (tagsList[i].TagInstance is unit_block)
				{
					var currentUnit = (tagsList[i].TagInstance.GetFullTagPath(), new List<string>());

					unit_block unit = (unit_block)tagsList[i].TagInstance;

					for (int j = 0; j < unit.seats.Count; j++)
					{
						// Seat label ids belong to the tag file's own string table, so they are
						// resolved through tagsList[i].StringIdCache rather than the map-wide
						// cache.
						string seatName = tagsList[i].StringIdCache[unit.seats[j].label];

						seatList.Add(seatName);
						currentUnit.Item2.Add(seatName);
					}

					unitSeatMapping.Add(currentUnit);
				}
				else if (tagsList[i].TagInstance is weapon_block)
				{
					weapon_block weapon = (weapon_block)tagsList[i].TagInstance;

					// Weapon name and class go into the sets used by animation graph
					// postprocessing; the HashSets ignore repeats across weapons.
					nameList.Add(weapon.StringIdCache[weapon.weapon_name]);
					classList.Add(weapon.StringIdCache[weapon.weapon_class]);
				}

				// Every string of every walked tag is merged into the map-wide cache, skipping
				// ones it already has, so ResolveReference can find any string a compiled tag
				// refers to. New strings follow the built-in list in tag order.
				tagsList[i].StringIdCache.ForEach((id, value) =>
				{
					if (!stringIdCache.Contains(value))
					{
						stringIdCache.Add(value);
					}
				});
			}

			sw.Stop();
			ProgressUpdated(CacheMapBuilderProgress.StageFinished, $"Found {tagFilesProcessed.Count} tags", 0, sw.Elapsed, progressContext);
			ProgressUpdated(CacheMapBuilderProgress.StageStarted, "Postprocessing tags...", 0, TimeSpan.Zero, progressContext);
			sw.Reset();
			sw.Start();

			// Run some processing stuff
			for (int i = 0; i < tagsList.Count; i++)
			{
				// This loop runs only after the loop above has assigned every datum and collected
				// every seat, class and name, since animation graph and scenario postprocessing
				// take those sets, the seat mapping and the filled tagCache.
				if (tagsList[i].TagInstance is object_block objBlock)
				{
					((object_block)tagsList[i].TagInstance).PostprocessForCompilation();
					((object_block)tagsList[i].TagInstance).BuildPredictedResources(true, true);
				}

				switch ((string)tagsList[i].TagInstance.TagGroupTag)
				{
					case "shad":
						((shader_block)tagsList[i].TagInstance).BuildPredictedResources();
						break;
					case "weap":
						((weapon_block)tagsList[i].TagInstance).BuildPredictedResources();
						break;
				}

				switch ((string)tagsList[i].TagInstance.TagGroupTag)
				{
					case "jmad":
						((model_animation_graph_block)tagsList[i].TagInstance).PostprocessForCompilation(scenario.type, this.stringIdCache, seatList, classList, nameList);
						break;
					case "mulg":
						((multiplayer_globals_block)tagsList[i].TagInstance).PostprocessForCompilation(scenario.type);
						break;
					case "scnr":
						((scenario_block)tagsList[i].TagInstance).PostprocessForCompilation(this.tagCache, unitSeatMapping);
						break;
				}
			}

			// Built once every tag is postprocessed, with the final tagCache.
			scenario.BuildSimulationDefinitionTable(tagCache);

			// Reserves the header's space with zeros; the real header replaces these bytes at the
			// end, when every offset, size and the checksum are known. Data written from here on
			// starts at s_cache_file_header.kSizeOf.
			writer.Write(new byte[s_cache_file_header.kSizeOf]);

			sw.Stop();
			ProgressUpdated(CacheMapBuilderProgress.StageFinished, "", 0, sw.Elapsed, progressContext);
			ProgressUpdated(CacheMapBuilderProgress.StageStarted, "Building sound cache gestalt...", 0, TimeSpan.Zero, progressContext);
			sw.Reset();
			sw.Start();

			// The gestalt tag is created in memory, not read from disk, and added after every
			// walked tag, so it takes the last datum; its path is registered so references to it
			// resolve during compilation. Adding it here also fixes tagCache.Count before the tag
			// index size is computed.
			soundGestalt = new sound_cache_file_gestalt_block()
			{
				TagGroupTag = "ugh!",
				TagFilePath = "i've got a lovely bunch of coconuts"
			};

			tagCache.Add(soundGestalt);
			tagLookupDictionary.Add(soundGestalt.GetFullTagPath(), soundGestalt.TagDatum);

			// Wraps the gestalt in a new tag file so it has dependency and string id caches of its
			// own, which the gestalt instance is then pointed at; each sound tag's postprocessing
			// is given this file.
			var gestaltTag = TagFile.CreateNew(tagCacheDirectory, @"\i've got a lovely bunch of coconuts.sound_cache_file_gestalt", soundGestalt);

			soundGestalt.TagCacheOwner = gestaltTag.TagDependencyCache;
			soundGestalt.StringIdCache = gestaltTag.StringIdCache;

			tagsList.Add(gestaltTag);

			// Resolves the first sound_globals entry's sound classes reference to a path and cuts
			// it at the last dot for the group-and-name lookup, so a path ending in .sound_classes
			// is looked up without that suffix. An empty sound_globals block throws here.
			string soundClassesRef = globalsTag.ResolveTagReference(mainGlobals.sound_globals[0].sound_classes);

			sound_classes_block soundClasses = tagCache.GetTagInstance<sound_classes_block>((GroupTag)"sncl", soundClassesRef.Substring(0, soundClassesRef.LastIndexOf('.')));
			
			// Each sound tag is postprocessed against the gestalt together with its own tag file,
			// found at tagsList[datum index], and the sound classes tag.
			for (int i = 0; i < soundDatums.Count; i++)
			{
				sound_block resultSoundBlock = tagCache.GetTagInstance<sound_block>(soundDatums[i]);

				resultSoundBlock.PostProcessForCompilation(gestaltTag, tagsList[(int)soundDatums[i].index], soundClasses);
			}

			// Points globals at the gestalt by path; the gestalt's path was registered above, so
			// this reference resolves at compile time.
			globalsTag.AssignTagReference(mainGlobals.sound_globals[0].sound_cache_gestalt, @"i've got a lovely bunch of coconuts.sound_cache_file_gestalt");

			sw.Stop();
			ProgressUpdated(CacheMapBuilderProgress.StageFinished, "", 0, sw.Elapsed, progressContext);
			ProgressUpdated(CacheMapBuilderProgress.StageStarted, "Writing sound data...", soundGestalt.chunks.Count, TimeSpan.Zero, progressContext);
			sw.Reset();
			sw.Start();

			// Sound chunk data is appended right after the reserved header. A chunk whose offset
			// refers to data kept outside this map is left as it is and not written.
			for (int i = 0; i < soundGestalt.chunks.Count; i++)
			{
				ProgressUpdated(CacheMapBuilderProgress.StageProgress, "", i, TimeSpan.Zero, progressContext);

				if (!ShouldInternalizeRawData(scenario.type, soundGestalt.chunks[i].file_offset))
					continue;

				byte[] data = soundGestalt.chunks[i].raw_data.Data;

				// file_size is masked to its low 30 bits both for the emptiness test and for the
				// resource map read; the stored file_size itself is never rewritten, so its top
				// bits stay as they were.
				if (data.Length == 0 && (soundGestalt.chunks[i].file_size & 0x3FFFFFFF) > 0)
				{
					data = ResourceMapCache.GetDataFromResourceMap(EngineVersion.Halo2Xbox, soundGestalt.chunks[i].file_offset, soundGestalt.chunks[i].file_size & 0x3FFFFFFF);
				}

				// The chunk's offset becomes the output position, and each block is padded to a
				// 512-byte boundary: 700 bytes written at 0x800 end at 0xABC and padding moves the
				// next block to 0xC00.
				soundGestalt.chunks[i].file_offset = (int)writer.BaseStream.Position;

				writer.Write(data);
				writer.AlignTo(512);
			}

			sw.Stop();
			ProgressUpdated(CacheMapBuilderProgress.StageFinished, "", 0, sw.Elapsed, progressContext);
			ProgressUpdated(CacheMapBuilderProgress.StageStarted, "Writing model data...", renderModels.Count, TimeSpan.Zero, progressContext);
			sw.Reset();
			sw.Start();

			// Write render model data
			for (int i = 0; i < renderModels.Count; i++)
			{
				ProgressUpdated(CacheMapBuilderProgress.StageProgress, "", i, TimeSpan.Zero, progressContext);

				// Geometry of every section and every prt_info entry goes through
				// WriteInternallyReferencedGeometryBlock, which repoints each block's offset and
				// size at its new copy.
				render_model_block renderModel = tagCache.GetTagInstance<render_model_block>(renderModels[i]);

				for (int j = 0; j < renderModel.sections.Count; j++)
					this.WriteInternallyReferencedGeometryBlock(scenario.type, renderModel.sections[j].geometry_block_info, renderModel.TagDatum);

				for (int j = 0; j < renderModel.prt_info.Count; j++)
					this.WriteInternallyReferencedGeometryBlock(scenario.type, renderModel.prt_info[j].geometry_block_info, renderModel.TagDatum);
			}

			sw.Stop();
			ProgressUpdated(CacheMapBuilderProgress.StageFinished, "", 0, sw.Elapsed, progressContext);
			ProgressUpdated(CacheMapBuilderProgress.StageStarted, "Writing bsp and lightmap data...", scenario.structure_bsps.Count, TimeSpan.Zero, progressContext);
			sw.Reset();
			sw.Start();

			// Write bsp/lightmap data
			for (int i = 0; i < scenario.structure_bsps.Count; i++)
			{
				ProgressUpdated(CacheMapBuilderProgress.StageProgress, "", i, TimeSpan.Zero, progressContext);

				// The assert exists only in debug builds; in release an unset bsp reference goes
				// on to the dictionary lookup below.
				Debug.Assert(scenario.structure_bsps[i].structure_bsp.Datum != uint.MaxValue);

				// The reference is resolved to a full path through the scenario tag file and then
				// to the datum assigned in this build.
				datum_index bsp = tagLookupDictionary[scenarioTag.ResolveTagReference(scenario.structure_bsps[i].structure_bsp)];
				scenario_structure_bsp_block bspBlock = tagCache.GetTagInstance<scenario_structure_bsp_block>(bsp, SerializationFlags.None);

				// Write cluster resource data
				for (int j = 0; j < bspBlock.clusters.Count; j++)
					this.WriteInternallyReferencedGeometryBlock(scenario.type, bspBlock.clusters[j].geometry_block_info, bsp);

				// Write instanced geometry resource data
				for (int j = 0; j < bspBlock.instanced_geometries_definitions.Count; j++)
					this.WriteInternallyReferencedGeometryBlock(scenario.type, bspBlock.instanced_geometries_definitions[j].render_info.geometry_block_info, bsp);

				// Write lightmap, if there is one
				if (scenario.structure_bsps[i].structure_lightmap.Datum != uint.MaxValue)
				{
					// Only bsps whose lightmap reference is set have lightmap geometry written;
					// each lightmap group's clusters, poop definitions and geometry buckets are
					// written in that order.
					datum_index lightmap = tagLookupDictionary[scenarioTag.ResolveTagReference(scenario.structure_bsps[i].structure_lightmap)];
					scenario_structure_lightmap_block lightmapBlock = tagCache.GetTagInstance<scenario_structure_lightmap_block>(lightmap, SerializationFlags.None);

					for (int j = 0; j < lightmapBlock.lightmap_groups.Count; j++)
					{
						for (int k = 0; k < lightmapBlock.lightmap_groups[j].clusters.Count; k++)
							this.WriteInternallyReferencedGeometryBlock(scenario.type, lightmapBlock.lightmap_groups[j].clusters[k].geometry_block_info, lightmap);

						for (int k = 0; k < lightmapBlock.lightmap_groups[j].poop_definitions.Count; k++)
							this.WriteInternallyReferencedGeometryBlock(scenario.type, lightmapBlock.lightmap_groups[j].poop_definitions[k].geometry_block_info, lightmap);

						for (int k = 0; k < lightmapBlock.lightmap_groups[j].geometry_buckets.Count; k++)
							this.WriteInternallyReferencedGeometryBlock(scenario.type, lightmapBlock.lightmap_groups[j].geometry_buckets[k].geometry_block_info, lightmap);
					} 
				}

				// Write water resource data
				for (int j = 0; j < bspBlock.water_definitions.Count; j++)
					this.WriteInternallyReferencedGeometryBlock(scenario.type, bspBlock.water_definitions[j].geometry_block_info, bsp);
				
				// Write decorator resource data
				for (int j = 0; j < bspBlock.decorators1.Count; j++)
				{
					for (int k = 0; k < bspBlock.decorators1[j].cache_blocks.Count; k++)
						this.WriteInternallyReferencedGeometryBlock(scenario.type, bspBlock.decorators1[j].cache_blocks[k].geometry_block_info, bsp);
				}
			}
			
			sw.Stop();
			ProgressUpdated(CacheMapBuilderProgress.StageFinished, "", 0, sw.Elapsed, progressContext);
			ProgressUpdated(CacheMapBuilderProgress.StageStarted, "Writing weather data...", weatherSystems.Count, TimeSpan.Zero, progressContext);
			sw.Reset();
			sw.Start();

			// Write weather data
			for (int i = 0; i < weatherSystems.Count; i++)
			{
				ProgressUpdated(CacheMapBuilderProgress.StageProgress, "", i, TimeSpan.Zero, progressContext);

				weather_system_block weatherSystem = tagCache.GetTagInstance<weather_system_block>(weatherSystems[i]);

				for (int j = 0; j < weatherSystem.particle_system.Count; j++)
					this.WriteInternallyReferencedGeometryBlock(scenario.type, weatherSystem.particle_system[j].geometry_block_info, weatherSystem.TagDatum);
			}

			sw.Stop();
			ProgressUpdated(CacheMapBuilderProgress.StageFinished, "", 0, sw.Elapsed, progressContext);
			ProgressUpdated(CacheMapBuilderProgress.StageStarted, "Writing decorator data...", decoratorSets.Count, TimeSpan.Zero, progressContext);
			sw.Reset();
			sw.Start();

			for (int i = 0; i < decoratorSets.Count; i++)
			{
				ProgressUpdated(CacheMapBuilderProgress.StageProgress, "", i, TimeSpan.Zero, progressContext);

				decorator_set_block decoratorSet = tagCache.GetTagInstance<decorator_set_block>(decoratorSets[i]);

				this.WriteInternallyReferencedGeometryBlock(scenario.type, decoratorSet.geometry_section_info, decoratorSet.TagDatum);
			}

			sw.Stop();
			ProgressUpdated(CacheMapBuilderProgress.StageFinished, "", 0, sw.Elapsed, progressContext);
			ProgressUpdated(CacheMapBuilderProgress.StageStarted, "Writing particle data...", particleModels.Count, TimeSpan.Zero, progressContext);
			sw.Reset();
			sw.Start();

			// Write particle data
			for (int i = 0; i < particleModels.Count; i++)
			{
				ProgressUpdated(CacheMapBuilderProgress.StageProgress, "", i, TimeSpan.Zero, progressContext);

				particle_model_block particleModel = tagCache.GetTagInstance<particle_model_block>(particleModels[i]);

				this.WriteInternallyReferencedGeometryBlock(scenario.type, particleModel.geometry_section_info, particleModel.TagDatum);
			}

			sw.Stop();
			ProgressUpdated(CacheMapBuilderProgress.StageFinished, "", 0, sw.Elapsed, progressContext);
			ProgressUpdated(CacheMapBuilderProgress.StageStarted, "Writing lipsync data...", soundGestalt.extra_infos.Count, TimeSpan.Zero, progressContext);
			sw.Reset();
			sw.Start();

			// Write lipsync data
			for (int i = 0; i < soundGestalt.extra_infos.Count; i++)
			{
				ProgressUpdated(CacheMapBuilderProgress.StageProgress, "", i, TimeSpan.Zero, progressContext);

				this.WriteInternallyReferencedGeometryBlock(scenario.type, soundGestalt.extra_infos[i].geometry_block_info, soundGestalt.TagDatum);
			}

			sw.Stop();
			ProgressUpdated(CacheMapBuilderProgress.StageFinished, "", 0, sw.Elapsed, progressContext);
			ProgressUpdated(CacheMapBuilderProgress.StageStarted, "Writing animation data...", animationGraphs.Count, TimeSpan.Zero, progressContext);
			sw.Reset();
			sw.Start();

			// Write animation data
			for (int i = 0; i < animationGraphs.Count; i++)
			{
				ProgressUpdated(CacheMapBuilderProgress.StageProgress, "", i, TimeSpan.Zero, progressContext);

				model_animation_graph_block animationGraph = tagCache.GetTagInstance<model_animation_graph_block>(animationGraphs[i]);

				for (int j = 0; j < animationGraph.animation_blocks.Count; j++)
				{
					// Same rule as sound chunks: blocks outside this map keep their offset and are
					// not written.
					if (!ShouldInternalizeRawData(scenario.type, animationGraph.animation_blocks[j].file_offset))
						continue;

					byte[] data = animationGraph.animation_blocks[j].raw_data.Data;

					// Here file_size is used unmasked, and both file_offset and file_size are
					// rewritten to describe the new copy.
					if (data.Length == 0 && animationGraph.animation_blocks[j].file_size > 0)
						data = ResourceMapCache.GetDataFromResourceMap(EngineVersion.Halo2Xbox, animationGraph.animation_blocks[j].file_offset, animationGraph.animation_blocks[j].file_size);

					animationGraph.animation_blocks[j].file_offset = (int)writer.BaseStream.Position;
					animationGraph.animation_blocks[j].file_size = data.Length;

					writer.Write(data);
					writer.AlignTo(512);
				}

				// The graph is flagged written_to_cache after its blocks are handled, including
				// when some blocks were skipped as external.
				animationGraph.resources.private_flags |= animation_graph_resources_struct_block.b_private_flags.written_to_cache;
			}

			sw.Stop();
			ProgressUpdated(CacheMapBuilderProgress.StageFinished, "", 0, sw.Elapsed, progressContext);
			ProgressUpdated(CacheMapBuilderProgress.StageStarted, "Writing bsp and lightmap tags...", scenario.structure_bsps.Count, TimeSpan.Zero, progressContext);
			sw.Reset();
			sw.Start();

			// Write bsp tag
			int tagIndexSize = s_tag_cache_header.kSizeOf + (s_tag_geneology_entry.kSizeOf * TagGroupCollection.Length) + (this.tagCache.Count * tag_instance.kSizeOf);
			// tagIndexSize is the size the tag index will take: the header, one genealogy entry
			// per tag group and one instance entry per tag (the gestalt included), rounded up to
			// 512; 1000 becomes 1024 and 1536 stays. It is needed now because every bsp block's
			// base address lies just past the index, and the assert after the index is written
			// compares the two.
			tagIndexSize = tagIndexSize + ((tagIndexSize % 512 != 0) ? 512 - (tagIndexSize % 512) : 0);

			for (int i = 0; i < scenario.structure_bsps.Count; i++)
			{
				ProgressUpdated(CacheMapBuilderProgress.StageProgress, "", i, TimeSpan.Zero, progressContext);

				Debug.Assert(scenario.structure_bsps[i].structure_bsp.Datum != uint.MaxValue);

				// Every bsp block gets its own stream with the same base address, right after the
				// tag index, so all bsps are compiled against the same address range; maxBspSize
				// later reserves room for the largest.
				using (VirtualMemoryStream stream = new VirtualMemoryStream(0x80040000 + tagIndexSize))
				{
					// Setting bspWriter makes BeginSerialiation send the sbsp and ltmp tags
					// compiled below into this block's stream.
					bspWriter = new BinaryWriter(stream);

					datum_index bsp = tagLookupDictionary[scenarioTag.ResolveTagReference(scenario.structure_bsps[i].structure_bsp)];

					// Base address and file offset are recorded on the scenario before compiling;
					// the scenario itself is compiled later with the other tags and so carries
					// them into the output.
					scenario.structure_bsps[i].structure_bsp_base_address = (uint)stream.BaseAddress;
					scenario.structure_bsps[i].structure_bsp_offset = (int)writer.BaseStream.Position;
					// tagsList is indexed by the bsp's datum index, matching position to datum as
					// set up earlier.
					tagCompiler.CompileTag(SerializationFlags.Option_SkipRawDataCaching | SerializationFlags.Operation_Serialize | SerializationFlags.Operation_SkipSerialization, tagsList[(int)bsp.index].TagInstance);

					// Seeking to the end makes alignment start after the last byte compiled,
					// wherever compilation left the position; the lightmap then begins on a
					// 16-byte boundary, and its start is kept as a length from the base.
					bspWriter.Seek(0, SeekOrigin.End);
					bspWriter.AlignTo(16);

					int lightmapStartAddress = (int)bspWriter.BaseStream.Length;

					// Write lightmap, if there is one
					if (scenario.structure_bsps[i].structure_lightmap.Datum != uint.MaxValue)
					{
						datum_index lightmap = tagLookupDictionary[scenarioTag.ResolveTagReference(scenario.structure_bsps[i].structure_lightmap)];

						tagCompiler.CompileTag(SerializationFlags.Option_SkipRawDataCaching | SerializationFlags.Operation_Serialize | SerializationFlags.Operation_SkipSerialization, tagsList[(int)lightmap.index].TagInstance);
					}
					
					bspWriter.Seek(0, SeekOrigin.End);
					// The block is padded to 4096 before its size is taken, so structure_bsp_size
					// and maxBspSize are multiples of 4096.
					bspWriter.AlignTo(4096);
					scenario.structure_bsps[i].structure_bsp_size = (int)bspWriter.BaseStream.Length;

					// Writes 16 bytes at the start of the block: its size, the address just past
					// those 16 bytes, the lightmap address (base plus lightmapStartAddress) and
					// the sbsp group tag. Positions in this stream are virtual addresses, so the
					// base address is the position of its first byte.
					bspWriter.BaseStream.Position = scenario.structure_bsps[i].structure_bsp_base_address;
					bspWriter.Write(scenario.structure_bsps[i].structure_bsp_size);
					bspWriter.Write(scenario.structure_bsps[i].structure_bsp_base_address + 16);
					bspWriter.Write((uint)(scenario.structure_bsps[i].structure_bsp_base_address + lightmapStartAddress));
					bspWriter.Write((uint)(GroupTag)"sbsp");

					DebugLog.WriteLine(DebugLogLevel.Debug, $"BSP {i}: 0x{scenario.structure_bsps[i].structure_bsp_base_address.ToString("X8")} 0x{scenario.structure_bsps[i].structure_bsp_size.ToString("X8")}");

					// The finished block goes into the file at the offset recorded before
					// compiling, since nothing else is written to the file meanwhile.
					writer.Write(stream.ToArray());
					bspWriter.Close();
					// Cleared so that nothing compiled outside a bsp block receives this closed
					// writer.
					bspWriter = null;
				}
			}

			sw.Stop();
			ProgressUpdated(CacheMapBuilderProgress.StageFinished, "", 0, sw.Elapsed, progressContext);
			ProgressUpdated(CacheMapBuilderProgress.StageStarted, "Writing string id tables...", 0, TimeSpan.Zero, progressContext);
			sw.Reset();
			sw.Start();

			// Write string data
			using (MemoryStream paddedTable = new MemoryStream())
			{
				// Padded table: every string is written with the fixed length argument 128, in the
				// cache's enumeration order.
				BinaryWriter paddedWriter = new BinaryWriter(paddedTable);

				stringIdCache.ForEach((id, value) =>
				{
					paddedWriter.WriteNullTerminatedString(value, 128);
				});

				paddedWriter.Close();

				mapHeader.stringIdCount = stringIdCache.Count;
				// Offsets are taken from the file position right before each table is written, so
				// they are absolute file offsets.
				mapHeader.stringIdPaddedTableOffset = (int)writer.BaseStream.Position;

				writer.Write(paddedTable.ToArray());
				writer.AlignTo(512);
			}
			// The index of int offsets goes straight into the file while the strings build up in
			// memory; each entry is the in-memory table's length before that string is appended,
			// which is its offset within the table written after the index.
			using (MemoryStream table = new MemoryStream())
			{
				BinaryWriter paddedWriter = new BinaryWriter(table);

				mapHeader.stringIdIndexOffset = (int)writer.BaseStream.Position;

				stringIdCache.ForEach((id, value) =>
				{
					// Both tables enumerate the same cache, so index entry n and padded entry n
					// describe the same string.
					writer.Write((int)paddedWriter.BaseStream.Position);
					paddedWriter.WriteNullTerminatedString(value);
				});
				writer.AlignTo(512);

				// The string table begins at the 512-aligned position after the index; its size is
				// the unpadded length.
				mapHeader.stringIdTableOffset = (int)writer.BaseStream.Position;
				mapHeader.stringIdTableSize = (int)table.Length;

				paddedWriter.Close();
				writer.Write(table.ToArray());
				writer.AlignTo(512);
			}

			sw.Stop();
			ProgressUpdated(CacheMapBuilderProgress.StageFinished, "", 0, sw.Elapsed, progressContext);
			ProgressUpdated(CacheMapBuilderProgress.StageStarted, "Writing tag names...", 0, TimeSpan.Zero, progressContext);
			sw.Reset();
			sw.Start();
			
			// Write tag names
			BinaryWriter tableWriter;
			// Tag names go straight into the file in datum order, while their offsets, relative to
			// fileTableOffset, build up in memory and are written after the names as the name
			// index.
			using (MemoryStream table = new MemoryStream())
			{
				tableWriter = new BinaryWriter(table);

				mapHeader.tagCount = tagCache.Count;
				mapHeader.fileTableOffset = (int)writer.BaseStream.Position;

				for (int i = 0; i < tagCache.Count; i++)
				{
					tableWriter.Write((int)writer.BaseStream.Position - mapHeader.fileTableOffset);
					writer.WriteNullTerminatedString(tagCache[i].FilePath);
				}

				// The size is taken before padding, so it counts only name bytes; the in-memory
				// index is also padded to 512 before it is copied out.
				mapHeader.fileTableSize = (int)writer.BaseStream.Position - mapHeader.fileTableOffset;

				tableWriter.AlignTo(512);
				writer.AlignTo(512);
				
				mapHeader.fileTableIndexOffset = (int)writer.BaseStream.Position;

				tableWriter.Close();
				writer.Write(table.ToArray());
			}

			sw.Stop();
			ProgressUpdated(CacheMapBuilderProgress.StageFinished, "", 0, sw.Elapsed, progressContext);
			ProgressUpdated(CacheMapBuilderProgress.StageStarted, "Writing unicode tables...", 0, TimeSpan.Zero, progressContext);
			sw.Reset();
			// The nine WriteUnicodeStringTable calls that follow write one index and one string
			// table per language, store where they landed in the globals fields passed by ref, and
			// set each unic tag's start index and count for that language. Globals and the unic
			// tags are compiled later in the tag loop, which is how these values reach the output.
			sw.Start();
			
			// Write unicode strings
			WriteUnicodeStringTable(writer, language._language_english, ref mainGlobals.english_string_count, ref mainGlobals.english_string_index_offset, ref mainGlobals.english_string_table_offset, ref mainGlobals.english_string_table_size, tagsList, unicDatums);
			WriteUnicodeStringTable(writer, language._language_japanese, ref mainGlobals.japanese_string_count, ref mainGlobals.japanese_string_index_offset, ref mainGlobals.japanese_string_table_offset, ref mainGlobals.japanese_string_table_size, tagsList, unicDatums);
			WriteUnicodeStringTable(writer, language._language_german, ref mainGlobals.german_string_count, ref mainGlobals.german_string_index_offset, ref mainGlobals.german_string_table_offset, ref mainGlobals.german_string_table_size, tagsList, unicDatums);
			WriteUnicodeStringTable(writer, language._language_french, ref mainGlobals.french_string_count, ref mainGlobals.french_string_index_offset, ref mainGlobals.french_string_table_offset, ref mainGlobals.french_string_table_size, tagsList, unicDatums);
			WriteUnicodeStringTable(writer, language._language_spanish, ref mainGlobals.spanish_string_count, ref mainGlobals.spanish_string_index_offset, ref mainGlobals.spanish_string_table_offset, ref mainGlobals.spanish_string_table_size, tagsList, unicDatums);
			WriteUnicodeStringTable(writer, language._language_italian, ref mainGlobals.italian_string_count, ref mainGlobals.italian_string_index_offset, ref mainGlobals.italian_string_table_offset, ref mainGlobals.italian_string_table_size, tagsList, unicDatums);
			WriteUnicodeStringTable(writer, language._language_korean, ref mainGlobals.korean_string_count, ref mainGlobals.korean_string_index_offset, ref mainGlobals.korean_string_table_offset, ref mainGlobals.korean_string_table_size, tagsList, unicDatums);
			WriteUnicodeStringTable(writer, language._language_chinese, ref mainGlobals.chinese_string_count, ref mainGlobals.chinese_string_index_offset, ref mainGlobals.chinese_string_table_offset, ref mainGlobals.chinese_string_table_size, tagsList, unicDatums);
			WriteUnicodeStringTable(writer, language._language_portuguese, ref mainGlobals.portuguese_string_count, ref mainGlobals.portuguese_string_index_offset, ref mainGlobals.portuguese_string_table_offset, ref mainGlobals.portuguese_string_table_size, tagsList, unicDatums);

			sw.Stop();
			ProgressUpdated(CacheMapBuilderProgress.StageFinished, "", 0, sw.Elapsed, progressContext);
			ProgressUpdated(CacheMapBuilderProgress.StageStarted, "Writing bitmap data...", bitmaps.Count, TimeSpan.Zero, progressContext);
			sw.Reset();
			sw.Start();

			// Write bitmap data
			for (int i = 0; i < bitmaps.Count; i++)
			{
				ProgressUpdated(CacheMapBuilderProgress.StageProgress, "", i, TimeSpan.Zero, progressContext);

				// Each bitmap entry's three LODs are written in order; their offsets and sizes are
				// rewritten in place through ref.
				bitmap_block bitmap = tagCache.GetTagInstance<bitmap_block>(bitmaps[i]);

				for (int j = 0; j < bitmap.bitmaps.Count; j++)
				{
					this.WriteInternallyReferencedBitmapLod(scenario.type, ref bitmap.bitmaps[j].lod_1_texture_data_offset, ref bitmap.bitmaps[j].lod_1_texture_data_size, bitmap.bitmaps[j].lod_1_pixel_data.Data);
					this.WriteInternallyReferencedBitmapLod(scenario.type, ref bitmap.bitmaps[j].lod_2_texture_data_offset, ref bitmap.bitmaps[j].lod_2_texture_data_size, bitmap.bitmaps[j].lod_2_pixel_data.Data);
					this.WriteInternallyReferencedBitmapLod(scenario.type, ref bitmap.bitmaps[j].lod_3_texture_data_offset, ref bitmap.bitmaps[j].lod_3_texture_data_size, bitmap.bitmaps[j].lod_3_pixel_data.Data);
				}
			}

			sw.Stop();
			ProgressUpdated(CacheMapBuilderProgress.StageFinished, "", 0, sw.Elapsed, progressContext);
			ProgressUpdated(CacheMapBuilderProgress.StageStarted, $"Compiling tags:", tagCache.Count, TimeSpan.Zero, progressContext);
			sw.Reset();
			sw.Start();

			// Write tag index table
			MemoryStream tagIndexTextWriterStream = new MemoryStream();
			// Collects one text line per compiled tag (index, address, path), saved beside the map
			// as a listing once the tags are compiled.
			StreamWriter tagIndexWriter = new StreamWriter(tagIndexTextWriterStream);

			// The tag index starts here in the file: header, then one group entry per tag group,
			// then one instance entry per tag.
			mapHeader.indexOffset = (int)writer.BaseStream.Position;
			// The hierarchy table address is a fixed value; the instance table follows it after
			// one genealogy entry per group.
			tagIndexHeader.tag_hierarchy_table_address = 0x80040020;
			tagIndexHeader.tag_hierarchy_count = TagGroupCollection.Length;
			tagIndexHeader.tag_instance_table_address = tagIndexHeader.tag_hierarchy_table_address + (uint)(s_tag_geneology_entry.kSizeOf * TagGroupCollection.Length);
			tagIndexHeader.scenarioDatum = scenario.TagDatum;
			tagIndexHeader.globalsDatum = mainGlobals.TagDatum;
			tagIndexHeader.tag_count = tagCache.Count;
			tagIndexHeader.signature = s_tag_cache_header._k_tag_cache_header_signature;

			serializer.SerializeBlock(this, writer, SerializationFlags.Operation_Serialize, tagIndexHeader);

			TagGroup[] tagGroups = TagGroupCollection.ToArray();

			// Groups are sorted with TagGroup's own comparison. Each entry is the group tag, its
			// parent and its grandparent, with uint.MaxValue for a missing level, so a group with
			// a parent but no grandparent writes tag, parent, 0xFFFFFFFF. First throws
			// InvalidOperationException if a parent group is not in the collection.
			Array.Sort(tagGroups);

			for (int i = 0; i < tagGroups.Length; i++)
			{
				writer.Write((uint)tagGroups[i].GroupTag);

				if (tagGroups[i].ParentGroupTag != "")
				{
					writer.Write((uint)tagGroups[i].ParentGroupTag);

					TagGroup parentGroup = tagGroups.First(t => t.GroupTag == tagGroups[i].ParentGroupTag);

					if (parentGroup.ParentGroupTag != "")
						writer.Write((uint)parentGroup.ParentGroupTag);
					else
						writer.Write(uint.MaxValue);
				}
				else
				{
					writer.Write(uint.MaxValue);
					writer.Write(uint.MaxValue);
				}
			}

			// Max throws InvalidOperationException for a scenario with no structure_bsps. Non-bsp
			// tag data starts after the index and the largest bsp block.
			var maxBspSize = scenario.structure_bsps.Max(subBsp => subBsp.structure_bsp_size);

			DebugLog.WriteLine(DebugLogLevel.Debug, $"Tag index address: 0x{(0x80040000u).ToString("X8")}");
			DebugLog.WriteLine(DebugLogLevel.Debug, $"Tag start address: 0x{(0x80040000 + tagIndexSize + maxBspSize).ToString("X8")}");

			tagCacheStream = new VirtualMemoryStream(0x80040000 + tagIndexSize + maxBspSize);
			tagWriter = new BinaryWriter(tagCacheStream);

			// One instance entry per tag in datum order: group tag, datum, address, size.
			// tagsList[i] is compiled for entry i, so list position and datum index must match.
			for (int i = 0; i < tagCache.Count; i++)
			{
				ProgressUpdated(CacheMapBuilderProgress.StageProgress, tagCache[i].GetFullTagPath(), i, TimeSpan.Zero, progressContext);

				writer.Write((uint)tagCache[i].GroupTag);
				writer.Write(tagCache[i].Datum);

				// sbsp and ltmp data was already written in the bsp blocks, so their entries get
				// address and size 0 and they are not compiled again.
				if (tagCache[i].GroupTag == "sbsp" || tagCache[i].GroupTag == "ltmp")
				{
					writer.Write(0);
					writer.Write(0);
				}
				else
				{
					// The stream position is a virtual address, so it is written straight into the
					// entry.
					int address = (int)tagWriter.BaseStream.Position;

					writer.Write((uint)tagWriter.BaseStream.Position);

					tagIndexWriter.WriteLine($"{i} 0x{address.ToString("X8")} - {tagCache[i].GetFullTagPath()}");

					// Compiled with default flags; BeginSerialiation routes this tag to tagWriter
					// since it is neither sbsp nor ltmp.
					tagCompiler.CompileTag(SerializationFlags.Default, tagsList[i].TagInstance);

					tagWriter.Seek(0, SeekOrigin.End);
					// The size includes padding to 4 bytes: a tag whose data ends 0x1E bytes past
					// its address gets size 0x20, and the next tag starts there.
					tagWriter.AlignTo(4);

					writer.Write((int)(tagWriter.BaseStream.Position - address));
				}
			}

			// indexSize is measured from the file length after padding; the debug assert expects
			// it to equal tagIndexSize, which fixed the bsp base addresses.
			writer.AlignTo(512);
			mapHeader.indexSize = (int)writer.BaseStream.Length - mapHeader.indexOffset;

			Debug.Assert(tagIndexSize == mapHeader.indexSize);

			// Padding the stream to 4096 makes non_bsp_tags_size a multiple of 4096.
			tagWriter.AlignTo(4096);
			mapHeader.non_bsp_tags_size = (int)tagCacheStream.Length;

			// Tag data follows the index directly in the file.
			writer.Write(tagCacheStream.ToArray());
			writer.AlignTo(512);
			
			tagWriter.Close();
			tagCacheStream.Close();

			// The listing goes beside the map: for maps\x.map it is maps\x_tags.txt.
			var tagListFilePath = Path.GetDirectoryName(FileName) + "\\" + Path.GetFileNameWithoutExtension(FileName) + "_tags.txt";

			// Flushed before ToArray so buffered text is not missing from the listing.
			tagIndexWriter.Flush();
			File.WriteAllBytes(tagListFilePath, tagIndexTextWriterStream.ToArray());
			tagIndexWriter.Close();

			sw.Stop();
			ProgressUpdated(CacheMapBuilderProgress.StageFinished, "", 0, sw.Elapsed, progressContext);
			ProgressUpdated(CacheMapBuilderProgress.StageStarted, "Finalizing...", 0, TimeSpan.Zero, progressContext);
			sw.Reset();
			sw.Start();
			
			mapHeader.header_signature = s_cache_file_header.k_cache_file_header_signature;
			mapHeader.footer_signature = s_cache_file_header.k_cache_file_footer_signature;
			mapHeader.version = s_cache_file_header._k_engine_version;
			mapHeader.fileSize = (int)writer.BaseStream.Length;
			// total_tags_size spans the index, the largest bsp block and the non-bsp tag data, the
			// same regions the virtual address layout reserves.
			mapHeader.total_tags_size = mapHeader.indexSize + mapHeader.non_bsp_tags_size + maxBspSize;
			mapHeader.buildDate = s_cache_file_header._k_build_date;
			mapHeader.mapType = scenario.type;
			mapHeader.mapName = scenario.TagFilePath.Substring(scenario.TagFilePath.LastIndexOf("\\") + 1);
			mapHeader.mapScenario = scenario.TagFilePath;
			mapHeader.filePath = new String256();

			Debug.Assert((mapHeader.total_tags_size % 4096) == 0);

			// A file longer than 0x5000000 bytes is given the solo type in the header, whatever
			// the scenario's type.
			if (reader.BaseStream.Length > 0x5000000)
				mapHeader.mapType = scenario_block.e_type.solo;

			// Checksum: XOR of every 32-bit word after the header, in machine byte order; starting
			// at kSizeOf keeps the header out of it.
			reader.BaseStream.Position = s_cache_file_header.kSizeOf;

			while (reader.BaseStream.Position < reader.BaseStream.Length)
			{
				// Reads in 100 MiB chunks; that size is a multiple of 4, so no word is split
				// across chunks, and the file was just padded to 512, so no bytes are left over.
				byte[] fileChunk = reader.ReadBytes((100 * 1024) * 1024);

				for (int i = 0; i < fileChunk.Length / 4; i++)
					mapHeader.checksum ^= BitConverter.ToInt32(fileChunk, (i * 4));
			}

			// The header is written over the reserved zeros at offset 0; its own bytes are not
			// part of the checksum.
			writer.BaseStream.Position = 0;
			serializer.SerializeBlock(this, writer, SerializationFlags.Operation_Serialize, mapHeader);

			// Closing the streams ends this instance's use; a second build would meet closed
			// streams.
			writer.Close();
			reader.Close();
			fileStream.Close();

			sw.Stop();
			ProgressUpdated(CacheMapBuilderProgress.StageFinished, "", 0, sw.Elapsed, progressContext);
			totalTime.Stop();

			Console.WriteLine($"Total time: {totalTime.Elapsed}");
		}

		/// <summary>
		/// Rebuilds from an existing clean map into this builder's file: reads every tag from it,
		/// reorders them, reruns postprocessing against a dependency cache built from the clean
		/// map, copies the clean map's bytes up to its first bsp unchanged, then writes bsp blocks,
		/// string tables, tag names, unicode tables, bitmaps, the tag index and tag data, and
		/// finally the header.
		/// </summary>
		public void RebuildInPlace(string cleanMapFile)
		{
			H2XCacheMap cleanMap = new H2XCacheMap(cleanMapFile);
			cleanMap.Read();

			// A fresh header, so offsets and the checksum are not carried over from earlier use of
			// this instance.
			this.mapHeader = new s_cache_file_header();

			// The clean map's strings are appended after the built-in strings added by the
			// constructor.
			cleanMap.StringIdCache.ForEach((id, v) => this.stringIdCache.Add(v));

			// Datums in the clean map's order; the gestalt is removed here and appended again
			// after the reorder.
			List<datum_index> tags = cleanMap.TagCache.ToArray().Select(t => t.Datum).ToList();
			tags.RemoveAt(tags.Count - 1); // remove gestalt tag

			// Debug output only: logs five datums and their paths starting 1800 entries from the
			// end, so the list must hold at least 1800 entries.
			for (int i = 0; i < 5; i++)
			{
				Debug.WriteLine($"0x{tags[tags.Count - 1800 + i]:X8} - {cleanMap.TagCache[tags[tags.Count - 1800 + i]].GetFullTagPath()}");
			}

			// moves shit around so gestalt gets written in the middle of other tags, this is to make localized versions of same-type tags keep the same order as Tag_Resource_Map.
			MoveBack(tags, 1796);
			tags.Add(cleanMap.SoundCacheGestaltDatum);

			Console.WriteLine("Reading tag files...");

			for (int i = 0; i < tags.Count; i++)
			{
				// bitm and unic tags get an extra operation flag; all groups except bitm, unic,
				// sbsp and ltmp are read with raw data caching skipped.
				SerializationFlags flags = SerializationFlags.Option_SkipValidation;

				if (cleanMap.TagCache[tags[i]].GroupTag == "bitm" || cleanMap.TagCache[tags[i]].GroupTag == "unic")
					flags |= SerializationFlags.Operation_Decompile;
				else if (cleanMap.TagCache[tags[i]].GroupTag != "sbsp" && cleanMap.TagCache[tags[i]].GroupTag != "ltmp")
					flags |= SerializationFlags.Option_SkipRawDataCaching;

				// Each tag is read by its datum in the clean map; the flags chosen above decide
				// what raw data comes with it.
				TagInstance tagInstance = cleanMap.TagCache.GetTagInstance(cleanMap.TagCache[tags[i]].Datum, null, flags);

				// The new cache assigns datums in the reordered order, and the path entry lets
				// references resolve to these new datums.
				datum_index datum = tagCache.Add(tagInstance);

				tagLookupDictionary.Add(tagInstance.GetFullTagPath(), datum);
			}

			// Globals and scenario are taken from positions 0 and 3, the slots BuildCacheMap gives
			// them; the casts throw if the clean map has other tags there.
			globals_block mainGlobals = (globals_block)tagCache[0].Instance;
			scenario_block scenario = (scenario_block)tagCache[3].Instance;

			scenario.GetWeaponAndVehicleReferences(out var unitSeatsList, out var weaponClassesList);

			Console.WriteLine("Postprocessing tags...");
			mainGlobals.PostProcessForCompilation(scenario.type);

			// Replace newly created TagDependencyCache with the old one, since it doesn't change
			var fakeDependencyCache = new FakeTagDependencyCache(cleanMap.TagCache, cleanMap, SerializationFlags.None);

			// The fake cache is registered with every clean-map tag by datum, group and path. Each
			// tag points at it only while its own postprocessing runs and is then set back to
			// cleanMap.TagCache.
			for (int i = 0; i < cleanMap.TagCache.Count; i++)
			{
				fakeDependencyCache.Add(cleanMap.TagCache[i].Datum, cleanMap.TagCache[i].GroupTag, cleanMap.TagCache[i].FilePath, false);
			}

			for (int i = 0; i < tagCache.Count; i++)
			{
				tagCache[i].Instance.TagCacheOwner = fakeDependencyCache;

				if (tagCache[i].Instance is object_block objBlock)
				{
					((object_block)tagCache[i].Instance).PostprocessForCompilation();
					((object_block)tagCache[i].Instance).BuildPredictedResources(true, true);
				}

				switch ((string)tagCache[i].Instance.TagGroupTag)
				{
					case "shad":
						((shader_block)tagCache[i].Instance).BuildPredictedResources();
						break;
					case "weap":
						((weapon_block)tagCache[i].Instance).BuildPredictedResources();
						break;
				}

				switch ((string)tagCache[i].Instance.TagGroupTag)
				{
					case "char":
						((character_block)tagCache[i].Instance).PostprocessForCompilation(unitSeatsList, weaponClassesList);
						break;
					case "udlg":
						((dialogue_block)tagCache[i].Instance).PostprocessForCompilation(scenario.type, stringIdCache);
						break;
					case "mulg":
						((multiplayer_globals_block)tagCache[i].Instance).PostprocessForCompilation(scenario.type);
						break;
					case "scnr":
						// Only the first structure_bsps entry's bsp and lightmap are fetched, by
						// path, and pointed at the fake cache while the scenario is postprocessed;
						// null is passed in place of the unit seat mapping, which this method does
						// not build.
						scenario_structure_bsp_block bspBlock = (scenario_structure_bsp_block)tagCache.GetTagInstance(cleanMap.TagCache[scenario.structure_bsps[0].structure_bsp.Datum].GetFullTagPath(), SerializationFlags.None);
						scenario_structure_lightmap_block lightmapBlock = (scenario_structure_lightmap_block)tagCache.GetTagInstance(cleanMap.TagCache[scenario.structure_bsps[0].structure_lightmap.Datum].GetFullTagPath(), SerializationFlags.None);

						bspBlock.TagCacheOwner = lightmapBlock.TagCacheOwner = fakeDependencyCache;
						((scenario_block)tagCache[i].Instance).PostprocessForCompilation(tagCache, null);
						bspBlock.TagCacheOwner = lightmapBlock.TagCacheOwner = cleanMap.TagCache;
						break;
				}

				tagCache[i].Instance.TagCacheOwner = cleanMap.TagCache;
			}

			// The simulation definition table is built with the scenario briefly on the fake
			// cache, which then goes back to the clean map's cache.
			scenario.TagCacheOwner = fakeDependencyCache;
			scenario.BuildSimulationDefinitionTable(tagCache);
			scenario.TagCacheOwner = cleanMap.TagCache;

			// Everything in the clean map before the first bsp's offset is copied unchanged, the
			// clean header included; that header is overwritten at the end.
			cleanMap.reader.BaseStream.Position = 0;
			writer.BaseStream.Position = 0;

			// Write everything before the first bsp
			byte[] beforeSbspData = cleanMap.reader.ReadBytes(scenario.structure_bsps[0].structure_bsp_offset);
			writer.Write(beforeSbspData);

			// Write bsp tag
			Console.WriteLine("Writing bsp and lightmap tags...");

			// Same index size as in BuildCacheMap, from this cache's tag count; bsp blocks are
			// based just past it.
			int tagIndexSize = s_tag_cache_header.kSizeOf + (s_tag_geneology_entry.kSizeOf * TagGroupCollection.Length) + (tagCache.Count * tag_instance.kSizeOf);
			tagIndexSize = tagIndexSize + ((tagIndexSize % 512 != 0) ? 512 - (tagIndexSize % 512) : 0);

			for (int i = 0; i < scenario.structure_bsps.Count; i++)
			{
				// Unlike BuildCacheMap, each bsp here is expected to have a lightmap; the lightmap
				// is compiled without a check.
				Debug.Assert(scenario.structure_bsps[i].structure_bsp.Datum != uint.MaxValue && scenario.structure_bsps[i].structure_lightmap.Datum != uint.MaxValue);

				using (VirtualMemoryStream stream = new VirtualMemoryStream(0x80040000 + tagIndexSize))
				{
					bspWriter = new BinaryWriter(stream);

					// The clean map's datums become paths and then this build's datums, since the
					// reorder changed datum indices.
					datum_index bsp = tagLookupDictionary[cleanMap.TagCache[scenario.structure_bsps[i].structure_bsp.Datum].GetFullTagPath()];
					datum_index lightmap = tagLookupDictionary[cleanMap.TagCache[scenario.structure_bsps[i].structure_lightmap.Datum].GetFullTagPath()];


					scenario.structure_bsps[i].structure_bsp_base_address = (uint)stream.BaseAddress;
					scenario.structure_bsps[i].structure_bsp_offset = (int)writer.BaseStream.Position;
					tagCompiler.CompileTag(SerializationFlags.Option_SkipRawDataCaching | SerializationFlags.Operation_Serialize | SerializationFlags.Operation_SkipSerialization, tagCache[bsp].Instance);

					bspWriter.Seek(0, SeekOrigin.End);
					bspWriter.AlignTo(16);

					int lightmapStartAddress = (int)bspWriter.BaseStream.Length;

					tagCompiler.CompileTag(SerializationFlags.Option_SkipRawDataCaching | SerializationFlags.Operation_Serialize | SerializationFlags.Operation_SkipSerialization, tagCache[lightmap].Instance);

					bspWriter.Seek(0, SeekOrigin.End);
					bspWriter.AlignTo(4096);
					scenario.structure_bsps[i].structure_bsp_size = (int)bspWriter.BaseStream.Length;

					bspWriter.BaseStream.Position = scenario.structure_bsps[i].structure_bsp_base_address;
					bspWriter.Write(scenario.structure_bsps[i].structure_bsp_size);
					bspWriter.Write(scenario.structure_bsps[i].structure_bsp_base_address + 16);
					bspWriter.Write((uint)(scenario.structure_bsps[i].structure_bsp_base_address + lightmapStartAddress));
					bspWriter.Write((uint)(GroupTag)"sbsp");

					DebugLog.WriteLine(DebugLogLevel.Debug, $"BSP {i}: 0x{scenario.structure_bsps[i].structure_bsp_base_address.ToString("X8")} 0x{scenario.structure_bsps[i].structure_bsp_size.ToString("X8")}");

					writer.Write(stream.ToArray());
					bspWriter.Close();
					bspWriter = null;
				}
			}


			// Write string data
			Console.WriteLine("Writing string id tables...");

			using (MemoryStream paddedTable = new MemoryStream())
			{
				BinaryWriter paddedWriter = new BinaryWriter(paddedTable);

				stringIdCache.ForEach((id, value) =>
				{
					paddedWriter.WriteNullTerminatedString(value, 128);
				});

				paddedWriter.Close();

				mapHeader.stringIdCount = stringIdCache.Count;
				mapHeader.stringIdPaddedTableOffset = (int)writer.BaseStream.Position;

				writer.Write(paddedTable.ToArray());
				writer.AlignTo(512);
			}
			using (MemoryStream table = new MemoryStream())
			{
				BinaryWriter paddedWriter = new BinaryWriter(table);

				mapHeader.stringIdIndexOffset = (int)writer.BaseStream.Position;

				stringIdCache.ForEach((id, value) =>
				{
					writer.Write((int)paddedWriter.BaseStream.Position);
					paddedWriter.WriteNullTerminatedString(value);
				});
				writer.AlignTo(512);

				mapHeader.stringIdTableOffset = (int)writer.BaseStream.Position;
				mapHeader.stringIdTableSize = (int)table.Length;

				paddedWriter.Close();
				writer.Write(table.ToArray());
				writer.AlignTo(512);
			}

			// Write tag names
			Console.WriteLine("Writing tag names...");

			BinaryWriter tableWriter;
			using (MemoryStream table = new MemoryStream())
			{
				tableWriter = new BinaryWriter(table);

				mapHeader.tagCount = tagCache.Count;
				mapHeader.fileTableOffset = (int)writer.BaseStream.Position;

				for (int i = 0; i < tagCache.Count; i++)
				{
					tableWriter.Write((int)writer.BaseStream.Position - mapHeader.fileTableOffset);
					writer.WriteNullTerminatedString(tagCache[i].FilePath);
				}

				mapHeader.fileTableSize = (int)writer.BaseStream.Position - mapHeader.fileTableOffset;

				tableWriter.AlignTo(512);
				writer.AlignTo(512);

				mapHeader.fileTableIndexOffset = (int)writer.BaseStream.Position;

				tableWriter.Close();
				writer.Write(table.ToArray());
			}
			
			// Write unicode strings
			Console.WriteLine("Writing unicode tables...");

			// Unic tags are found by group in the rebuilt cache, in the order GetTagsByType
			// returns them; this overload takes string ids from each tag instance's own table.
			List<datum_index> unicDatumsList = tagCache.GetTagsByType("unic", false).Select(t => t.Datum).ToList();

			WriteUnicodeStringTable(writer, language._language_english, ref mainGlobals.english_string_count, ref mainGlobals.english_string_index_offset, ref mainGlobals.english_string_table_offset, ref mainGlobals.english_string_table_size, unicDatumsList);
			WriteUnicodeStringTable(writer, language._language_japanese, ref mainGlobals.japanese_string_count, ref mainGlobals.japanese_string_index_offset, ref mainGlobals.japanese_string_table_offset, ref mainGlobals.japanese_string_table_size, unicDatumsList);
			WriteUnicodeStringTable(writer, language._language_german, ref mainGlobals.german_string_count, ref mainGlobals.german_string_index_offset, ref mainGlobals.german_string_table_offset, ref mainGlobals.german_string_table_size, unicDatumsList);
			WriteUnicodeStringTable(writer, language._language_french, ref mainGlobals.french_string_count, ref mainGlobals.french_string_index_offset, ref mainGlobals.french_string_table_offset, ref mainGlobals.french_string_table_size, unicDatumsList);
			WriteUnicodeStringTable(writer, language._language_spanish, ref mainGlobals.spanish_string_count, ref mainGlobals.spanish_string_index_offset, ref mainGlobals.spanish_string_table_offset, ref mainGlobals.spanish_string_table_size, unicDatumsList);
			WriteUnicodeStringTable(writer, language._language_italian, ref mainGlobals.italian_string_count, ref mainGlobals.italian_string_index_offset, ref mainGlobals.italian_string_table_offset, ref mainGlobals.italian_string_table_size, unicDatumsList);
			WriteUnicodeStringTable(writer, language._language_korean, ref mainGlobals.korean_string_count, ref mainGlobals.korean_string_index_offset, ref mainGlobals.korean_string_table_offset, ref mainGlobals.korean_string_table_size, unicDatumsList);
			WriteUnicodeStringTable(writer, language._language_chinese, ref mainGlobals.chinese_string_count, ref mainGlobals.chinese_string_index_offset, ref mainGlobals.chinese_string_table_offset, ref mainGlobals.chinese_string_table_size, unicDatumsList);
			WriteUnicodeStringTable(writer, language._language_portuguese, ref mainGlobals.portuguese_string_count, ref mainGlobals.portuguese_string_index_offset, ref mainGlobals.portuguese_string_table_offset, ref mainGlobals.portuguese_string_table_size, unicDatumsList);

			// Write bitmap data
			Console.WriteLine("Writing bitmap data...");

			List<datum_index> bitmapsList = tagCache.GetTagsByType("bitm", false).Select(t => t.Datum).ToList();

			for (int i = 0; i < bitmapsList.Count; i++)
			{
				bitmap_block bitmap = tagCache.GetTagInstance<bitmap_block>(bitmapsList[i]);

				for (int j = 0; j < bitmap.bitmaps.Count; j++)
				{
					this.WriteInternallyReferencedBitmapLod(scenario.type, ref bitmap.bitmaps[j].lod_1_texture_data_offset, ref bitmap.bitmaps[j].lod_1_texture_data_size, bitmap.bitmaps[j].lod_1_pixel_data.Data);
					this.WriteInternallyReferencedBitmapLod(scenario.type, ref bitmap.bitmaps[j].lod_2_texture_data_offset, ref bitmap.bitmaps[j].lod_2_texture_data_size, bitmap.bitmaps[j].lod_2_pixel_data.Data);
					this.WriteInternallyReferencedBitmapLod(scenario.type, ref bitmap.bitmaps[j].lod_3_texture_data_offset, ref bitmap.bitmaps[j].lod_3_texture_data_size, bitmap.bitmaps[j].lod_3_pixel_data.Data);
				}
			}
			
			// Write tag index table
			Console.WriteLine("Building tag index...");

			mapHeader.indexOffset = (int)writer.BaseStream.Position;
			tagIndexHeader.tag_hierarchy_table_address = 0x80040020;
			tagIndexHeader.tag_hierarchy_count = TagGroupCollection.Length;
			tagIndexHeader.tag_instance_table_address = tagIndexHeader.tag_hierarchy_table_address + (uint)(s_tag_geneology_entry.kSizeOf * TagGroupCollection.Length);
			tagIndexHeader.scenarioDatum = scenario.TagDatum;
			tagIndexHeader.globalsDatum = mainGlobals.TagDatum;
			tagIndexHeader.tag_count = tagCache.Count;
			tagIndexHeader.signature = s_tag_cache_header._k_tag_cache_header_signature;

			serializer.SerializeBlock(this, writer, SerializationFlags.Operation_Serialize, tagIndexHeader);

			TagGroup[] tagGroups = TagGroupCollection.ToArray();
			Array.Sort(tagGroups);

			for (int i = 0; i < tagGroups.Length; i++)
			{
				writer.Write((uint)tagGroups[i].GroupTag);

				if (tagGroups[i].ParentGroupTag != "")
				{
					writer.Write((uint)tagGroups[i].ParentGroupTag);

					var parentGroup = tagGroups.First(t => t.GroupTag == tagGroups[i].ParentGroupTag);

					if (parentGroup.ParentGroupTag != "")
						writer.Write((uint)parentGroup.ParentGroupTag);
					else
						writer.Write(uint.MaxValue);
				}
				else
				{
					writer.Write(uint.MaxValue);
					writer.Write(uint.MaxValue);
				}
			}

			var maxBspSize = scenario.structure_bsps.Max(subBsp => subBsp.structure_bsp_size);

			DebugLog.WriteLine(DebugLogLevel.Debug, $"Tag index address: 0x{(0x80040000u).ToString("X8")}");
			DebugLog.WriteLine(DebugLogLevel.Debug, $"Tag start address: 0x{(0x80040000 + tagIndexSize + maxBspSize).ToString("X8")}");

			Console.WriteLine("Compiling tags...");

			tagCacheStream = new VirtualMemoryStream(0x80040000 + tagIndexSize + maxBspSize);
			tagWriter = new BinaryWriter(tagCacheStream);

			// Same instance entries as in BuildCacheMap, but tags are compiled from the tagCache
			// instances directly.
			for (int i = 0; i < tagCache.Count; i++)
			{
				writer.Write((uint)tagCache[i].GroupTag);
				writer.Write(tagCache[i].Datum);

				if (tagCache[i].GroupTag == "sbsp" || tagCache[i].GroupTag == "ltmp")
				{
					writer.Write(0);
					writer.Write(0);
				}
				else
				{
					int offset = (int)tagWriter.BaseStream.Position;

					writer.Write((uint)tagWriter.BaseStream.Position);

					DebugLog.WriteLine(DebugLogLevel.Debug, $"0x{offset.ToString("X8")} - {tagCache[i].GetFullTagPath()}");

					tagCompiler.CompileTag(SerializationFlags.Default, tagCache[i].Instance);

					tagWriter.Seek(0, SeekOrigin.End);
					tagWriter.AlignTo(4);

					writer.Write((int)(tagWriter.BaseStream.Position - offset));
				}
			}

			writer.AlignTo(512);
			mapHeader.indexSize = (int)(writer.BaseStream.Length - mapHeader.indexOffset);

			Debug.Assert(tagIndexSize == mapHeader.indexSize);

			// Here the tag data is padded to 4096 in the file after copying, where BuildCacheMap
			// pads the stream before copying.
			writer.Write(tagCacheStream.ToArray());
			writer.AlignTo(4096);

			tagWriter.Close();
			tagCacheStream.Close();

			mapHeader.header_signature = s_cache_file_header.k_cache_file_header_signature;
			mapHeader.footer_signature = s_cache_file_header.k_cache_file_footer_signature;
			mapHeader.version = s_cache_file_header._k_engine_version;
			mapHeader.fileSize = (int)writer.BaseStream.Length;
			// non_bsp_tags_size is measured from the file: everything after the index, padding
			// included.
			mapHeader.non_bsp_tags_size = (int)(writer.BaseStream.Length - (mapHeader.indexOffset + mapHeader.indexSize));
			mapHeader.total_tags_size = mapHeader.indexSize + mapHeader.non_bsp_tags_size + maxBspSize;
			mapHeader.buildDate = s_cache_file_header._k_build_date;
			mapHeader.mapType = scenario.type;
			mapHeader.mapName = scenario.TagFilePath.Substring(scenario.TagFilePath.LastIndexOf("\\") + 1);
			mapHeader.mapScenario = scenario.TagFilePath;
			mapHeader.filePath = new String256();
			// The low detail bitmap cache fields are cleared, so the rebuilt header points at no
			// such cache.
			mapHeader.low_detail_bitmap_cache_offset = 0;
			mapHeader.low_detail_bitmap_cache_size = 0;


			if (reader.BaseStream.Length > 0x5000000)
				mapHeader.mapType = scenario_block.e_type.solo;

			reader.BaseStream.Position = s_cache_file_header.kSizeOf;

			// The rest of the file is read into one array and XORed into the checksum one
			// ReadInt32 at a time.
			byte[] data = reader.ReadBytes((int)reader.BaseStream.Length - s_cache_file_header.kSizeOf);

			using (MemoryStream ms = new MemoryStream(data))
			{
				BinaryReader br = new BinaryReader(ms);

				while (br.BaseStream.Position < br.BaseStream.Length)
					mapHeader.checksum ^= br.ReadInt32();

				br.Close();
			}

			writer.BaseStream.Position = 0;
			serializer.SerializeBlock(this, writer, SerializationFlags.Operation_Serialize, mapHeader);

			writer.Close();
			reader.Close();
			fileStream.Close();

			// The clean map is closed last because its reader supplied the copied prefix.
			cleanMap.Close();
		}

		/// <summary>
		/// Reverses the last count entries in place: each pass moves the current last entry into
		/// save, and save is appended in that popped order. With [A,B,C,D,E] and count 2, save is
		/// [E,D] and the list ends as [A,B,C,E,D]. count 0 leaves the list unchanged; a count above
		/// the list length throws ArgumentOutOfRangeException once the list is empty.
		/// </summary>
		internal static void MoveBack(List<datum_index> list, int count)
		{
			List<datum_index> save = new List<datum_index>();

			for (int i = 0; i < count; i++)
			{
				save.Add(list[list.Count - 1]);
				list.RemoveAt(list.Count - 1);
			}

			list.AddRange(save);
		}

		/// <summary>
		/// Recompiles the last 5023 tag entries of an open map in place. Each non-bsp tag in that
		/// range is written out as a tag file under folderPath, read back, and compiled again at
		/// the end of the map's tag stream, which is first cut at the first of those tags; then the
		/// whole instance table, the tag data after the index, sizes and checksum are rewritten in
		/// the map's own file.
		/// </summary>
		public void RebuildLastNTags(H2XCacheMap cacheMap, string folderPath)
		{
			TagDecompiler tagDecompiler = new TagDecompiler(cacheMap, folderPath);

			// Every tag of the map keeps its existing datum, so references in the rebuilt tags
			// resolve to the datums already in the instance table.
			for (int i = 0; i < cacheMap.TagCache.Count; i++)
				this.tagLookupDictionary.Add(cacheMap.TagCache[i].GetFullTagPath(), cacheMap.TagCache[i].Datum);

			// The map's own string table replaces the one the constructor built, so string ids
			// resolve to the ids the map already uses.
			this.stringIdCache = cacheMap.StringIdCache;

			List<string> tagsToProcess = new List<string>();

			for (int i = 0; i < 5023; i++)
			{
				int index = cacheMap.TagCache.Count - 5023 + i;

				var tagEntry = cacheMap.TagCache[index];

				// sbsp and ltmp entries are skipped here and in the compile loop, so the queue of
				// tag files lines up in order with the non-bsp entries of the range.
				if (tagEntry.GroupTag == "sbsp" || tagEntry.GroupTag == "ltmp")
					continue;

				string tagPath = folderPath + "\\" + tagEntry.GetFullTagPath();
				Directory.CreateDirectory(Path.GetDirectoryName(tagPath));

				// Only the first 50 positions of the range are logged.
				if (i < 50)
				{
					DebugLog.WriteLine(DebugLogLevel.Debug, $"{index}: {tagEntry.GetFullTagPath()}");
				}

				tagDecompiler.DecompileTag(tagEntry.Datum, SerializationFlags.Option_SkipRawDataCaching);

				tagsToProcess.Add(tagEntry.GetFullTagPath());
			}

			Queue<TagFile> tagsList = new Queue<TagFile>();

			for (int i = 0; i < tagsToProcess.Count; i++)
			{
				TagFile tag = TagFile.ReadFromFile(folderPath, tagsToProcess[i]);

				tagsList.Enqueue(tag);
			}

			// Index of the first tag in the rebuilt range; its recorded address marks where
			// recompiled data starts.
			int firstRebuiltTagIndex = cacheMap.TagCache.Count - 5023;

			//set tag writer position to the first tag address
			cacheMap.tagWriter.BaseStream.Position = cacheMap.tagInstances[firstRebuiltTagIndex].address;

			//set the length to the address of the first instance, i.e. remove all instances after that address
			cacheMap.tagCacheStream.SetLength(cacheMap.tagInstances[firstRebuiltTagIndex].address - cacheMap.tagCacheStream.BaseAddress);

			// tagWriter now writes into the map's tag stream, so BeginSerialiation sends
			// recompiled tags there; bsp tags are never compiled here.
			tagWriter = cacheMap.tagWriter;

			for (int i = 0; i < 5023; i++)
			{
				if (cacheMap.TagCache[firstRebuiltTagIndex + i].GroupTag == "sbsp" || cacheMap.TagCache[firstRebuiltTagIndex + i].GroupTag == "ltmp")
				{
					continue;
				}

				// Dequeued in the order queued, matching this entry as long as both loops skip the
				// same groups.
				var tag = tagsList.Dequeue();

				cacheMap.tagInstances[firstRebuiltTagIndex + i].address = (uint)tagWriter.BaseStream.Position;

				tagCompiler.CompileTag(SerializationFlags.Default, tag.TagInstance);

				tagWriter.Seek(0, SeekOrigin.End);
				tagWriter.AlignTo(4);

				// Address and size are updated in the map's instance array, which is written to
				// the file below.
				cacheMap.tagInstances[firstRebuiltTagIndex + i].size = (int)tagWriter.BaseStream.Position - (int)cacheMap.tagInstances[firstRebuiltTagIndex + i].address;

			}

			// Position of the instance table: index offset plus the index header plus one
			// genealogy entry per group. Every entry is rewritten, including those outside the
			// rebuilt range.
			cacheMap.writer.BaseStream.Position = cacheMap.CacheMapHeader.indexOffset + s_tag_cache_header.kSizeOf + (cacheMap.TagCacheHeader.tag_hierarchy_count * s_tag_geneology_entry.kSizeOf);

			for (int i = 0; i < cacheMap.tagInstances.Length; i++)
			{
				cacheMap.writer.Write((uint)cacheMap.tagInstances[i].group_tag);
				cacheMap.writer.Write(cacheMap.tagInstances[i].datum);
				cacheMap.writer.Write(cacheMap.tagInstances[i].address);
				cacheMap.writer.Write(cacheMap.tagInstances[i].size);
			}

			// Reads all tag data from the first tag's address to the end of the stream; adding the
			// base address to the length gives the end address, so the byte count is that minus
			// the first address. With base B, length 0x500 and first address B + 0x100, 0x400
			// bytes are read.
			cacheMap.tagReader.BaseStream.Position = cacheMap.tagInstances[0].address;
			byte[] tag_data = cacheMap.tagReader.ReadBytes((int)(cacheMap.tagReader.BaseStream.Length + cacheMap.tagCacheStream.BaseAddress - cacheMap.tagInstances[0].address));

			// A copy of that data is also saved to tag_data.bin in folderPath.
			File.WriteAllBytes(folderPath + "\\tag_data.bin", tag_data);

			cacheMap.writer.BaseStream.Position = cacheMap.CacheMapHeader.indexOffset + cacheMap.CacheMapHeader.indexSize;
			cacheMap.writer.Write(tag_data);

			// After padding to 0x1000, the file is cut at that position, dropping any older data
			// beyond the new end.
			cacheMap.writer.AlignTo(0x1000);

			cacheMap.fileStream.SetLength(cacheMap.writer.BaseStream.Position);

			int new_tag_size = (int)cacheMap.writer.BaseStream.Length - (cacheMap.CacheMapHeader.indexOffset + cacheMap.CacheMapHeader.indexSize);
			// The change in tag data size is added to both non_bsp_tags_size and total_tags_size.
			int tag_size_diff = new_tag_size - cacheMap.CacheMapHeader.non_bsp_tags_size;

			cacheMap.CacheMapHeader.non_bsp_tags_size += tag_size_diff;
			cacheMap.CacheMapHeader.total_tags_size += tag_size_diff;
			cacheMap.CacheMapHeader.fileSize = (int)cacheMap.writer.BaseStream.Length;
			// Reset before the new XOR, since the checksum field still holds the old value.
			cacheMap.CacheMapHeader.checksum = 0;

			cacheMap.reader.BaseStream.Position = s_cache_file_header.kSizeOf;

			while (cacheMap.reader.BaseStream.Position < cacheMap.reader.BaseStream.Length)
				cacheMap.CacheMapHeader.checksum ^= cacheMap.reader.ReadInt32();

			cacheMap.writer.BaseStream.Position = 0;
			// Written with validation skipped, over the old header at offset 0.
			this.serializer.SerializeBlock(this, cacheMap.writer, SerializationFlags.Operation_Serialize | SerializationFlags.Option_SkipValidation, cacheMap.CacheMapHeader);

			cacheMap.writer.Close();
			cacheMap.reader.Close();
			cacheMap.fileStream.Close();
		}

		/// <summary>
		/// Reading through this context is not supported: the read-side members throw
		/// NotSupportedException.
		/// </summary>
		public BinaryReader BeginDeserialization(SerializationFlags flags, object context)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Picks the output per compiled tag: sbsp and ltmp go to bspWriter, which is only set
		/// while a bsp block is being built, everything else to tagWriter. context has to be the
		/// TagInstance being compiled, or the cast throws.
		/// </summary>
		public BinaryWriter BeginSerialiation(SerializationFlags flags, object context)
		{
			TagInstance instance = (TagInstance)context;

			return (instance.TagGroupTag == "sbsp" || instance.TagGroupTag == "ltmp") ? bspWriter : tagWriter;
		}

		public void EndDeserialization()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Nothing to release; the writers stay open across tags and are closed by the build
		/// methods.
		/// </summary>
		public void EndSerialization()
		{
		}

		public byte[] LocateRawData(int offset, int size)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// String values become ids from the map-wide string cache and full tag paths become datums
		/// from tagLookupDictionary; a path with no entry throws KeyNotFoundException, and other
		/// reference types throw InvalidOperationException.
		/// </summary>
		public object ResolveReference(SerializationFlags flags, ReferenceType type, object value)
		{
			if (type == ReferenceType.StringId)
			{
				return stringIdCache[(string)value];
			}
			else if (type == ReferenceType.DatumIndex)
			{
				return tagLookupDictionary[(string)value];
			}
			else
			{
				throw new InvalidOperationException("Reference type not supported");
			}
		}

		public bool ValidateReference(ReferenceType type, object value)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Seeds the label sets: classes any, dual and unarmed and name any for every type; main
		/// menu maps get four seat labels, other types eleven, and types other than multiplayer
		/// twelve more. BuildCacheMap then adds unit seat labels and weapon names and classes.
		/// </summary>
		private void InitializeSeatAndWeaponLists(scenario_block.e_type mapType, out HashSet<string> unitSeatsList, out HashSet<string> weaponClassesList, out HashSet<string> weaponNamesList)
		{
			weaponClassesList = new HashSet<string>() { "any", "dual", "unarmed" };
			weaponNamesList = new HashSet<string>() { "any" };

			if (mapType == scenario_block.e_type.main_menu)
			{
				unitSeatsList = new HashSet<string>() { "ui", "any", "combat", "patrol" };
			}
			else
			{
				unitSeatsList = new HashSet<string>() { "any", "combat", "patrol", "asleep", "flee", "airborne", "crouch", "climb", "stunned", "flaming", "flight" };

				if (mapType != scenario_block.e_type.multiplayer)
				{
					unitSeatsList.Add("perch_wall_left");
					unitSeatsList.Add("perch_wall_right");
					unitSeatsList.Add("perch_wall_center");
					unitSeatsList.Add("perch_wall_ceiling");

					unitSeatsList.Add("corner_cover_left");
					unitSeatsList.Add("corner_cover_right");
					unitSeatsList.Add("corner_cover_center");

					unitSeatsList.Add("corner_open_left");
					unitSeatsList.Add("corner_open_right");

					unitSeatsList.Add("vault");
					unitSeatsList.Add("hoist");
					unitSeatsList.Add("berserk");
				}
			}
		}

		/// <summary>
		/// Moves one geometry block's raw data into the output. Blocks kept outside this map are
		/// left as they are. When the tag holds no data but a size is set, the data is loaded from
		/// the resource map at the old offset; the block is then repointed at its new copy, or set
		/// to offset -1 and size 0 when there is no data. Padding to 512 follows even when nothing
		/// was written.
		/// </summary>
		private void WriteInternallyReferencedGeometryBlock(scenario_block.e_type mapType, global_geometry_block_info_struct_block geometryBlock, datum_index ownerDatum)
		{
			if (!ShouldInternalizeRawData(mapType, geometryBlock.block_offset))
				return;

			byte[] data = geometryBlock.raw_data.Data;

			// The old block_offset is still needed for this read, so offset and size are
			// overwritten only afterwards.
			if (data.Length == 0 && geometryBlock.block_size > 0)
			{
				data = ResourceMapCache.GetDataFromResourceMap(EngineVersion.Halo2Xbox, geometryBlock.block_offset, geometryBlock.block_size);
			}

			if (data.Length != 0)
			{
				geometryBlock.block_offset = (int)writer.BaseStream.Position;
				geometryBlock.block_size = data.Length;
			}
			else
			{
				geometryBlock.block_offset = -1;
				geometryBlock.block_size = 0;
			}

			writer.Write(data);
			writer.AlignTo(512);
		}

		/// <summary>
		/// Like the geometry version, but offset and size are fields of a bitmap entry passed by
		/// ref, and nothing at all is written for an empty LOD, which gets offset -1 and size 0.
		/// </summary>
		private void WriteInternallyReferencedBitmapLod(scenario_block.e_type mapType, ref int offset, ref int size, byte[] bitmapData)
		{
			if (!ShouldInternalizeRawData(mapType, offset))
				return;

			// A LOD is written if it has data in memory or a recorded size; in-memory data takes
			// precedence over the resource map.
			if (size > 0 || bitmapData.Length != 0)
			{
				if (bitmapData.Length == 0)
					bitmapData = ResourceMapCache.GetDataFromResourceMap(EngineVersion.Halo2Xbox, offset, size);

				offset = (int)writer.BaseStream.Position;
				size = bitmapData.Length;

				writer.Write(bitmapData);
				writer.AlignTo(512);
			}
			else
			{
				offset = -1;
				size = 0;
			}
		}

		/// <summary>
		/// Chooses by map type whether data at offset is copied into this map: multiplayer maps
		/// copy everything except data located in the main menu or shared multiplayer files, solo
		/// maps copy only data marked internal, and any other type, main menu included, throws
		/// NotSupportedException.
		/// </summary>
		private bool ShouldInternalizeRawData(scenario_block.e_type mapType, int offset)
		{
			if (mapType == scenario_block.e_type.multiplayer)
			{
				if (ResourceMapCache.GetCacheFileLocationForOffset(offset) == cache_file_offset_location._cache_file_location_main_menu ||
					ResourceMapCache.GetCacheFileLocationForOffset(offset) == cache_file_offset_location._cache_file_location_multiplayer_shared)
					return false;
			}
			else if (mapType == scenario_block.e_type.solo)
			{
				if (ResourceMapCache.GetCacheFileLocationForOffset(offset) != cache_file_offset_location._cache_file_location_internal)
					return false;
			}
			else
				throw new NotSupportedException();

			return true;
		}

		/// <summary>
		/// Writes one language's tables: the index of (string id, offset) pairs straight into the
		/// file and the UTF-8 text into memory, then the text after the 512-aligned index. Each
		/// unic tag gets its first index and its count for this language; if tag one has 3 strings
		/// and tag two has 2, tag two starts at 3 and the total is 5. A string with no text in this
		/// language ends that tag's list, dropping its later strings.
		/// </summary>
		private void WriteUnicodeStringTable(BinaryWriter fileWriter, language lang, ref int stringCount, ref int stringIndexOffset, ref int stringTableOffset, ref int stringTableSize, List<TagFile> tagFiles, List<datum_index> unicodeDatums)
		{
			using (MemoryStream table = new MemoryStream())
			{
				BinaryWriter tableWriter = new BinaryWriter(table);

				stringIndexOffset = (int)fileWriter.BaseStream.Position;
				stringCount = 0;

				for (int i = 0; i < unicodeDatums.Count; i++)
				{
					multilingual_unicode_string_list_block unicBlock = tagCache.GetTagInstance<multilingual_unicode_string_list_block>(unicodeDatums[i]);

					// Start index and count are stored as short, so values over 32767 wrap.
					unicBlock.SetStringIndex(lang, (short)stringCount);

					int tagStringCount = 0;
					for (int j = 0; j < unicBlock.string_references.Count; j++)
					{
						int offset = WriteUnicodeString(unicBlock, tableWriter, lang, j);

						if (offset == -1)
						{
							break;
						}

						// The tag's string id is resolved to text through its tag file's own
						// table, then to the id in the map-wide cache.
						string_id id = stringIdCache[tagFiles[(int)unicodeDatums[i].index].ResolveStringId(unicBlock.string_references[j].string_id)];

						fileWriter.Write((int)id);
						fileWriter.Write(offset);

						stringCount++;
						tagStringCount++;
					}

					unicBlock.SetStringCount(lang, (short)tagStringCount);
				}

				// stringCount is the number of index entries written; the index is padded to 512
				// before the text follows.
				fileWriter.AlignTo(512);

				stringTableOffset = (int)fileWriter.BaseStream.Position;
				stringTableSize = (int)table.Length;

				fileWriter.Write(table.ToArray());
				fileWriter.AlignTo(512);

				tableWriter.Close();
			}			
		}

		/// <summary>
		/// Overload for RebuildInPlace: the same layout, but the text of each string id comes from
		/// the instance's own StringIdCache instead of a tag file.
		/// </summary>
		private void WriteUnicodeStringTable(BinaryWriter fileWriter, language lang, ref int stringCount, ref int stringIndexOffset, ref int stringTableOffset, ref int stringTableSize, List<datum_index> unicodeDatums)
		{
			using (MemoryStream table = new MemoryStream())
			{
				BinaryWriter tableWriter = new BinaryWriter(table);

				stringIndexOffset = (int)fileWriter.BaseStream.Position;
				stringCount = 0;

				for (int i = 0; i < unicodeDatums.Count; i++)
				{
					multilingual_unicode_string_list_block unicBlock = tagCache.GetTagInstance<multilingual_unicode_string_list_block>(unicodeDatums[i], SerializationFlags.None);

					unicBlock.SetStringIndex(lang, (short)stringCount);

					int tagStringCount = 0;
					for (int j = 0; j < unicBlock.string_references.Count; j++)
					{
						int offset = WriteUnicodeString(unicBlock, tableWriter, lang, j);

						if (offset == -1)
						{
							break;
						}

						var id = unicBlock.StringIdCache[unicBlock.string_references[j].string_id];

						fileWriter.Write((int)stringIdCache[id]);
						fileWriter.Write(offset);

						stringCount++;
						tagStringCount++;
					}

					unicBlock.SetStringCount(lang, (short)tagStringCount);
				}

				fileWriter.AlignTo(512);

				stringTableOffset = (int)fileWriter.BaseStream.Position;
				stringTableSize = (int)table.Length;

				fileWriter.Write(table.ToArray());
				fileWriter.AlignTo(512);

				tableWriter.Close();
			}
		}

		/// <summary>
		/// Copies one string of the tag's UTF-8 data into the table: from the language's offset
		/// through the first zero byte, inclusive, and returns the table position before the copy.
		/// An offset of -1 means no text and returns -1 with nothing written. Without a zero byte,
		/// copying stops at the end of the data with no terminator; a language not listed leaves
		/// the offset at 0.
		/// </summary>
		private int WriteUnicodeString(multilingual_unicode_string_list_block unicBlock, BinaryWriter tableWriter, language lang, int stringIndex)
		{
			int currStringOffset = 0;

			switch (lang)
			{
				case language._language_english:
					currStringOffset = unicBlock.string_references[stringIndex].english_offset;
					break;
				case language._language_japanese:
					currStringOffset = unicBlock.string_references[stringIndex].japanese_offset;
					break;
				case language._language_german:
					currStringOffset = unicBlock.string_references[stringIndex].german_offset;
					break;
				case language._language_french:
					currStringOffset = unicBlock.string_references[stringIndex].french_offset;
					break;
				case language._language_spanish:
					currStringOffset = unicBlock.string_references[stringIndex].spanish_offset;
					break;
				case language._language_italian:
					currStringOffset = unicBlock.string_references[stringIndex].italian_offset;
					break;
				case language._language_korean:
					currStringOffset = unicBlock.string_references[stringIndex].korean_offset;
					break;
				case language._language_chinese:
					currStringOffset = unicBlock.string_references[stringIndex].chinese_offset;
					break;
				case language._language_portuguese:
					currStringOffset = unicBlock.string_references[stringIndex].portuguese_offset;
					break;
			}

			if (currStringOffset == -1)
				return -1;

			int stringOffset = (int)tableWriter.BaseStream.Position;

			for (int j = currStringOffset; j < unicBlock.string_data_utf8.Size; j++)
			{
				tableWriter.Write(unicBlock.string_data_utf8.Data[j]);

				if (unicBlock.string_data_utf8.Data[j] == 0x00)
				{
					break;
				}
			}
			
			return stringOffset;
		}

		/// <summary>
		/// A build run on a background worker (the progress argument) stops at its next progress
		/// report once the worker is asked to cancel; the unfinished map file is removed.
		/// </summary>
		private void StopWhenCancelled(CacheMapBuilderProgress type, string description, int progress, TimeSpan time, object context)
		{
			// Does nothing unless the progress context is a BackgroundWorker with cancellation
			// requested.
			if (!(context is BackgroundWorker worker) || !worker.CancellationPending)
				return;

			// The streams are closed before the partial file is deleted; the exception then leaves
			// through the ProgressUpdated call and the build method that raised it.
			writer.Close();
			reader.Close();
			fileStream.Close();
			File.Delete(FileName);

			throw new OperationCanceledException("The map build was cancelled");
		}

		/// <summary>
		/// StageStarted prints the description without ending the line; StageFinished ends it with
		/// the elapsed time and adds the description on its own indented line when it is not empty.
		/// Other report types print nothing.
		/// </summary>
		private void DefaultProgressUpdatedHandler(CacheMapBuilderProgress type, string description, int progress, TimeSpan time, object context)
		{
			switch (type)
			{
				case CacheMapBuilderProgress.StageStarted:
					Console.Write(" * " + description + " ");
					break;
				case CacheMapBuilderProgress.StageFinished:
					Console.WriteLine(time.ToString());

					if (description != "")
						Console.WriteLine("\t" + description);
					break;
			}
		}
	}
}
