/*
 * Draws the scenario-object sections of an ImGui tree panel: player starting locations, netgame
 * flags, netgame equipment and AI squads and zones. Each section has a header checkbox that shows
 * a mixed state when only some of its draw flags are set, and sets or clears all of them when
 * clicked. Inside each header, entries are grouped under their own checkbox and tree node.
 * Double-clicking an entry calls GotoLookAtSpawn with that block element, and AI entries add to or
 * remove from the scenario's selected squad and zone indices. The draw-flag arrays are passed by
 * reference, so changes made here reach the caller's arrays.
 */
using ImGuiNET;
using System;
using System.Collections.Generic;
using System.Linq;
using SharpDX.DXGI;
using SharpDX.Mathematics.Interop;

using Mutation.Halo.Cache;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Tags;


namespace Prometheus.Rendering
{
    public partial class PrometheusUIRenderer : PrometheusRenderer
    {
        /// <summary>
        /// Lists starting locations of the active BSP grouped by team; playerLocationDrawFlags
        /// holds one flag per team, in the same order as the team names below.
        /// </summary>
        private void DrawPlayerStartingLocations(tag_block<scenario_players_block> startingLocations, ref bool[] playerLocationDrawFlags)
        {
            string[] playerStartingLocationTeams = { "Red Team", "Blue Team", "Yellow Team", "Green Team", "Purple Team", "Orange Team", "Brown Team", "Pink Team", "Neutral Team" };
            string[] playerStartingLocationGameTypeNames = { "", "Capture the Flag", "Slayer", "Oddball", "King of the Hill", "Race", "Headhunter", "Juggernaut", "Territories", "", "", "", "All Game Types", "All Except CTF", "All Except CTF & Race" };
            string[] playerStartingLocationPlayerTypes = { "Masterchief", "Dervish", "Chief Multiplayer", "Elite Multiplayer" };
            // One list per team of indices into startingLocations; team_designator is the list
            // index, and an element keeps its block index so the double-click can find it again.
            var playerStartingLocationIndices = new List<int>[playerStartingLocationTeams.Length];
            for (int i = 0; i < playerStartingLocationIndices.Length; i++) { playerStartingLocationIndices[i] = new List<int>(); }
            for (int i = 0; i < startingLocations.Count; i++)
            {
                // Starting locations from other BSPs are skipped, so a team node shows only the
                // active BSP's spawns.
                if (startingLocations[i].bsp_index != ActiveScenario.ActiveBspIndex)
                    continue;
                playerStartingLocationIndices[(int)startingLocations[i].team_designator].Add(i);
            }

            // The header checkbox is a tri-state summary: with 3 of 9 team flags set, the
            // mixed-value look is pushed and locationCheckState is false.
            var playerLocationCount = playerLocationDrawFlags.Count(p => p);
            if (playerLocationCount > 0 && playerLocationCount != playerStartingLocationTeams.Length)
                ImGui.PushItemFlag(ImGuiItemFlags.MixedValue, true);
            var locationCheckState = playerLocationCount == playerLocationDrawFlags.Length;
            // A click sets every team flag to the new state, so a mixed header becomes either
            // all-on or all-off.
            if (ImGui.Checkbox("##player_starting_locations.chk", ref locationCheckState))
            {
                for (int i = 0; i < playerLocationDrawFlags.Length; i++)
                    playerLocationDrawFlags[i] = locationCheckState;
            }
            ImGui.SameLine();
            // This repeats the push condition with the count taken before the click, so the pop
            // matches the push even if the click changed the flags.
            if (playerLocationCount > 0 && playerLocationCount != playerStartingLocationTeams.Length)
                ImGui.PopItemFlag();

            // The x position after SameLine is where the header's tree label starts; each team
            // checkbox is placed there so it lines up under that label.
            var treeDepth = ImGui.GetCursorPosX();
            if (ImGui.TreeNode("Player Starting Locations"))
            {
                for (int i = 0; i < playerStartingLocationTeams.Length; i++)
                {
                    ImGui.SetCursorPosX(treeDepth);
                    ImGui.Checkbox($"##player_starting_location_{i}.chk", ref playerLocationDrawFlags[i]);
                    ImGui.SameLine();
                    var teamTreeDepth = ImGui.GetCursorPosX();
                    // TreePop is called only inside a TreeNode that returned true, as ImGui
                    // requires for open nodes.
                    if (ImGui.TreeNode(playerStartingLocationTeams[i]))
                    {
                        for (int j = 0; j < playerStartingLocationIndices[i].Count; j++)
                        {
                            // The four game-type slots of one starting location, gathered so they
                            // can be joined into one label.
                            var types = new scenario_players_block.e_type_0[]
                            {
                                startingLocations[playerStartingLocationIndices[i][j]].type_0,
                                startingLocations[playerStartingLocationIndices[i][j]].type_1,
                                startingLocations[playerStartingLocationIndices[i][j]].type_2,
                                startingLocations[playerStartingLocationIndices[i][j]].type_3
                            };
                            var typeCollection = "";
                            for (int k = 0; k < types.Length; k++)
                            {
                                // Game-type values whose name is empty are left out of the label;
                                // each value indexes the name array directly.
                                if (playerStartingLocationGameTypeNames[(short)types[k]] == "")
                                    continue;
                                // Names are joined with " | ", so slots holding 1, 2, 0, 0 give
                                // "Capture the Flag | Slayer".
                                typeCollection += $"{(typeCollection.Length > 0 ? " | " : "")}{playerStartingLocationGameTypeNames[(short)types[k]]}";
                            }

                            // Leaf entries sit 22 pixels right of their team's tree label.
                            ImGui.SetCursorPosX(teamTreeDepth + 22f);
                            // Text after "##" is not shown by ImGui but forms the item ID, so two
                            // entries with the same visible label still get distinct IDs from
                            // their block index.
                            if (typeCollection.Length > 0)
                                ImGui.Selectable($"{playerStartingLocationPlayerTypes[(short)startingLocations[playerStartingLocationIndices[i][j]].campaign_player_type]} ({typeCollection})##player_starting_location{playerStartingLocationIndices[i][j]}");
                            else
                                ImGui.Selectable($"{playerStartingLocationPlayerTypes[(short)startingLocations[playerStartingLocationIndices[i][j]].campaign_player_type]}##player_starting_location{playerStartingLocationIndices[i][j]}");
                            // Double-clicking a hovered entry calls GotoLookAtSpawn with that
                            // starting location.
                            if (ImGui.IsItemHovered())
                            {
                                if (ImGui.IsMouseDoubleClicked(ImGuiMouseButton.Left))
                                {
                                    GotoLookAtSpawn(startingLocations[playerStartingLocationIndices[i][j]]);
                                }
                            }
                        }
                        ImGui.TreePop();
                    }
                }
                ImGui.TreePop();
            }
        }

