/*
 * Shows a window that lists the tags in each palette-type spawn category of the active scenario
 * and lets the user drag an entry into the 3D view to add a spawn of that tag. Three parallel
 * arrays hold the state for each category, indexed by its position in
 * ScenarioSpawnInfo.SpawnCategories: a path-to-entry lookup, the entry list and a dirty flag.
 * SetActiveScenario subscribes to each palette block and reads it. Block notifications only set
 * the dirty flag, and DrawWindowUI rereads a dirty category before drawing it. A drag started in
 * DrawWindowUI hands a context to the owner, and HandleDragDrop receives it on drop to create,
 * select and record the new spawn.
 */
using GameToolsDotNet.Input;
using GameToolsDotNet.Rendering;
using Mutation.Halo.Cache;
using Mutation.Halo.Debugging;
using Mutation.Halo.Rendering.UI.Interfaces;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Tags;
using SharpDX;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Prometheus.Rendering.UI.Windows
{
    public class SpawnPaletteWindow : IDragDropHandler
    {
        /// <summary>
        /// Carries what HandleDragDrop needs from the dragged entry: the palette type picks the
        /// spawn block, the palette index becomes the new spawn's type, and the path appears only
        /// in the error log.
        /// </summary>
        private class SpawnPaletteDragDropContext
        {
            public ScenarioSpawnPalette PaletteType { get; set; }

            public int PaletteIndex { get; set; }

            public string TagFilePath { get; set; }
        }

        /// <summary>
        /// One listed entry; PaletteIndex is the element's position in the scenario's palette
        /// block, not its position in the list.
        /// </summary>
        private class PaletteSpawnInfo
        {
            public ScenarioSpawnPalette SpawnPalette { get; set; }

            public int PaletteIndex { get; set; }

            public string TagPath { get; set; }

            public string DisplayName { get; set; }
        }

        public const string SpawnPaletteWindowName = "Spawn Palettes";

        public PrometheusUIRenderer Owner { get; private set; }

        private bool visible = true;
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        /// <summary>
        /// One handler per palette category, in constructor order; SetActiveScenario subscribes and
        /// ClearActiveScenario unsubscribes the same delegate instances taken from this list.
        /// </summary>
        private List<Action<object, TagBlockNotification, object[]>> scenarioSpawnPaletteDelegates = new List<Action<object, TagBlockNotification, object[]>>();
        /// <summary>
        /// Maps a full tag path to that entry's index in spawnPaletteInfo for the same category;
        /// being sorted, its keys also set the drawing order. Only palette categories get a
        /// dictionary and list, so the other slots stay null.
        /// </summary>
        private SortedDictionary<string, int>[] spawnPaletteLookupDictionary = new SortedDictionary<string, int>[15];
        private List<PaletteSpawnInfo>[] spawnPaletteInfo = new List<PaletteSpawnInfo>[15];
        /// <summary>
        /// Set by block notifications, cleared by ReadSpawnPalette.
        /// </summary>
        private bool[] spawnPaletteChanged = new bool[15];

        public SpawnPaletteWindow(PrometheusUIRenderer owner)
        {
            Owner = owner;
            for (int i = 0; i < ScenarioSpawnInfo.SpawnCategories.Length; i++)
            {
                if (ScenarioSpawnInfo.SpawnCategories[i].SpawnType != ScenarioSpawnType.palette)
                    continue;

                // Copies i so each lambda captures its own category index; a for loop's variable
                // is shared across iterations.
                var categoryIndex = i;
                scenarioSpawnPaletteDelegates.Add((tagBlock, notificationType, args) => SpawnPaletteNotificationHandler(ScenarioSpawnInfo.SpawnCategories[categoryIndex].PaletteType, tagBlock, notificationType, args));
                spawnPaletteLookupDictionary[i] = new SortedDictionary<string, int>();
                spawnPaletteInfo[i] = new List<PaletteSpawnInfo>();
            }
        }

        public void SetActiveScenario()
        {
            scenario_block scenario = Owner.ActiveScenario;
            for (int i = 0; i < ScenarioSpawnInfo.SpawnCategories.Length; i++)
            {
                if (ScenarioSpawnInfo.SpawnCategories[i].SpawnType != ScenarioSpawnType.palette)
                    continue;

                var paletteBlock = ScenarioSpawnInfo.GetScenarioPaletteBlock(scenario, ScenarioSpawnInfo.SpawnCategories[i].SpawnTypeDatum);
                paletteBlock.RegisterSubscriber(scenarioSpawnPaletteDelegates[i]);
                ReadSpawnPalette(scenario, i);
            }
        }

        /// <summary>
        /// Fills the lists of palette category <paramref name="i"/> from the scenario's palette block as it is now.
        /// </summary>
        private void ReadSpawnPalette(scenario_block scenario, int i)
        {
            var paletteBlock = ScenarioSpawnInfo.GetScenarioPaletteBlock(scenario, ScenarioSpawnInfo.SpawnCategories[i].SpawnTypeDatum);
            // The flag is cleared before reading, so a notification raised after this point still
            // marks the category for another read.
            spawnPaletteChanged[i] = false;
            spawnPaletteLookupDictionary[i].Clear();
            spawnPaletteInfo[i].Clear();
            // For a block of [a\crate, no tag, a\crate, b\barrel], the list becomes [crate with
            // PaletteIndex 0, barrel with PaletteIndex 3]. The lookup maps a\crate to 0 and
            // b\barrel to 1, and the tree shows a count of 2.
            for (int j = 0; paletteBlock.Count > j; j++)
            {
                // Elements whose tag datum is uint.MaxValue have no tag and are left out.
                if (paletteBlock[j].name.Datum != uint.MaxValue)
                {
                    string palpath = scenario.TagCacheOwner[paletteBlock[j].name.Datum].GetFullTagPath();

                    // Elements that point at the same tag are listed once; the first one wins, so
                    // its block index is the one a drop uses.
                    if (spawnPaletteLookupDictionary[i].ContainsKey(palpath))
                        continue;

                    spawnPaletteLookupDictionary[i].Add(palpath, spawnPaletteInfo[i].Count);
                    // Only the file name part is shown, so tags in different folders can share
                    // display text.
                    string filename = Path.GetFileName(palpath); 
                    spawnPaletteInfo[i].Add(new PaletteSpawnInfo()
                    {
                        SpawnPalette = ScenarioSpawnInfo.SpawnCategories[i].PaletteType,
                        PaletteIndex = j,
                        TagPath = palpath,
                        DisplayName = filename
                    });
                }
            }
        }

        public void ClearActiveScenario()
        {
            scenario_block scenario = Owner.ActiveScenario;
            for (int i = 0; i < ScenarioSpawnInfo.SpawnCategories.Length; i++)
            {
                if (ScenarioSpawnInfo.SpawnCategories[i].SpawnType != ScenarioSpawnType.palette)
                    continue;

                var paletteBlock = ScenarioSpawnInfo.GetScenarioPaletteBlock(scenario, ScenarioSpawnInfo.SpawnCategories[i].SpawnTypeDatum);
                paletteBlock.UnregisterSubscriber(scenarioSpawnPaletteDelegates[i]);

                spawnPaletteLookupDictionary[i].Clear();
                spawnPaletteInfo[i].Clear();
            }
        }

        public void DrawWindowUI()
        {
            // Passing visible by ref lets the window's close button set it to false.
            if (ImGuiNET.ImGui.Begin(SpawnPaletteWindowName, ref visible))
            {
                ImGuiNET.ImGui.BeginChild("##scenario_spawn_tree", new Vector2(0, 0), true);

                for (int i = 0; i < ScenarioSpawnInfo.SpawnCategories.Length; i++)
                {
                    if (ScenarioSpawnInfo.SpawnCategories[i].SpawnType != ScenarioSpawnType.palette)
                        continue;

                    // Palette changes are applied here, on the next draw, rather than inside the
                    // notification.
                    if (spawnPaletteChanged[i])
                        ReadSpawnPalette(Owner.ActiveScenario, i);

                    // The text after ### forms the node's ID, so it keeps its open state while the
                    // count in the label changes.
                    if (ImGuiNET.ImGui.TreeNode($"{ScenarioSpawnInfo.SpawnCategories[i].Name} ({spawnPaletteInfo[i].Count})###{ScenarioSpawnInfo.SpawnCategories[i].Id}_spawn_palette"))
                    {
                        // Entries are drawn in path order from the sorted lookup, not in palette
                        // block order.
                        foreach (var palKey in spawnPaletteLookupDictionary[i].Keys)
                        {
                            PaletteSpawnInfo palInfo = spawnPaletteInfo[i][spawnPaletteLookupDictionary[i][palKey]];
                            // The ## suffix gives each entry an ID built from its full path, so
                            // entries that share a file name stay distinct.
                            ImGuiNET.ImGui.Selectable(palInfo.DisplayName + "##" + palInfo.TagPath);
                            if (ImGuiNET.ImGui.IsItemHovered())
                            {
                                ImGuiNET.ImGui.BeginTooltip();
                                ImGuiNET.ImGui.Text(palInfo.TagPath);
                                ImGuiNET.ImGui.EndTooltip();

                                // A drag starts only while an entry is hovered, the left button is
                                // held and the mouse has moved since the press, so a plain click
                                // starts nothing; SetDragDropContext is called again on every
                                // frame these conditions hold.
                                if (Owner.InputManager.ButtonHeld(MouseButton.Left))
                                {
                                    if (Owner.InputManager.MouseDownPosition != Owner.InputManager.MousePosition)
                                    {
                                        // Read-only tag caches can't start a drag, so no spawn is
                                        // added to them.
                                        if (!TagCacheCollection.GetTagCacheFromId(Owner.ActiveTagCacheId).ReadOnly)
                                        {
                                            SpawnPaletteDragDropContext context = new SpawnPaletteDragDropContext()
                                            {
                                                PaletteType = palInfo.SpawnPalette,
                                                PaletteIndex = palInfo.PaletteIndex,
                                                TagFilePath = palInfo.TagPath,
                                            };
                                            Owner.SetDragDropContext(this, context);
                                        }
                                    }
                                }
                            }
                        }

                        ImGuiNET.ImGui.TreePop();
                    }
                }

                ImGuiNET.ImGui.EndChild();
            }

            // End is called whether or not Begin returned true, as ImGui requires.
            ImGuiNET.ImGui.End();
        }

        private void SpawnPaletteNotificationHandler(ScenarioSpawnPalette paletteType, object tagBlock, TagBlockNotification notificationType, params object[] args)
        {
            // read again when next drawn: a new palette element gets its tag after the block tells of it
            spawnPaletteChanged[Array.FindIndex(ScenarioSpawnInfo.SpawnCategories, c => c.SpawnType == ScenarioSpawnType.palette && c.PaletteType == paletteType)] = true;
        }

        public void HandleDragDrop(Object context)
        {
            // Drops that land over any UI item are ignored.
            if (ImGuiNET.ImGui.IsAnyItemHovered())
                return;

            // The cast throws if a context from another handler arrives here.
            SpawnPaletteDragDropContext spawnPaletteContext = (SpawnPaletteDragDropContext)context;

            Ray pickingRay = Owner.CalculatePickingRay(Owner.InputManager.MousePosition, new Vector2(Owner.ViewSize.Width, Owner.ViewSize.Height));
            // The new spawn is placed 5 units along the picking ray under the cursor.
            Vector3 spawnPos = pickingRay.Position + (pickingRay.Direction * 5.0f);

            ushort spawnTypeDatum = ScenarioSpawnInfo.GetSpawnCategoryDatum(ScenarioSpawnType.palette, spawnPaletteContext.PaletteType);
            var spawnBlock = ScenarioSpawnInfo.GetScenarioSpawnBlock(Owner.ActiveScenario, spawnTypeDatum);

            // The result is dynamic, so its fields are resolved by name at runtime; type selects
            // the dragged palette element.
            dynamic newSpawn = spawnBlock.AddNewBlock();
            newSpawn.type = (short)spawnPaletteContext.PaletteIndex;
            newSpawn.name = (short)-1;
            newSpawn.object_data.object_id.origin_bsp_index = (short)Owner.ActiveScenario.ActiveBspIndex;
            newSpawn.object_data.position = spawnPos;
            // A failed graphics setup is only logged; the spawn stays in the block and is still
            // selected and recorded.
            if (newSpawn.InitializeGraphics(Owner, Owner.ActiveScenario) == false)
            {
                DebugLog.WriteLine(DebugLogLevel.Error, $"Failed to initialize rendering resources for '{spawnPaletteContext.TagFilePath}'");
            }

            // Turns on drawing for this palette type so the new spawn is visible in the view.
            Owner.ActiveScenario.DrawScenarioPaletteSpawnFlags[(int)spawnPaletteContext.PaletteType] = true;
            Owner.SetActiveTool(PrometheusUIRenderer.ToolInstances.SpawnTransformationTool);
            // Replaces the selection with the new spawn alone, ready to be moved with the
            // transformation tool.
            Owner.SpawnTransformationTool.DeselectAllSpawns();
            Owner.SpawnTransformationTool.AddSpawnToSelection(ScenarioSpawnInfo.GetScenarioSpawnCategory(spawnTypeDatum), newSpawn);

            var history = Owner.ActiveScenario.GetTagChangeHistory();
            // BlockIndex is the block's last index after the add, taken as the new element's
            // position.
            var spawnChange = new TagBlockChangeRecord(TagChangeSource.Api, TagChangeType.Add, spawnBlock, newSpawn)
            {
                ChangeInfo = "Added spawn to scenario",
                BlockIndex = (int)(spawnBlock.Count - 1)
            };
            history.AddChange(spawnChange);
        }
    }
}
