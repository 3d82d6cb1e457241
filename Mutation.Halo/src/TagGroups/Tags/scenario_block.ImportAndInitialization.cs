/*
 * Prepares a scenario, its first structure bsp and that bsp's lightmap in the Xbox format, and
 * sets up the scenario's graphics. PostprocessForImport moves each cluster's and each instanced
 * geometry's section data from the lightmap into geometry blocks owned by the bsp, and turns the
 * lightmap's block info into runtime-style values. It also moves sound palettes and pathfinding
 * into the bsp and clears data that is no longer needed. It then calls ConvertMccScriptData, which
 * rewrites script indices and ends with a validation pass that only logs. InitializeGraphics
 * activates bsp 0 through SetActiveBsp, initializes skies, spawns, netgame items, decorators and
 * AI, and registers block notifications only once all of these succeed.
 */
using Mutation.Halo.Cache;
using Mutation.Halo.Cache.Map;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Code.Geometry;
using Mutation.Halo.TagGroups.Code.Rendering;
using Mutation.Halo.TagGroups.Code.Rendering.scenario;
using Mutation.Halo.TagGroups.Code.Scripting;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.Utilities;
using GameToolsDotNet;
using GameToolsDotNet.IO;
using GameToolsDotNet.Rendering;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.Interfaces;
using ImGuiNET;
using SharpDX;
using SharpDX.Direct3D11;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Mutation.Halo.Debugging;
using ImGuiIO = ImGuiNET.ImGuiIO;
using Mutation.Halo.TagGroups.Code.Scripting.decompilation;
using GameToolsDotNet.Rendering.DirectX.Shaders;
using Mutation.HEK;
using Mutation.Halo.TagGroups.Code;
using Ionic.Zlib;
using ScriptingMcc = Mutation.Halo.TagGroups.Code.Scripting.ScriptingMcc;