        /// <summary>
        /// Lists netgame flags grouped by category; netgameFlagsDrawFlags has one flag per entry of
        /// NetgameFlagCategoryNames, and the category of each flag comes from
        /// NetgameFlagCategoryLookupTable.
        /// </summary>
        private void DrawNetgameFlags(tag_block<scenario_netpoints_block> netgameFlags, ref bool[] netgameFlagsDrawFlags)
        {
            string[] netgameFlagGameTypeNames = { "Flag", "Bomb", "Oddball", "Checkpoint", "Teleporter", "Bin", "Territory", "Hill" };
            string[] netgameFlagTeams = { "Red Team", "Blue Team", "Yellow Team", "Green Team", "Purple Team", "Orange Team", "Brown Team", "Pink Team", "Neutral Team" };

            var flagCount = netgameFlagsDrawFlags.Count(p => p);
            // Mixed state is shown when at least one but fewer than all category flags are set;
            // the same test below keeps push and pop paired.
            if (flagCount > 0 && flagCount < scenario_netpoints_block.NetgameFlagCategoryNames.Length)
                ImGui.PushItemFlag(ImGuiItemFlags.MixedValue, true);
            var flagCheckState = flagCount == netgameFlagsDrawFlags.Length;
            if(ImGui.Checkbox("##netgame_flags.chk", ref flagCheckState))
            {
                for (int i = 0; i < netgameFlagsDrawFlags.Length; i++)
                    netgameFlagsDrawFlags[i] = flagCheckState;
            }
            ImGui.SameLine();
            if (flagCount > 0 && flagCount < scenario_netpoints_block.NetgameFlagCategoryNames.Length) ImGui.PopItemFlag();

            var treeDepth = ImGui.GetCursorPosX();
            if (ImGui.TreeNode("Netgame Flags"))
            {
                var cache = ActiveScenario.TagCacheOwner;
                for (int categoryIndex = 0; categoryIndex < scenario_netpoints_block.NetgameFlagCategoryNames.Length; categoryIndex++)
                {
                    ImGui.SetCursorPosX(treeDepth);
                    ImGui.Checkbox($"##netgame_flag_category{categoryIndex}.chk", ref netgameFlagsDrawFlags[categoryIndex]);
                    ImGui.SameLine();
                    var categoryTreeDepth = ImGui.GetCursorPosX();
                    if (ImGui.TreeNode(scenario_netpoints_block.NetgameFlagCategoryNames[categoryIndex]))
                    {
                        // Per-category running counters that number the flag types that are
                        // labelled by their order in the block instead of by their identifier.
                        var indices = new int[netgameFlagGameTypeNames.Length];
                        for (int i = 0; i < netgameFlags.Count; i++)
                        {
                            // The lookup table turns the flag's type into a category index; only
                            // flags whose category matches the open node are listed under it.
                            var flagIndex = scenario_netpoints_block.NetgameFlagCategoryLookupTable[(int)netgameFlags[i].type];
                            if (flagIndex != categoryIndex)
                                continue;
                            ImGui.SetCursorPosX(categoryTreeDepth + 22f);
                            // The label starts from the name array indexed by category, then a
                            // suffix is added according to the flag's type.
                            var selectableLabel = netgameFlagGameTypeNames[flagIndex];
                            var team = netgameFlagTeams[(int)netgameFlags[i].team_designator];
                            switch(netgameFlags[i].type)
                            {
                                case scenario_netpoints_block.e_type._0_Multiplayer: case scenario_netpoints_block.e_type._2:
                                    selectableLabel += $" {netgameFlags[i].identifier} ({team}) spawn";
                                    break;
                                case scenario_netpoints_block.e_type._4:
                                    // The counter goes up after use, so the first such flag in
                                    // block order is numbered 0, the next 1, and so on.
                                    selectableLabel += $" {indices[flagIndex]++} ({team}) spawn";
                                    break;
                                case scenario_netpoints_block.e_type._1: case scenario_netpoints_block.e_type._3:
                                    selectableLabel += $" {netgameFlags[i].identifier} ({team}) return";
                                    break;
                                case scenario_netpoints_block.e_type._6: case scenario_netpoints_block.e_type._9:
                                    // These two types are numbered with the same per-category
                                    // counter and show no team.
                                    selectableLabel += $" {indices[flagIndex]++}";
                                    break;
                                case scenario_netpoints_block.e_type._10:
                                    selectableLabel += $" {netgameFlags[i].identifier} ({team})";
                                    break;
                                case scenario_netpoints_block.e_type._7:
                                    selectableLabel += $" {netgameFlags[i].identifier} ({team}) source";
                                    break;
                                case scenario_netpoints_block.e_type._8:
                                    selectableLabel += $" {netgameFlags[i].identifier} ({team}) destination";
                                    break;

                                // These eight types show their offset from type 11, so type 11 is
                                // labelled 0 and type 18 is labelled 7.
                                case scenario_netpoints_block.e_type._11: case scenario_netpoints_block.e_type._12:
                                case scenario_netpoints_block.e_type._13: case scenario_netpoints_block.e_type._14:
                                case scenario_netpoints_block.e_type._15: case scenario_netpoints_block.e_type._16:
                                case scenario_netpoints_block.e_type._17: case scenario_netpoints_block.e_type._18:
                                    selectableLabel += $" {(int)netgameFlags[i].type - 11}";
                                    break;
                            }
                            // The hidden ID uses the category and the block index, so flags with
                            // identical labels stay separate items; types not named in the switch
                            // show only the bare category name.
                            ImGui.Selectable($"{selectableLabel}##netgame_flags_category{categoryIndex}.{i}");

                            if (ImGui.IsItemHovered())
                            {
                                if (ImGui.IsMouseDoubleClicked(ImGuiMouseButton.Left))
                                {
                                    // Double-clicking a hovered flag calls GotoLookAtSpawn with
                                    // that flag.
                                    GotoLookAtSpawn(netgameFlags[i]);
                                }
                            }
                        }

                        ImGui.TreePop();
                    }
                }

                ImGui.TreePop();
            }
        }

