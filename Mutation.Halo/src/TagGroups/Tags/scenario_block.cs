/*
 * Declares the scenario tag's top-level fields and the two passes that run around compiling it
 * into a map. PreprocessForCompilation clears the datum handles of scenario resource references.
 * It also moves the text of each string-typed script datum into the string id cache and stores the
 * returned id in source_offset. PostprocessForCompilation fills predicted bitmap resources for
 * main menus, sets palette object types and lets each bsp postprocess itself. It then computes AI
 * firing position clusters, sectors and area occupancy per bsp, defaults player start bsp indices,
 * makes sure multiplayer level data blocks exist, and adds unit seats to the script datums.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using GameToolsDotNet.Rendering.Interfaces;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;
using Mutation.Halo.Utilities;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.Cache;
using Mutation.Halo.Debugging;
using SharpDX;

using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.Geometry;
using Mutation.Halo.TagGroups.Code.Misc;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagGroupDefinition(992, 992, 1476, 2, "scnr", "", "scenario")]
    [TagBlockDefinition(992, 992, 1476, 2, 4, 1)]
    public partial class scenario_block : TagInstance, IRenderable, IPickableObject
    {
        public const int kGroupTag = 1935896178;

        [EditorMarkUp(EditorMarkUpFlags.None, "type")]
        public e_type type;

        [EditorMarkUp(EditorMarkUpFlags.None, "flags")]
        public b_flags flags;

        [EditorMarkUp(EditorMarkUpFlags.None, "local north")]
        public float local_north;

        /// <summary>
        /// Thirty-two int fields, salt through salt31, all share this same read-only, advanced
        /// editor label.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt1;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt2;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt3;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt4;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt5;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt6;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt7;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt8;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt9;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt10;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt11;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt12;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt13;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt14;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt15;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt16;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt17;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt18;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt19;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt20;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt21;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt22;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt23;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt24;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt25;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt26;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt27;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt28;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt29;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt30;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "salt")]
        public int salt31;

        public void PreprocessForCompilation(StringIdCache stringIdCache)
        {
            // Every resource reference datum is set to ~0U, all bits set. The bsp loop in
            // PostprocessForCompilation treats that same value as an empty reference.
            for (int i = 0; i < scenario_resources.Count; i++)
            {
                for (int j = 0; j < scenario_resources[i].references.Count; j++)
                    scenario_resources[i].references[j].reference.Datum = (datum_index)~0U;

                for (int k = 0; k < scenario_resources[i].script_source.Count; k++)
                    scenario_resources[i].script_source[k].reference.Datum = (datum_index)~0U;

                for (int l = 0; l < scenario_resources[i].ai_resources.Count; l++)
                    scenario_resources[i].ai_resources[l].reference.Datum = (datum_index)~0U;
            }

            for (int i = 0; i < hs_syntax_datums.Count; i++)
            {
                // Only String datums are read, using their data field as an offset into
                // script_string_data.
                if (hs_syntax_datums[i].type != e_syntax_datum_type.String)
                    continue;

                string stringValue = "";
                // Bytes are read from that offset up to the first zero byte, one char per byte;
                // the bytes 'a', 'b', 0 give "ab".
                for (int x = hs_syntax_datums[i].data; script_string_data.Data[x] != 0; x++)
                    stringValue += ((char)script_string_data.Data[x]).ToString();

                // After this, source_offset holds the string id that the cache returns for the
                // text, not a source position.
                hs_syntax_datums[i].source_offset = (int)stringIdCache.Add(stringValue);
            }
        }

        public void PostprocessForCompilation(TagCache mapTagCache, List<(string, List<string>)> unitSeatsList)
        {
            // Add predicted resources in main menu (used to get bitmaps in shouldertext shader to work)
            if (type == e_type.main_menu)
            {
                // For main menu scenarios the predicted resources are rebuilt from scratch. Every
                // bitmap tag in the map cache is referenced through this tag's cache, and each of
                // its bitmaps is added by index, so a tag with 3 bitmaps adds entries 0, 1 and 2.
                predicted_resources.Clear();

                var bitmapTags = mapTagCache.GetTagsByType((GroupTag)"bitm", false);

                for (int i = 0; i < bitmapTags.Length; i++)
                {
                    // This cast requires TagCacheOwner to be a TagDependencyCache; any other owner
                    // type throws InvalidCastException.
                    var depTag = ((TagDependencyCache)TagCacheOwner).ReferenceTag(bitmapTags[i].GetFullTagPath());
                    var tag = mapTagCache.GetTagInstance<bitmap_block>(bitmapTags[i].Datum, SerializationFlags.None);

                    for (int j = 0; j < tag.bitmaps.Count; j++)
                        predicted_resource_block.AddPredictedResource(
                            predicted_resources,
                            predicted_resource_block.e_type.bitmap, depTag, (short)j);
                }
            }

            // Each call pairs a palette block with the spawn block placed from it, together with a
            // text label.
            SetPaletteBlockObjectTypes("biped", biped_palette, bipeds);
            SetPaletteBlockObjectTypes("vehicle", vehicle_palette, vehicles);
            SetPaletteBlockObjectTypes("weapon", weapon_palette, weapons);
            SetPaletteBlockObjectTypes("equipment", equipment_palette, equipment);
            SetPaletteBlockObjectTypes("scenery", scenery_palette, scenery);
            SetPaletteBlockObjectTypes("machine", machine_palette, machines);
            SetPaletteBlockObjectTypes("control", control_palette, controls);
            SetPaletteBlockObjectTypes("light fixtures", light_fixtures_palette, light_fixtures);
            SetPaletteBlockObjectTypes("sound scenery", sound_scenery_palette, sound_scenery);
            SetPaletteBlockObjectTypes("crate", crate_palette, crates);
            SetPaletteBlockObjectTypes("creature", creature_palette, creatures);

            for (int i = 0; i < structure_bsps.Count; i++)
            {
                // Entries without a bsp reference are skipped, so zones that point at them are
                // never processed.
                if (structure_bsps[i].structure_bsp.Datum == (datum_index)~0U)
                    continue;

                scenario_structure_bsp_block bspInstance = TagCacheOwner.GetTagInstance<scenario_structure_bsp_block>(structure_bsps[i].structure_bsp.Datum, SerializationFlags.None);
                // Each bsp postprocesses itself, given this scenario and its index, before the
                // zones that use it are handled.
                bspInstance.PostprocessForCompilation(this, i, mapTagCache);

                for (int j = 0; j < zones.Count; j++)
                {
                    // A zone without manual_bsp_index is forced to bsp 0, and the assert expects
                    // this only in single-bsp scenarios. The step repeats on every pass of the bsp
                    // loop and writes the same value each time.
                    if (!zones[j].flags.HasFlag(zone_block.b_flags.manual_bsp_index))
                    {
                        zones[j].manual_bsp = 0;
                        Debug.Assert(structure_bsps.Count == 1);
                    }

                    // Zones that belong to another bsp wait for that bsp's pass of the outer loop.
                    if (zones[j].manual_bsp != i)
                        continue;

                    // Setup runtime ai data
                    zones[j].PostprocessForCompilation(i);

                    // Update firing positions
                    for (int x = 0; x < zones[j].firing_positions.Count; x++)
                    {
                        // The cluster index is the bsp cluster that contains the firing position,
                        // narrowed to short.
                        zones[j].firing_positions[x].cluster_index = (short)GetBspClusterIndexForPoint(bspInstance, zones[j].firing_positions[x].position__local.ToVector3());

                        // A firing position with any reference frame other than -1 aborts the
                        // whole postprocess.
                        if (zones[j].firing_positions[x].reference_frame != -1)
                            throw new Exception("Ai references frames not supported");

                        // Get and set firing position sector index, used for hs command 'ai_firing_position_sector'
                        Vector3 point = zones[j].firing_positions[x].position__local.ToVector3();
                        Vector3 direction = MathUtilities.EulerAngle2dToVector3(zones[j].firing_positions[x].normal);

                        // The sector is found through the first pathfinding data block, by
                        // hit-testing from the point along the direction built from the 2D euler
                        // normal. A result of -1 is logged but still stored.
                        int sector = bspInstance.pathfinding_data[0].CalculateAiSectorIndex(bspInstance, point, direction, out CollisionHitTestResult hit);
                        if (sector == -1)
                        {
                            DebugLog.WriteLine(DebugLogLevel.Error, $"Hit test failed for firing pos {x} in zone {j}");
                        }

                        zones[j].firing_positions[x].sector_index = sector;

                        // Set firing positions cluster occupancy for its area
                        if (zones[j].firing_positions[x].area == -1)
                        {
                            DebugLog.WriteLine(DebugLogLevel.Warning, $"Firing position {x} in zone {j} ({zones[j].name.AsString()}) found with area index NONE");
                        }
                        else if (!(zones[j].firing_positions[x].area < zones[j].areas.Count))
                        {
                            // An area at or past areas.Count is reset; with 4 areas, an index of 4
                            // becomes -1.
                            DebugLog.WriteLine(DebugLogLevel.Warning, $"Firing position {x} in zone {j} ({zones[j].name.AsString()}) found with invalid area index, resetting to NONE");
                            zones[j].firing_positions[x].area = -1;
                        }
                        else
                        {
                            int area = zones[j].firing_positions[x].area;
                            // A valid area marks the firing position's cluster as occupied.
                            zones[j].areas[area].SetAreaClusterOccupancy(zones[j].firing_positions[x].cluster_index);
                        }
                    }
                }
            }

            // Reset indices to default if they were not included in MOSES
            for (int i = 0; i < player_starting_locations.Count; i++)
            {
                // A start with bsp_index -1 is moved to bsp 0, which also makes it a candidate for
                // SetInitialCameraPosition while bsp 0 is active.
                if (player_starting_locations[i].bsp_index == -1)
                    player_starting_locations[i].bsp_index = 0;
            }

            // Multiplayer scenarios need a net code to detect changes. Otherwise we get an out of sync error.
            if (type == e_type.multiplayer)
            {
                // Multiplayer scenarios get at least one level_data block, and its first block
                // gets at least one multiplayer_level_data block. Each is added blank with a
                // warning.
                if (level_data.Count == 0)
                {
                    level_data.AddNewBlock();
                    DebugLog.WriteLine(DebugLogLevel.Warning, "no level data block was found in the scenario, a blank one with default values will be added");
                }
                if (level_data[0].multiplayer_level_data.Count == 0)
                {
                    level_data[0].multiplayer_level_data.AddNewBlock();
                    DebugLog.WriteLine(DebugLogLevel.Warning, "no multiplayer level data block was found in the scenario, a blank one with default values will be added");
                }
            }

            // Add unit seats to hs syntax datums, ordered by the order they show up in the unit hs object block
            BuildHsUnitSeats(unitSeatsList);
        }
    }
}