namespace Mutation.Halo.TagGroups.Tags
{
	public partial class scenario_block : TagInstance,
		IRenderable,
		IPickableObject
	{
		/// <summary>
		/// Each syntax datum of the unit seat mapping type has its string tested against every seat
		/// name of every unit. Item1 is the unit tag path and Item2 holds its seat names. A seat
		/// matches when its name contains the string. The blocks built for each datum are appended
		/// in order, so a mapping string that appears twice adds its blocks twice.
		/// </summary>
		void BuildHsUnitSeats(List<(string, List<string>)> unitSeatsList)
		{
			for (int datumIndex = 0; datumIndex < hs_syntax_datums.Count; datumIndex++)
			{
				if (hs_syntax_datums[datumIndex].type != (short)hs_globals_block.e_type.unit_seat_mapping)
					continue;

				string str = ScriptDecompiler.GetScriptString(this, hs_syntax_datums[datumIndex].data);

				for (int i = 0; i < unitSeatsList.Count; i++)
				{
					const int k_seat_variant_count = 1;
					const int k_seat_variants_per_block = 32 / k_seat_variant_count;
					// Seats are packed 32 to a block and the count is rounded up. A unit with 40
					// seats gets (40 + 31) / 32 = 2 slots, and seat 35 sets bit 35 % 32 = 3 in
					// slot 35 / 32 = 1.
					hs_unit_seat_block[] seatBlocks = new hs_unit_seat_block[(unitSeatsList[i].Item2.Count + (k_seat_variants_per_block - 1)) / k_seat_variants_per_block];

					for (int j = 0; j < unitSeatsList[i].Item2.Count; j++)
					{
						if (!unitSeatsList[i].Item2[j].Contains(str))
							continue;

						int seatVariantIndex = j / k_seat_variants_per_block;
						if (seatBlocks[seatVariantIndex] == null)
						{
							seatBlocks[seatVariantIndex] = new hs_unit_seat_block() { unit_definition_tag_index = TagCacheOwner.ReferenceTag(unitSeatsList[i].Item1) };
						}

						seatBlocks[seatVariantIndex].unit_seats |= (1 << (j % k_seat_variants_per_block));
					}

					for (int j = 0; j < seatBlocks.Length; j++)
					{
						// Only slots with at least one matching seat were given a block, and each
						// such block references the unit's tag. Empty slots add nothing.
						if (seatBlocks[j] != null)
							hs_unit_seats.Add(seatBlocks[j]);
					}
				}
			}
		}

		/// <summary>
		/// The table is rebuilt from scratch out of the map cache's tags of the listed groups. If
		/// more than 512 tags are found, only an error is logged, and the table stays empty because
		/// it was cleared first.
		/// </summary>
		public void BuildSimulationDefinitionTable(TagCache mapTagCache)
		{
			simulation_definition_table.Clear();

			List<TagCacheEntry> simulationTags = new List<TagCacheEntry>();
			simulationTags.AddRange(mapTagCache.GetTagsByType("weap"));
			simulationTags.AddRange(mapTagCache.GetTagsByType("jpt!"));
			simulationTags.AddRange(mapTagCache.GetTagsByType("obje", true));
			simulationTags.AddRange(mapTagCache.GetTagsByType("proj"));
			simulationTags.AddRange(mapTagCache.GetTagsByType("item", true));

			if (simulationTags.Count > 512)
			{
				DebugLog.WriteLine(DebugLogLevel.Error, $"too many simulation resources, found {simulationTags.Count} but limit is 512");
			}
			else
			{
				// Sorting by datum value makes the table follow datum order rather than the order
				// in which the group queries returned their tags.
				simulationTags.Sort((TagCacheEntry tagA, TagCacheEntry tagB) =>
				{
					return tagA.Datum.datum.CompareTo(tagB.Datum.datum);
				});

				scenario_simulation_definition_table_block[] sdtResources = new scenario_simulation_definition_table_block[simulationTags.Count];
				for (int i = 0; i < simulationTags.Count; i++)
				{
					sdtResources[i] = new scenario_simulation_definition_table_block()
					{
						resource = TagCacheOwner.ReferenceTag(simulationTags[i].GetFullTagPath())
					};
				}
				simulation_definition_table.AddRange(sdtResources);
			}
		}

		/// <summary>
		/// bspIndex must be a valid index into structure_bsps. The result is true only when the bsp
		/// and lightmap references are both set, the lightmap has at least one group, that first
		/// group's bitmap reference is set, and the bsp checksum equals the group's structure
		/// checksum. Every other case returns false.
		/// </summary>
		public bool IsLightmapValidForStructureBsp(int bspIndex)
		{
			if (structure_bsps[bspIndex].structure_bsp.Datum != datum_index.None
				&& structure_bsps[bspIndex].structure_lightmap.Datum != datum_index.None)
			{
				scenario_structure_lightmap_block lightmapInstance = TagCacheOwner.GetTagInstance<scenario_structure_lightmap_block>(structure_bsps[bspIndex].structure_lightmap.Datum);
				if (lightmapInstance.lightmap_groups.Count > 0)
				{
					//  check for invalid group reference
					if (lightmapInstance.lightmap_groups[0].bitmap_group.Datum == datum_index.None)
						return false;

					//  check checksum
					scenario_structure_bsp_block bspInstance = TagCacheOwner.GetTagInstance<scenario_structure_bsp_block>(structure_bsps[bspIndex].structure_bsp.Datum);
					return bspInstance.checksum == lightmapInstance.lightmap_groups[0].structure_checksum;
				}
			}
			return false;
		}

		public int GetBspClusterIndexForPoint(scenario_structure_bsp_block structureBsp, Vector3 point)
		{
			// The search descends from node 0 of the first collision bsp, so collision_bsp must
			// have at least one entry. A result of -1 means the point falls in no leaf, and it is
			// passed back unchanged.
			int finalLeaf = structureBsp.collision_bsp[0].Find3dNodeFromPoint(0, point);
			if (finalLeaf == -1)
				return -1;
			else
				return structureBsp.leaves[finalLeaf].cluster;
		}

		/// <summary>
		/// Every entry of the owning tag cache is visited by index, with both sets passed by
		/// reference. Each call hands back newly created sets.
		/// </summary>
		public void GetWeaponAndVehicleReferences(out HashSet<string> weaponList, out HashSet<string> vehicleList)
		{
			ScenarioReferences refs = new ScenarioReferences();
			refs.weaponTags = new HashSet<string>();
			refs.vehicleTags = new HashSet<string>();

			for (int i = 0; i < TagCacheOwner.Count; i++)
			{
				TagReference_GetWeaponAndVehicleReferences(TagCacheOwner, TagCacheOwner[i], ref refs);
			}

			weaponList = refs.weaponTags;
			vehicleList = refs.vehicleTags;
		}

		public bool PostprocessForImport(TagFileCollection<HEKTagFile> tagCollection, string outputTagDirectory)
		{
			// Only structure_bsps[0] and its lightmap are processed. Both tag files are edited in
			// place. The method returns true on every path that finishes, while a script that
			// cannot be converted makes ConvertMccScriptData throw.
			HEKTagFile bspTf = tagCollection.GetTagFile(TagCacheOwner[structure_bsps[0].structure_bsp.Datum].GetFullTagPath(), TagFileLoadFlags.SkipHEKUpgrade);
			HEKTagFile lightmapTf = tagCollection.GetTagFile(TagCacheOwner[structure_bsps[0].structure_lightmap.Datum].GetFullTagPath());

			scenario_structure_bsp_block srBsp = (scenario_structure_bsp_block)bspTf.TagInstance;
			scenario_structure_lightmap_block srLightmap = (scenario_structure_lightmap_block)lightmapTf.TagInstance;

			// Find matching cluster index
			int associatedClusterInfoIdx = -1;
			// The first cluster-data entry whose bsp path matches this bsp is used, and its bsp
			// reference is cleared as it is claimed. If no entry matches, the index stays -1 and
			// no sound, weather or fog values are copied to the clusters.
			for (int i = 0; i < scenario_cluster_data.Count; i++)
			{
				if (scenario_cluster_data[i].bsp.Datum != datum_index.None && TagCacheOwner[scenario_cluster_data[i].bsp.Datum].GetFullTagPath() == srBsp.GetFullTagPath())
				{
					scenario_cluster_data[i].bsp.Datum = datum_index.None;
					associatedClusterInfoIdx = i;
					break;
				}
			}
			// This counts only clusters that have vertices, and it picks which entry of each
			// cluster-data list a cluster receives.
			int associatedClusterIdx = 0;
			Debug.Assert(srLightmap.lightmap_groups[0].clusters.Count == srBsp.clusters.Count);

			for (int i = 0; i < srLightmap.lightmap_groups[0].clusters.Count; i++)
			{
				// The clone gives the bsp cluster its own section info object instead of sharing
				// the lightmap's block.
				global_geometry_section_info_struct_block storedSectionInfo = TagCloning.CloneBlock(srLightmap.lightmap_groups[0].clusters[i].geometry_info);
				srBsp.clusters[i].section_info = storedSectionInfo;
				Debug.Assert(srLightmap.lightmap_groups[0].clusters[i].cache_data[0].geometry.parts.Count == srBsp.clusters[i].cluster_data[0].section.parts.Count);
				// Part materials are copied from the bsp onto the lightmap by index before the
				// write, so the written geometry carries the bsp's materials. The assert above
				// requires equal part counts.
				for (int j = 0; j < srLightmap.lightmap_groups[0].clusters[i].cache_data[0].geometry.parts.Count; j++)
					srLightmap.lightmap_groups[0].clusters[i].cache_data[0].geometry.parts[j].material = srBsp.clusters[i].cluster_data[0].section.parts[j].material;

				// The writer reads the lightmap's cache_data geometry, so this call must come
				// before that cache_data is cleared further down.
				GeometryWriter.WriteGeometryBlockForBSPGeometry(storedSectionInfo, srBsp.clusters[i].geometry_block_info, srLightmap.lightmap_groups[0].clusters[i].cache_data[0].geometry);

				bspTf.AssignTagReference(srBsp.clusters[i].geometry_block_info.owner_tag, srBsp.GetFullTagPath());

				//  MCC fix: something is wrong with these fields
				// Switch to runtime resources and write correct values
				srBsp.clusters[i].geometry_block_info.block_offset = 0;
				// The lightmap's block info takes runtime-style values: offset -1, no owner tag,
				// runtime datum -1, and the resource and section sizes copied from the bsp's block
				// info after the write.
				srLightmap.lightmap_groups[0].clusters[i].geometry_block_info.block_offset = -1;
				srLightmap.lightmap_groups[0].clusters[i].geometry_block_info.resource_data_size = srBsp.clusters[i].geometry_block_info.resource_data_size;
				srLightmap.lightmap_groups[0].clusters[i].geometry_block_info.section_data_size = srBsp.clusters[i].geometry_block_info.section_data_size;
				srLightmap.lightmap_groups[0].clusters[i].geometry_block_info.owner_tag = (datum_index)uint.MaxValue;
				srLightmap.lightmap_groups[0].clusters[i].geometry_block_info.runtime_geometry_cache_datum = -1;
				srLightmap.lightmap_groups[0].clusters[i].cache_data.Clear();

				srBsp.clusters[i].cluster_data.Clear();
				srBsp.clusters[i].predicted_resources.Clear();

				if (associatedClusterInfoIdx != -1)
				{
					// Clusters with no vertices continue here without taking a cluster-data entry.
					// If cluster 0 is empty and clusters 1 and 2 are not, clusters 1 and 2 take
					// entries 0 and 1. Every non-empty list needs an entry for each cluster that
					// has vertices.
					if (srBsp.clusters[i].section_info.total_vertex_count == 0)
						continue;

					if (scenario_cluster_data[associatedClusterInfoIdx].background_sounds.Count > 0)
						srBsp.clusters[i].background_sound = scenario_cluster_data[associatedClusterInfoIdx].background_sounds[associatedClusterIdx].type;
					if (scenario_cluster_data[associatedClusterInfoIdx].sound_environments.Count > 0)
						srBsp.clusters[i].sound_environment = scenario_cluster_data[associatedClusterInfoIdx].sound_environments[associatedClusterIdx].type;
					if (scenario_cluster_data[associatedClusterInfoIdx].weather_properties.Count > 0)
						srBsp.clusters[i].weather = scenario_cluster_data[associatedClusterInfoIdx].weather_properties[associatedClusterIdx].type;
					if (scenario_cluster_data[associatedClusterInfoIdx].atmospheric_fog_properties.Count > 0)
						srBsp.clusters[i].scenario_atmospheric_fog_index = (byte)scenario_cluster_data[associatedClusterInfoIdx].atmospheric_fog_properties[associatedClusterIdx].type;

					associatedClusterIdx += 1;
				}
			}

			// Copy over poop geometry block and clear unneeded data
			Debug.Assert(srLightmap.lightmap_groups[0].poop_definitions.Count == srBsp.instanced_geometries_definitions.Count);
			for (int i = 0; i < srLightmap.lightmap_groups[0].poop_definitions.Count; i++)
			{
				// The clone matters here. The lightmap's compression_info is cleared further down,
				// and with a shared object that would also empty the bsp's copy.
				global_geometry_section_info_struct_block storedSectionInfo = TagCloning.CloneBlock(srLightmap.lightmap_groups[0].poop_definitions[i].geometry_info);
				srBsp.instanced_geometries_definitions[i].render_info.section_info = storedSectionInfo;

				Debug.Assert(srLightmap.lightmap_groups[0].poop_definitions[i].cache_data[0].geometry.parts.Count == srBsp.instanced_geometries_definitions[i].render_info.render_data[0].section.parts.Count);
				for (int j = 0; j < srLightmap.lightmap_groups[0].poop_definitions[i].cache_data[0].geometry.parts.Count; j++)
					srLightmap.lightmap_groups[0].poop_definitions[i].cache_data[0].geometry.parts[j].material = srBsp.instanced_geometries_definitions[i].render_info.render_data[0].section.parts[j].material;

				GeometryWriter.WriteGeometryBlockForBSPGeometry(storedSectionInfo, srBsp.instanced_geometries_definitions[i].render_info.geometry_block_info, srLightmap.lightmap_groups[0].poop_definitions[i].cache_data[0].geometry);

				bspTf.AssignTagReference(srBsp.instanced_geometries_definitions[i].render_info.geometry_block_info.owner_tag, srBsp.GetFullTagPath());

				// Switch to runtime resources and write correct values
				srBsp.instanced_geometries_definitions[i].render_info.geometry_block_info.block_offset = 0;
				// The same runtime-style values as for the clusters are written to each instanced
				// geometry's lightmap block info.
				srLightmap.lightmap_groups[0].poop_definitions[i].geometry_block_info.block_offset = -1;
				srLightmap.lightmap_groups[0].poop_definitions[i].geometry_block_info.resource_data_size = srBsp.instanced_geometries_definitions[i].render_info.geometry_block_info.resource_data_size;
				srLightmap.lightmap_groups[0].poop_definitions[i].geometry_block_info.section_data_size = srBsp.instanced_geometries_definitions[i].render_info.geometry_block_info.section_data_size;
				srLightmap.lightmap_groups[0].poop_definitions[i].geometry_block_info.owner_tag = (datum_index)uint.MaxValue;
				srLightmap.lightmap_groups[0].poop_definitions[i].geometry_block_info.runtime_geometry_cache_datum = -1;

				srLightmap.lightmap_groups[0].poop_definitions[i].geometry_info.compression_info.Clear();
				srLightmap.lightmap_groups[0].poop_definitions[i].cache_data.Clear();

				srBsp.instanced_geometries_definitions[i].render_info.render_data.Clear();

				if (srBsp.instanced_geometries_definitions[i].bsp_physics.Count > 0)
				{
					// Every physics entry of this instanced geometry gets its _noNameField1 set to
					// None.
					for (int j = 0; j < srBsp.instanced_geometries_definitions[i].bsp_physics.Count; j++)
						srBsp.instanced_geometries_definitions[i].bsp_physics[j]._noNameField1 = datum_index.None;
				}
			}

			// Only the first water definition is given the bsp as owner and an
			// owner_tag_section_offset of -8.
			if (srBsp.water_definitions.Count > 0)
			{
				bspTf.AssignTagReference(srBsp.water_definitions[0].geometry_block_info.owner_tag, srBsp.GetFullTagPath());
				srBsp.water_definitions[0].geometry_block_info.owner_tag_section_offset = -8;
			}

			// Decorators aka Grass
			if (srBsp.decorators1.Count > 0)
			{
				// Only the first decorator entry's cache blocks are handled. For each block, the
				// resources are emptied before the write, cache_block_data[0] is written, and the
				// data is then cleared. The assert requires at least one data block.
				for (int i = 0; i < srBsp.decorators1[0].cache_blocks.Count; i++)
				{
					decorator_cache_block_block cacheBlock = srBsp.decorators1[0].cache_blocks[i];
					cacheBlock.geometry_block_info.resources.Clear();
					Debug.Assert(cacheBlock.cache_block_data.Count > 0);
					GeometryWriter.WriteGeometryBlockForBSPDecorators(cacheBlock.geometry_block_info, cacheBlock.cache_block_data[0]);
					bspTf.AssignTagReference(cacheBlock.geometry_block_info.owner_tag, srBsp.GetFullTagPath());
					cacheBlock.cache_block_data.Clear();
				}
			}

			// Pathfinding data for classic geometry
			if (ai_pathfinding_data.Count > 0)
			{
				// Only the first pathfinding entry moves into the bsp. The scenario's list is then
				// emptied, so any further entries are dropped.
				srBsp.pathfinding_data.Add(ai_pathfinding_data[0]);
				ai_pathfinding_data.Clear();
			}

			// Sound related data
			srBsp.background_sound_palette.Clear();
			srBsp.sound_environment_palette.Clear();
			TagCloning.CopyTagBlockContents(background_sound_palette, TagCacheOwner, StringIdCache, srBsp.background_sound_palette, srBsp.TagCacheOwner, srBsp.StringIdCache);
			TagCloning.CopyTagBlockContents(sound_environment_palette, TagCacheOwner, StringIdCache, srBsp.sound_environment_palette, srBsp.TagCacheOwner, srBsp.StringIdCache);

			// Remove unneeded MCC data
			srBsp.import_info.Clear();
			srBsp.errors.Clear();
			srBsp.leaf_map_leaves.Clear();
			srBsp.leaf_map_connections.Clear();

			// Tag has been fixed up for Xbox
			srLightmap.lightmap_groups[0].flags |= structure_lightmap_group_block.b_flags.postprocessed;

			// Parent the truecolor bitmap to the SBSP
			string altPath = srLightmap.TagCacheOwner[srLightmap.lightmap_groups[0].bitmap_group.Datum].GetFullTagPath().Replace("_truecolor", "");
			lightmapTf.AssignTagReference(srLightmap.lightmap_groups[0].bitmap_group.Datum, altPath);

			for (int k = 0; k < srLightmap.lightmap_groups[0].geometry_buckets.Count; k++)
			{
				// Each bucket is written first and has its raw_vertices cleared afterwards,
				// because the writer is given the bucket itself.
				GeometryWriter.WriteGeometryBlockForLightmapGeometryBucket(srLightmap.lightmap_groups[0].geometry_buckets[k]);

				lightmapTf.AssignTagReference(srLightmap.lightmap_groups[0].geometry_buckets[k].geometry_block_info.owner_tag, srLightmap.GetFullTagPath());

				srLightmap.lightmap_groups[0].geometry_buckets[k].raw_vertices.Clear();
			}

			// Remove unneeded references
			for (int i = 0; i < structure_bsp_lighting.Count; i++)
				structure_bsp_lighting[i].bsp.Datum = datum_index.None;

			decorators.Clear();

			// Convert script data to Xbox format
			ConvertMccScriptData();

			source_files.Clear();

			// Always add these in to multiplayer scenarios (needed for Xbox)
			if (type == e_type.multiplayer)
			{
				// Together these two checks make sure level_data[0].multiplayer_level_data exists.
				// Any blank block added here is reported with a warning.
				if (level_data.Count == 0)
				{
					level_data.AddNewBlock();
					DebugLog.WriteLine(DebugLogLevel.Warning, "no level data block was found in the scenario, a blank one has been added but needs to be populated by hand");
				}

				if (level_data[0].multiplayer_level_data.Count == 0)
				{
					level_data[0].multiplayer_level_data.AddNewBlock();
					DebugLog.WriteLine(DebugLogLevel.Warning, "no multiplayer level data block was found in the scenario, a blank one has been added but needs to be populated by hand");
				}
			}

			return true;
		}

		/// <summary>
		/// This is a single pass over the syntax datums. It rewrites external-global references and
		/// function-call indices, and it leaves every other node as it is. A node that cannot be
		/// mapped throws, which stops the conversion with earlier datums already changed.
		/// </summary>
		private void ConvertMccScriptData()
		{
			// build unit seats block based on existing weapon block data
			hs_unit_seats.Clear();

			// A call's name node is marked together with the call, so the pass skips it when it
			// reaches that index later.
			bool[] syntaxDatumIsProcessed = new bool[hs_syntax_datums.Count];
			int fixCount = 0;

			for (int i = 0; i < hs_syntax_datums.Count; i++)
			{
				// don't process datums twice (nop datums will be skipped too)
				if (syntaxDatumIsProcessed[i])
					continue;

				syntax_datum_block datum = hs_syntax_datums[i];

				// process expressions
				if (datum.datum_header != 0)
				{
					// only expressions within the valid type range are processed
					if (datum.type >= (short)hs_globals_block.e_type.ai_line && datum.type <= (short)hs_globals_block.e_type.begin_random)
					{
						// hs_syntax bit flags BUILD_IMPORT_DATA / IMPORT_DATA_TRANSLATE_NAMES
						// converts to xbox name bit flags: BUILD_FROM_MCC_NAMES / MCC_NAMES_COMPLETE
						if (BitUtilities.HasFlags(datum.flags, 4))
						{
							// For an external global, the low 15 bits are replaced with the mapped
							// Xbox index and the higher bits are kept. For example, 0x8005 with a
							// mapped index of 12 becomes 0x800C. Local variable references are
							// left as they are.
							if (BitUtilities.HasFlags(datum.source_offset, 0x0000_8000))
							{
								// script global index
								string name = ScriptDecompiler.GetScriptString(this, datum.data);
								if (!ScriptingMcc.MccToXboxExternalVariableLookupDictionary.ContainsKey(name) || ScriptingMcc.MccToXboxExternalVariableLookupDictionary[name] == -1)
								{
									throw new NotSupportedException($"No known mapping from MCC external variable '{name}' to Xbox exists");
								}

								datum.source_offset = (datum.source_offset & ~0x7FFF) | (ScriptingMcc.MccToXboxExternalVariableLookupDictionary[name] & 0x7FFF);
								syntaxDatumIsProcessed[i] = true;
								fixCount++;
							}
							else
							{
								// local variable index
								continue;
							}
						}
						// call function
						else if (!BitUtilities.HasFlags(datum.flags, 1) && !BitUtilities.HasFlags(datum.flags, 2))
						{
							if (datum.source_offset == -1)
							{
								throw new Exception($"Script function call doesn't have child nodes");
							}

							// The low 16 bits of source_offset index the call's first child. That
							// child must be a String node holding the function name, and its
							// offset must lie inside the string data.
							syntax_datum_block functionDatum = hs_syntax_datums[datum.source_offset & 0xFFFF];

							if (functionDatum.type != (short)hs_globals_block.e_type.String)
							{
								throw new Exception($"Script function call child node has invalid type '{(hs_globals_block.e_type)functionDatum.type}'");
							}

							if (functionDatum.data < 0 || functionDatum.data > script_string_data.Data.Length)
							{
								throw new Exception($"Script function call child node has invalid string offset {functionDatum.data}");
							}

							// update syntax data
							int operatorFlags = IndexFromDatum(datum);
							string functionName = ScriptDecompiler.GetScriptString(this, functionDatum.data);
							int xboxFunctionIndex = ScriptExpressionIndexFromFunctionNameAndArgCount(functionName, operatorFlags);

							if (xboxFunctionIndex == -1)
							{
								throw new Exception($"MCC script function '{functionName}' not supported on xbox");
							}

							// The call node and its name node both store the Xbox function index.
							datum.script_index_function_index_constant_type_union = (short)xboxFunctionIndex;
							functionDatum.script_index_function_index_constant_type_union = (short)xboxFunctionIndex;

							syntaxDatumIsProcessed[i] = true;
							syntaxDatumIsProcessed[datum.source_offset & 0xFFFF] = true;
							fixCount++;
						}
					}
				}
			}

			Debug.WriteLine($"Fixed {fixCount} script datums");
			ValidateScriptSyntaxTree();
		}

		/// <summary>
		/// This only writes Debug output and counts errors; it changes no data and throws nothing.
		/// Each datum goes to one branch: type out of range (String nodes are allowed), global
		/// declaration (flag 1), function call (neither flag 1 nor 2), or script call (flag 2).
		/// </summary>
		private void ValidateScriptSyntaxTree()
		{
			int errCount = 0;
			for (int i = 0; i < hs_syntax_datums.Count; i++)
			{
				syntax_datum_block datum = hs_syntax_datums[i];

				// don't process NOP datums
				if (datum.datum_header == 0)
					continue;

				// special expression types during decompilation
				bool isGlobalDeclaration = BitUtilities.HasFlags(datum.flags, 1);
				bool isGlobalReference = BitUtilities.HasFlags(datum.flags, 4);

				if (datum.type < (short)hs_globals_block.e_type.ai_line || datum.type > (short)hs_globals_block.e_type.begin_random)
				{
					if (datum.type != (short)hs_globals_block.e_type.String)
					{
						Debug.WriteLine($"Syntax datum {i}: invalid type '{(hs_globals_block.e_type)datum.type}'");
						errCount++;
					}
				}
				// process expressions
				else if (isGlobalDeclaration)
				{
					// referenced datums of a global declaration / reference can be strings (names of globals, scripts..)
					if (datum.type >= (short)hs_globals_block.e_type.ai_script || isGlobalReference)
					{
						// check all string data offsets
						if (!IsInCorrectSpaceForGenericStringData(datum.data))
						{
							Debug.WriteLine($"Syntax datum {datum.source_offset}: invalid string offset {datum.data}");
							errCount++;
							continue; // skip as any get_global_type / script_index_function_index_constant_type_union is invalid with a wrong data offset too 
						}
					}

					// determine type for globals being referenced
					hs_globals_block.e_type globalExpType;

					// For a reference, bit 0x8000 of source_offset chooses between the external
					// globals table and the scenario's globals, and the low 15 bits give the
					// index. Otherwise, the type is read from the union field. Passthrough is the
					// only allowed type below ai_line.
					if (isGlobalReference)
					{
						if ((datum.source_offset & 0x8000) != 0)
						{
							// script global index
							int globalIndex = datum.source_offset & 0x7FFF;
							if (globalIndex >= Scripting.hs_external_globals.Length)
							{
								Debug.WriteLine($"Syntax datum {i}: invalid global variable index {globalIndex}");
								errCount++;
								continue; // skip as get_global_type is invalid then
							}

							globalExpType = Scripting.hs_external_globals[globalIndex].type;
						}
						else
						{
							// local variable index
							int variableIndex = datum.source_offset & 0x7FFF;
							if (variableIndex >= globals.Count)
							{
								Debug.WriteLine($"Syntax datum {i}: invalid script global index {variableIndex}");
								errCount++;
								continue;
							}

							globalExpType = globals[variableIndex].type;
						}
					}
					else
					{
						globalExpType = (hs_globals_block.e_type)datum.script_index_function_index_constant_type_union;
					}

					if ((globalExpType < hs_globals_block.e_type.ai_line &&
						globalExpType != hs_globals_block.e_type.passthrough) ||
						globalExpType > hs_globals_block.e_type.begin_random)
					{
						Debug.WriteLine($"Syntax datum {i}: references global with invalid type {globalExpType}");
						errCount++;
						continue;
					}
				}
				else if (!BitUtilities.HasFlags(datum.flags, 2))
				{
					if (datum.source_offset == -1)
					{
						Debug.WriteLine($"Syntax datum {i}: function call node has no child node");
						errCount++;
						continue;
					}

					syntax_datum_block funcNameDatum = hs_syntax_datums[datum.source_offset & 0xFFFF];

					// A child of the wrong type is only logged. Checking of this node goes on with
					// its string offset.
					if (funcNameDatum.type != (short)hs_globals_block.e_type.String)
					{
						Debug.WriteLine($"Syntax datum {datum.source_offset}: function call child node invalid type '{(hs_globals_block.e_type)funcNameDatum.type}'");
					}

					if (!IsInCorrectSpaceForGenericStringData(funcNameDatum.data))
					{
						Debug.WriteLine($"Syntax datum {datum.source_offset}: function call child node has invalid string offset {funcNameDatum.data}");
						errCount++;
						continue;
					}

					// This uses the same argument count and lookup as the conversion, so a
					// converted call must store exactly the index this lookup returns.
					int operatorFlags = IndexFromDatum(datum);
					string funcName = ScriptDecompiler.GetScriptString(this, funcNameDatum.data);
					int funcIndex = ScriptExpressionIndexFromFunctionNameAndArgCount(funcName, operatorFlags);

					if (funcIndex == -1)
					{
						Debug.WriteLine($"Syntax datum {i}: function call node references unknown function '{funcName}'");
						errCount++;
						continue;
					}
					if (datum.script_index_function_index_constant_type_union != funcIndex)
					{
						Debug.WriteLine($"Syntax datum {i}: function call node has incorrect function index {datum.script_index_function_index_constant_type_union} != {funcIndex}");
						errCount++;
						continue;
					}

					hs_globals_block.e_type funcExpType = Scripting.hs_function_table[funcIndex].return_type;
					if ((funcExpType < hs_globals_block.e_type.ai_line &&
						funcExpType != hs_globals_block.e_type.passthrough) ||
						funcExpType > hs_globals_block.e_type.begin_random)
					{
						Debug.WriteLine($"Syntax datum {i}: function '{Scripting.hs_function_table[funcIndex].name}' has invalid return type");
						errCount++;
						continue;
					}
				}
				else
				{
					// decompiler will print "object index {script_index_function_index_constant_type_union}" if its not a script
					if (datum.script_index_function_index_constant_type_union < 0
						|| datum.script_index_function_index_constant_type_union >= scripts.Count)
					{
						Debug.WriteLine($"Syntax datum {i}: invalid script index {datum.script_index_function_index_constant_type_union}");
						errCount++;
						continue;
					}

					hs_scripts_block script = scripts[datum.script_index_function_index_constant_type_union];

					// the reason why this is important is that only scripts can be executed
					if (script.script_type != hs_scripts_block.e_script_type.@static
						&& script.script_type != hs_scripts_block.e_script_type.stub)
					{
						Debug.WriteLine($"Syntax datum {i}: script call node references script with incorrect type ({script.name.AsString()})");
						errCount++;
						continue;
					}
				}
			}

			Debug.WriteLine($"Found {errCount} errors in script datums");
		}
		#region ISceneObject Members

		public bool SetActiveBsp(RenderManager manager, TagCache tagCache, int bspIndex)
		{
			// All spawn draw flags are reset first. ActiveBspIndex is set before the bsp instance
			// is fetched, so it stays changed even when the method returns false. The camera is
			// placed only after the bsp graphics are initialized successfully.
			for (int i = 0; i < DrawScenarioPaletteSpawnFlags.Length; i++)
			{
				DrawScenarioPaletteSpawnFlags[i] = false;
			}

			// Only an H2X cache map is told about the bsp change.
			if (tagCache.Owner is H2XCacheMap)
			{
				((H2XCacheMap)tagCache.Owner).SetActiveBsp(bspIndex);
			}

			// Since BSPs are handled on a file basis in general
			// we have to reload all tags that reference 
			// information from the BSPs

			ActiveBspIndex = bspIndex;

			// No BSP loaded
			scenario_structure_bsp_block sr_bsp = TagCacheOwner.GetTagInstance<scenario_structure_bsp_block>(structure_bsps[ActiveBspIndex].structure_bsp.Datum);
			if (sr_bsp == null)
			{
				return false;
			}

			scenario_structure_lightmap_block sr_lightmap = TagCacheOwner.GetTagInstance<scenario_structure_lightmap_block>(structure_bsps[ActiveBspIndex].structure_lightmap.Datum);

			// Initialize BSP graphics
			if (!sr_bsp.InitializeGraphics(manager, sr_lightmap))
				return false;

			SetInitialCameraPosition(manager);

			return true;
		}
		public bool InitializeGraphics(RenderManager manager, params object[] args)
		{
			// If BeginInitialization declines, the method returns true without doing anything.
			// Every later failure returns the value of EndInitialization(false).
			if (!RenderState.BeginInitialization())
				return true;

			TagCache mapTagCache = TagCacheOwner;

			if (!SetActiveBsp(manager, mapTagCache, 0))
				return RenderState.EndInitialization(false);

			for (int i = 0; i < skies.Count; i++)
			{
				sky_block skyBlock = TagCacheOwner.GetTagInstance<sky_block>(skies[i].sky.Datum);
				if (skyBlock != null)
				{
					render_model_block renderModelBlock = skyBlock.TagCacheOwner.GetTagInstance<render_model_block>(skyBlock.render_model.Datum);
					if (renderModelBlock != null)
					{
						if (!renderModelBlock.InitializeGraphics(manager, null))
							return RenderState.EndInitialization(false);
					}
				}
			}

			InitializePaletteSpawns(scenery, "scenery", manager);
			InitializePaletteSpawns(bipeds, "bipeds", manager);
			InitializePaletteSpawns(vehicles, "vehicles", manager);
			InitializePaletteSpawns(equipment, "equipment", manager);
			InitializePaletteSpawns(weapons, "weapons", manager);
			InitializePaletteSpawns(machines, "machines", manager);
			InitializePaletteSpawns(controls, "controls", manager);
			InitializePaletteSpawns(crates, "crates", manager);

			for (int i = 0; i < player_starting_locations.Count; i++)
			{
				player_starting_locations[i].InitializeGraphics(manager, this);
			}

			for (int i = 0; i < netgame_flags.Count; i++)
			{
				netgame_flags[i].InitializeGraphics(manager);
			}

			// A new hill object replaces every slot of netgameHills on each call.
			for (int i = 0; i < netgameHills.Length; i++)
			{
				netgameHills[i] = new ScenarioNetgameHill(i);
				netgameHills[i].InitializeGraphics(manager, this);
			}

			for (int i = 0; i < netgame_equipment.Count; i++)
			{
				if (!netgame_equipment[i].InitializeGraphics(manager, this))
					return RenderState.EndInitialization(false);
			}
			// Initialize Decorator Graphics
			for (int i = 0; i < decorator_palette.Count; i++)
			{
				decorator_set_block ds = TagCacheOwner.GetTagInstance<decorator_set_block>(decorator_palette[i].decorator_set.Datum);
				if (ds != null)
				{
					if (!ds.InitializeGraphics(manager))
					{
						return RenderState.EndInitialization(false);
					}
				}
			}

			// Init AI Squad and Zone Graphics
			for (int i = 0; i < squads.Count; i++)
			{
				if (!squads[i].InitializeGraphics(manager))
					return RenderState.EndInitialization(false);
			}
			for (int i = 0; i < zones.Count; i++)
			{
				if (!zones[i].InitializeGraphics(manager))
					return RenderState.EndInitialization(false);
			}

			// Register tag block notifications
			squads.RegisterSubscriber((tagBlock, notification, _args) =>
			{
				TagBlockNotificationReceived(NotificationTagBlock.AiSquads, tagBlock, notification, _args);
			});
			zones.RegisterSubscriber((tagBlock, notification, _args) =>
			{
				TagBlockNotificationReceived(NotificationTagBlock.AiZones, tagBlock, notification, _args);
			});

			return RenderState.EndInitialization(true);
		}
		#endregion
	}
}