        /// <summary>
        /// Lists netgame equipment grouped by classification, with netgameDrawFlags holding one
        /// flag per classification name below.
        /// </summary>
        private void DrawNetgameEquipment(tag_block<scenario_netgame_equipment_block> netgameEquipment, ref bool[] netgameDrawFlags)
        {
            string[] netgameEquipmentClassifications = { "Weapon", "Primary Light Land", "Secondary Light Land", "Primary Heavy Land", "Primary Flying", "Secondary Heavy Land", "Primary Turret", "Secondary Turret", "Grenade", "Powerup" };
            var indices = new List<int>[netgameEquipmentClassifications.Length];
            for (int i = 0; i < indices.Length; i++) { indices[i] = new List<int>(); }
            for (int i = 0; i < netgameEquipment.Count; i++)
            {
                // The classification value indexes the per-classification index lists.
                indices[(int)netgameEquipment[i].classification].Add(i);
            }

            var equipmentCount = netgameDrawFlags.Count(p => p);
            if (equipmentCount > 0 && equipmentCount != netgameEquipmentClassifications.Length)
                ImGui.PushItemFlag(ImGuiItemFlags.MixedValue, true);
            var equipmentCheckState = equipmentCount == netgameDrawFlags.Length;
            if (ImGui.Checkbox("##netgame_equipment.chk", ref equipmentCheckState))
            {
                for (int i = 0; i < netgameDrawFlags.Length; i++)
                    netgameDrawFlags[i] = equipmentCheckState;
            }
            ImGui.SameLine();
            if (equipmentCount > 0 && equipmentCount != netgameEquipmentClassifications.Length) ImGui.PopItemFlag();

            var treeDepth = ImGui.GetCursorPosX();
            if (ImGui.TreeNode("Netgame Equipment"))
            {
                var cache = ActiveScenario.TagCacheOwner;
                for (int i = 0; i < netgameEquipmentClassifications.Length; i++)
                {
                    ImGui.SetCursorPosX(treeDepth);
                    ImGui.Checkbox($"##netgame_equipment_category{i}.chk", ref netgameDrawFlags[i]);
                    ImGui.SameLine();
                    var equipmentTreeDepth = ImGui.GetCursorPosX();
                    if (ImGui.TreeNode(netgameEquipmentClassifications[i]))
                    {
                        for (int j = 0; j < indices[i].Count; j++)
                        {
                            // With no tag referenced, the entry shows "Null" and path stays empty,
                            // which later turns the tooltip off.
                            var path = "";
                            var fileName = "Null";
                            if (netgameEquipment[indices[i][j]].item_vehicle_collection.Datum != datum_index.None)
                            {
                                // Both the full tag path and the file path are read from the cache
                                // with the referenced datum.
                                path = cache[netgameEquipment[indices[i][j]].item_vehicle_collection.Datum].GetFullTagPath();
                                fileName = cache[netgameEquipment[indices[i][j]].item_vehicle_collection.Datum].FilePath;
                                // Keeps only the text after the last backslash: "a\\b\\c" gives
                                // "c", and a path with no backslash is kept whole because
                                // LastIndexOf gives -1.
                                fileName = fileName.Substring(fileName.LastIndexOf("\\") + 1);
                            }

                            ImGui.SetCursorPosX(equipmentTreeDepth + 22f);
                            // The hidden ID uses the classification and the position in its group,
                            // so equal file names remain distinct items.
                            ImGui.Selectable($"{fileName}##netgame_equipment_category{i}.{j}");

                            if (ImGui.IsItemHovered())
                            {
                                if (ImGui.IsMouseDoubleClicked(ImGuiMouseButton.Left))
                                {
                                    GotoLookAtSpawn(netgameEquipment[indices[i][j]]);
                                }

                                // The tooltip with the full tag path is shown only for entries
                                // that reference a tag.
                                if (path != "")
                                {
                                    ImGui.BeginTooltip();
                                    ImGui.Text(path);
                                    ImGui.EndTooltip();
                                }
                            }
                        }

                        ImGui.TreePop();
                    }
                }

                ImGui.TreePop();
            }
        }

        /// <summary>
        /// The AI header checkbox is bound directly to DrawAiSpawns; squads and zones are drawn as
        /// child nodes 22 pixels in from the header label.
        /// </summary>
        private void DrawAICategories()
        {
            ImGui.Checkbox("##ai_spawns.chk", ref ActiveScenario.DrawAiSpawns);
            ImGui.SameLine();
            var treeDepth = ImGui.GetCursorPosX();
            if (ImGui.TreeNode("Ai"))
            {
                ImGui.SetCursorPosX(treeDepth + 22f);
                DrawAiSquads();
                ImGui.SetCursorPosX(treeDepth + 22f);
                DrawAiZones();
                ImGui.TreePop();
            }
        }

        /// <summary>
        /// Lists AI squads as selectables whose selected state comes from SelectedAiSquadIndices.
        /// </summary>
        private void DrawAiSquads()
        {
            // After the squad flag changes, DrawAiSpawns is recomputed so the AI header stays on
            // while either squads or zones are drawn.
            if(ImGui.Checkbox("##ai_squads.chk", ref ActiveScenario.DrawAiSquads))
            {
                ActiveScenario.DrawAiSpawns = ActiveScenario.DrawAiSquads || ActiveScenario.DrawAiZones;
            }
            ImGui.SameLine();
            var treeDepth = ImGui.GetCursorPosX();
            if (ImGui.TreeNode("Ai Squads"))
            {
                for (int i = 0; i < ActiveScenario.squads.Count; i++)
                {
                    ImGui.SetCursorPosX(treeDepth + 22f);
                    var name = ActiveScenario.squads[i].name.AsString();
                    // Unnamed squads get a placeholder label built from their index, such as
                    // "Squad 3".
                    if (name.Length == 0) name = $"Squad {i}";
                    var check = ActiveScenario.SelectedAiSquadIndices.Contains(i);
                    // The Selectable flips check on click, so check is true here only if the index
                    // was not yet selected.
                    if (ImGui.Selectable($"{name}##ai_squad_{i}.btn", ref check))
                    {
                        if(check)
                        {
                            // A click without Ctrl replaces the selection with this squad, and a
                            // click with Ctrl adds it to the selection; because check was false,
                            // the index is not added twice.
                            if(!ImGui.GetIO().KeyCtrl) ActiveScenario.SelectedAiSquadIndices.Clear();
                            ActiveScenario.SelectedAiSquadIndices.Add(i);
                        }
                        else
                            ActiveScenario.SelectedAiSquadIndices.Remove(i);
                    }
                }
                ImGui.TreePop();
            }
        }

        /// <summary>
        /// Lists AI zones using the same selection rules as the squad list, but with
        /// SelectedAiZoneIndices.
        /// </summary>
        private void DrawAiZones()
        {
            if (ImGui.Checkbox("##ai_zones.chk", ref ActiveScenario.DrawAiZones))
            {
                // As with squads, DrawAiSpawns stays on while either squads or zones are drawn.
                ActiveScenario.DrawAiSpawns = ActiveScenario.DrawAiSquads || ActiveScenario.DrawAiZones;
            }
            ImGui.SameLine();
            var treeDepth = ImGui.GetCursorPosX();
            if (ImGui.TreeNode("Ai Zones"))
            {
                for (int i = 0; i < ActiveScenario.zones.Count; i++)
                {
                    ImGui.SetCursorPosX(treeDepth + 22f);
                    var name = ActiveScenario.zones[i].name.AsString();
                    // Unnamed zones get a placeholder label built from their index, such as "Zone
                    // 2".
                    if (name.Length == 0) name = $"Zone {i}";
                    var check = ActiveScenario.SelectedAiZoneIndices.Contains(i);
                    if (ImGui.Selectable($"{name}##ai_zone_{i}.btn", ref check))
                    {
                        if (check)
                        {
                            // A click without Ctrl leaves this zone as the only selected one; with
                            // Ctrl it is added to the existing selection.
                            if (!ImGui.GetIO().KeyCtrl) ActiveScenario.SelectedAiZoneIndices.Clear();
                            ActiveScenario.SelectedAiZoneIndices.Add(i);
                        }
                        else
                            ActiveScenario.SelectedAiZoneIndices.Remove(i);
                    }
                }
                ImGui.TreePop();
            }
        }
    }
}
