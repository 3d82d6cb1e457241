/*
 * Draws the spawn transformation window, handles mouse clicks in the 3D view, and runs the spawn
 * context menu and any open dialog once per frame. The window sets the transform mode, space and
 * pivot, snapping and Z-height options, and disables its controls when the active tag cache is
 * read-only. A right click on open space hit-tests the BSP and all spawns, stores the chosen spawn
 * in rightClickedSpawns and closestRightClickedSpawn, and opens the context menu that later frames
 * read. The menu creates, edits, duplicates, copies, pastes and deletes spawns, records each
 * change in scenarioChangeHistory and updates the selection; clipboardData keeps its contents
 * between uses.
 */
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Gizmos;
using ImGuiNET;
using Mutation.Halo.Cache;
using Mutation.Halo.Rendering.UI;
using Mutation.Halo.Rendering.UI.Dialogs;
using Mutation.Halo.Rendering.UI.Utilities;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Code.Misc;
using Mutation.Halo.TagGroups.Code.Rendering.scenario;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.Tags;
using SharpDX;
using System;
using System.Linq;

namespace Prometheus.Rendering.UI.Tools
{
    public partial class SpawnTransformationTool : ToolBase
    {
        public override void DrawUI(PrometheusUIRenderer renderer, scenario_block scenario)
        {
            // While the window is hidden, the method returns at once, so click handling, the
            // context menu and the dialog are skipped too.
            if (!isVisible)
                return;

            // Read-only caches disable every window control and each editing entry in the context
            // menu.
            var readOnly = TagCacheCollection.GetTagCacheFromId(renderer.ActiveTagCacheId).ReadOnly;

            // ImGui.End is called below whatever Begin returns, as ImGui requires.
            if (ImGui.Begin(SpawnTransformationToolWindowName, ref isVisible))
            {
                ImGui.BeginDisabled(readOnly);

                DrawUISectionHeader("Transform options");
                // The second argument draws the button as active when it matches the current mode;
                // index 0 is position and 1 is rotation.
                if (DrawUIButton(transformButtonInfo[0], transformType == TransformationType.Position))
                    SetTransformationMode(TransformationType.Position);

                ImGui.SameLine();

                if (DrawUIButton(transformButtonInfo[1], transformType == TransformationType.Rotation))
                    SetTransformationMode(TransformationType.Rotation);

                DrawVerticalSeparator();

                // Transformation space
                if (ImGui.BeginPopup("##transform_space_popup"))
                {
                    // The popup is declared before the button that opens it; both use the same ID
                    // string, so the click below opens this popup.
                    if (DrawSelectable(transformSpaceButtonInfo[0], transformSpace == TransformSpace.World))
                        SetTransformationSpace(TransformSpace.World);

                    if (DrawSelectable(transformSpaceButtonInfo[1], transformSpace == TransformSpace.Local))
                        SetTransformationSpace(TransformSpace.Local);

                    ImGui.EndPopup();
                }

                ImGui.SameLine();

                // Draw button for transform space popup button
                if (DrawUIButton(transformSpaceButtonInfo[(int)transformSpace], true)) 
                {
                    // The button shows the current space's icon by indexing the array with the
                    // enum value, so the array order must match the enum.
                    ImGui.OpenPopup("##transform_space_popup");
                }

                // Pivot point
                if (ImGui.BeginPopup("##pivot_point_popup"))
                {
                    if (DrawSelectable(pivotPointButtonInfo[0], pivotPoint == PivotPoint.Pivot))
                        SetPivotPoint(PivotPoint.Pivot);

                    if (DrawSelectable(pivotPointButtonInfo[1], pivotPoint == PivotPoint.Center))
                        SetPivotPoint(PivotPoint.Center);

                    ImGui.EndPopup();
                }

                ImGui.SameLine();

                // Indexed by the PivotPoint value, the same way as the transform space button.
                if (DrawUIButton(pivotPointButtonInfo[(int)pivotPoint], true))
                {
                    ImGui.OpenPopup("##pivot_point_popup");
                }

                DrawUISectionFooter();

                ImGui.NewLine();

                // Snapping
                DrawUISectionHeader("Snapping options");

                // These overloads take the field by ref and flip it when clicked.
                DrawUIButton(snappingButtonInfo[0], ref snapToBsp);
                ImGui.SameLine();
                DrawUIButton(snappingButtonInfo[1], ref snapToNormal);
                DrawVerticalSeparator();
                ImGui.SameLine();
                // Using the camera height for Z is only offered while BSP or normal snapping is
                // on.
                ImGui.BeginDisabled(!snapToBsp && !snapToNormal);
                DrawUIButton(snappingButtonInfo[2], ref useCameraHeightForZ);
                ImGui.EndDisabled();
                ImGui.SameLine();

                // The manual Z-height is disabled while camera height is used; its buttons step by
                // 1, or 10 for the fast step.
                ImGui.BeginDisabled(useCameraHeightForZ);
                ImGui.Text("Z-height:");
                ImGui.SameLine();
                ImGui.SameLine();
                ImGui.SetNextItemWidth(150);
                ImGui.InputFloat("##z_height", ref raycastZHeight, 1, 10);
                ImGui.EndDisabled();

                DrawUISectionFooter();

                ImGui.NewLine();

                // Gizmo options
                DrawUISectionHeader("Gizmo options");

                // Show Z-height plane 
                ImGui.Checkbox("Show Z-height plane", ref showZHeightPlane);

                if (ImGui.IsItemHovered())
                {
                    ImGui.BeginTooltip();
                    ImGui.Text("Draw a plane at the Z-height used for raycasting (manual z-height only)");
                    ImGui.EndTooltip();
                }

                DrawUISectionFooter();

                // Closes the BeginDisabled opened at the top of the window; both sit inside the
                // Begin block, so they stay balanced when the window is collapsed.
                ImGui.EndDisabled();
            }

            ImGui.End();

            // Right-click to open context menu for spawn. This should only trigger if:
            // 
            // 1. No gizmos are currently being dragged
            // 2. No gizmos are being hovered over
            // 3. The mouse isn't hovering over an ImGui window
            // 
            // In other words, it should only really open if the user actually right-clicked on empty space.
            if (!ImGui.IsWindowHovered(ImGuiHoveredFlags.AnyWindow) && ImGui.IsMouseReleased(ImGuiMouseButton.Right))
            {
                // Starts false and becomes true only when the BSP ray actually hits something.
                bool bspHitPosCloserThanAnySpawn = false; // Will be true when the hit position for the BSP is closer than the first hit spawn

                // Cleared on every right click, so the menu acts only on what this click picked.
                rightClickedSpawns.Clear();
                closestRightClickedSpawn = -1;

                // Check if any spawns are closer than the BSP hit 

                // Get world position of mouse ray on nearest BSP poly
                var bspHitResult = CollisionHitTest.DoHitTest(
                    CollisionTestFlags.HitTestIncludePortals |
                    CollisionTestFlags.HitTestIncludeCollision |
                    CollisionTestFlags.HitTestIncludeSeams,
                    renderer.ActiveBsp,
                    renderer.MouseToWorldRay.Position,
                    renderer.MouseToWorldRay.Direction
                    );

                // With no BSP hit, any spawn hit wins below.
                var bspHitIntersected = bspHitResult.HitType != CollisionHitType.None;

                if (bspHitIntersected)
                {
                    bspHitPosCloserThanAnySpawn = true;
                }

                // Spawns are tested with a picking ray built from the mouse position and view
                // size, while the BSP uses the renderer's MouseToWorldRay.
                Ray mouseRay = renderer.CalculatePickingRay(renderer.InputManager.MousePosition, new SharpDX.Vector2(renderer.ViewSize.Width, renderer.ViewSize.Height));

                // Hit test all spawns.
                var hitTestResults = HitTestAllSpawns(renderer, scenario, mouseRay, out var closestHitTestResult);

                // Determine if the first hit test result is closer than the BSP hit (also ensuring the hit test has actual results)
                if (hitTestResults.Length > 0)
                {
                    float bspToCameraDistance = Vector3.Distance(renderer.MouseToWorldRay.Position, bspHitResult.HitPosition);

                    // Example: a spawn hit at 12 units behind a BSP hit at 8 adds nothing, so
                    // entries needing a spawn are disabled. Only one entry is ever added, so
                    // closestRightClickedSpawn ends as 0 or -1.
                    if (!bspHitPosCloserThanAnySpawn || hitTestResults[closestHitTestResult].Distance < bspToCameraDistance)
                    {
                        rightClickedSpawns.Add(hitTestResults[closestHitTestResult]);
                        closestRightClickedSpawn = 0;
                    }
                }


                // The menu opens even without a spawn, since New, Paste and Selection work without
                // one.
                ImGui.OpenPopup("spawn_tool_context_menu");
            }

            // Open up quick spawn window on middle click
            if (!ImGui.IsWindowHovered(ImGuiHoveredFlags.AnyWindow) && ImGui.IsMouseReleased(ImGuiMouseButton.Middle))
            {
                // Does nothing when no quick spawn function is set; it gets the last used spawn
                // category.
                quickSpawnFunction?.Invoke(scenario, lastSpawnCategory);
            }

            if (ImGui.BeginPopup("spawn_tool_context_menu"))
            {
                // New
                if (ImGui.BeginMenuEx("New", $"{Convert.ToChar(PrometheusUIIcons.New)}", !readOnly))
                {
                    // Only palette-based categories get a submenu here; the others have their own
                    // entries below.
                    for (int category = 0; category < ScenarioSpawnInfo.SpawnCategories.Length; category++)
                    {
                        if (ScenarioSpawnInfo.SpawnCategories[category].SpawnType != ScenarioSpawnType.Palette)
                            continue;

                        NewPaletteSpawnMenuHelper(scenario,
                            ScenarioSpawnInfo.SpawnCategories[category],
                            ScenarioSpawnInfo.GetScenarioPaletteBlock(scenario, ScenarioSpawnInfo.SpawnCategories[category].SpawnTypeDatum),
                            ScenarioSpawnInfo.GetScenarioSpawnBlock(scenario, ScenarioSpawnInfo.SpawnCategories[category].SpawnTypeDatum)
                            );
                    }

                    ImGui.Separator();

                    if (ImGui.MenuItem("Player starting location"))
                    {
                        AddNewPlayerStartingLocation(scenario);
                    }

                    if (ImGui.BeginMenu("Netgame Equipment"))
                    {
                        // The path lists are built when the submenu is open and cleared when it is
                        // closed, so each opening rescans the tag cache.
                        if (itemCollectionTagPaths == null || vehicleCollectionTagPaths == null)
                        {
                            itemCollectionTagPaths = TagCacheCollection.GetTagCacheFromId(renderer.ActiveTagCacheId).GetTagsByType((Mutation.Halo.TagGroups.FieldTypes.GroupTag)"itmc", false).Select(t => t.GetFullTagPath()).ToArray();
                            vehicleCollectionTagPaths = TagCacheCollection.GetTagCacheFromId(renderer.ActiveTagCacheId).GetTagsByType((Mutation.Halo.TagGroups.FieldTypes.GroupTag)"vehc", false).Select(t => t.GetFullTagPath()).ToArray();
                        }

                        if (ImGui.BeginMenu("Items"))
                        {
                            for (int netgameItem = 0; netgameItem < itemCollectionTagPaths.Length; netgameItem++)
                            {
                                if (ImGui.MenuItem(itemCollectionTagPaths[netgameItem]))
                                {
                                    // true marks an item collection; the vehicle loop below passes
                                    // false.
                                    AddNewNetgameEquipment(scenario, itemCollectionTagPaths[netgameItem], true);
                                }
                            }

                            ImGui.EndMenu();
                        }

                        if (ImGui.BeginMenu("Vehicles"))
                        {
                            for (int netgameItem = 0; netgameItem < vehicleCollectionTagPaths.Length; netgameItem++)
                            {
                                if (ImGui.MenuItem(vehicleCollectionTagPaths[netgameItem]))
                                {
                                    AddNewNetgameEquipment(scenario, vehicleCollectionTagPaths[netgameItem], false);
                                }
                            }

                            ImGui.EndMenu();
                        }

                        ImGui.EndMenu();
                    }
                    else
                    {
                        itemCollectionTagPaths = null;
                        vehicleCollectionTagPaths = null;
                    }

                    ImGui.Separator();

                    DrawAiSpawnMenus(scenario);

                    if (ImGui.MenuItem("Add to palette..."))
                    {
                        // The dialog is stored and drawn at the end of each frame; closing it
                        // clears the field, which stops the drawing.
                        activeDialogBox = new SpawnPaletteEditorDialog(renderer, ScenarioSpawnPalette.Invalid)
                        {
                            AutoResize = false,
                            AllowResize = true,
                            OnDialogClose = (sender) =>
                            {
                                activeDialogBox = null;
                            }
                        };
                    }

                    ImGui.EndMenu();
                }

                // Edit
                if (ImGui.MenuItem("Edit", closestRightClickedSpawn != -1))
                {
                    // The editor's title joins the category name with the spawn's index, taken
                    // from the last entry of its field trail.
                    var rcs = rightClickedSpawns[closestRightClickedSpawn];
                    var name = $"{rcs.SpawnCategory.Name} - {rcs.SpawnBlockFieldTrail.Last().Index}";
                    renderer.OpenScopedTagEditor(renderer.ActiveTagCacheId, scenario.GetFullTagPath(), rcs.SpawnBlockInstance, name, CreateFieldTrailEntryForSpawn(rcs));
                }

                // Duplicate
                if (ImGui.MenuItem("Duplicate", (closestRightClickedSpawn != -1) && !readOnly))
                {
                    var rcs = rightClickedSpawns[closestRightClickedSpawn];
                    // Cloned within the same caches and appended to the end of its category's
                    // block, so its index is Count - 1.
                    var newSpawn = TagCloning.CloneBlock(rcs.SpawnBlockInstance);
                    var spawnBlock = ScenarioSpawnInfo.GetScenarioSpawnBlock(scenario, rcs.SpawnCategory.SpawnTypeDatum);

                    spawnBlock.Add(newSpawn);

                    TagBlockChangeRecord changeRecord = new(TagChangeSource.ToolChange, TagChangeType.BlockElementChange, spawnBlock, newSpawn);
                    changeRecord.ChangeInfo = "Duplicated scenario spawn";
                    changeRecord.BlockIndex = spawnBlock.Count - 1;

                    scenarioChangeHistory.AddChange(changeRecord);

                    DeselectAllSpawns();
                    SelectObject(renderer, newSpawn);
                }

                // Copy
                if (ImGui.MenuItemEx("Copy", $"{Convert.ToChar(PrometheusUIIcons.Copy)}", null, false, (closestRightClickedSpawn != -1) && !readOnly))
                {
                    // Copy replaces the clipboard rather than adding to it.
                    clipboardData.Clear();

                    var rcs = rightClickedSpawns[closestRightClickedSpawn];
                    var clip = new SpawnToolClipboardData() 
                    {
                        SpawnCategory = rcs.SpawnCategory,
                        TagCache = new TagDependencyCache(null, null, SerializationFlags.None, false),
                        StringIdCache = new StringIdCache(scenario.StringIdCache.Version)
                    };

                    // The spawn is cloned into new, empty tag and string id caches of the
                    // scenario's string id version, so the clipboard owns its references apart
                    // from the scenario.
                    clip.SpawnInstance = TagCloning.CloneBlock(rcs.SpawnBlockInstance, scenario.TagCacheOwner, scenario.StringIdCache, clip.TagCache, clip.StringIdCache);

                    clipboardData.Add(clip);
                }

                // Paste
                if (ImGui.MenuItemEx("Paste", $"{Convert.ToChar(PrometheusUIIcons.Paste)}", null, false, (clipboardData.Count > 0) && !readOnly))
                {
                    // Deselecting first leaves exactly the pasted spawns selected afterwards.
                    DeselectAllSpawns();

                    for (int i = 0; i < clipboardData.Count; i++)
                    {
                        // Cloning from the clipboard's caches into the scenario's leaves the
                        // stored copy unchanged, so it can be pasted more than once.
                        var newSpawn = TagCloning.CloneBlock(clipboardData[i].SpawnInstance, clipboardData[i].TagCache, clipboardData[i].StringIdCache, scenario.TagCacheOwner, scenario.StringIdCache);
                        var spawnBlock = ScenarioSpawnInfo.GetScenarioSpawnBlock(scenario, clipboardData[i].SpawnCategory.SpawnTypeDatum);

                        spawnBlock.Add(newSpawn);

                        TagBlockChangeRecord changeRecord = new(TagChangeSource.ToolChange, TagChangeType.BlockElementChange, spawnBlock, newSpawn);
                        changeRecord.ChangeInfo = "Pasted spawn from clipboard";
                        changeRecord.BlockIndex = spawnBlock.Count - 1;

                        scenarioChangeHistory.AddChange(changeRecord);

                        SelectObject(renderer, newSpawn);
                    }
                }

                // Delete
                if (ImGui.MenuItemEx("Delete", $"{Convert.ToChar(PrometheusUIIcons.Delete)}", null, false, (closestRightClickedSpawn != -1) && !readOnly))
                {
                    var rcs = rightClickedSpawns[closestRightClickedSpawn];
                    var spawnBlock = ScenarioSpawnInfo.GetScenarioSpawnBlock(scenario, rcs.SpawnCategory.SpawnTypeDatum);
                    // The index comes from the last field trail entry captured at the right click.
                    var spawnIndex = rcs.SpawnBlockFieldTrail.Last().Index;

                    // The record is built before RemoveAt because it takes the element at
                    // spawnIndex, which must still be in the block.
                    TagBlockChangeRecord changeRecord = new(TagChangeSource.ToolChange, TagChangeType.BlockElementDelete, spawnBlock, spawnBlock[spawnIndex]);
                    changeRecord.ChangeInfo = "Deleted scenario spawn";
                    changeRecord.BlockIndex = spawnIndex;

                    scenarioChangeHistory.AddChange(changeRecord);

                    // Remove from list 
                    spawnBlock.RemoveAt(spawnIndex);
                }

                // Selection
                if (ImGui.BeginMenu("Selection", selectedSpawns.Count > 0))
                {
                    // Copy
                    if (ImGui.MenuItemEx("Copy", $"{Convert.ToChar(PrometheusUIIcons.Copy)}", null, false, !readOnly))
                    {
                        // Replaces the clipboard with one entry per selected spawn, each with its
                        // own caches as in the single Copy above.
                        clipboardData.Clear();

                        for (int i = 0; i < selectedSpawns.Count; i++)
                        {
                            var clip = new SpawnToolClipboardData()
                            {
                                SpawnCategory = selectedSpawns[i].SpawnCategory,
                                TagCache = new TagDependencyCache(null, null, SerializationFlags.None, false),
                                StringIdCache = new StringIdCache(scenario.StringIdCache.Version)
                            };

                            clip.SpawnInstance = TagCloning.CloneBlock(selectedSpawns[i].SpawnInstance, scenario.TagCacheOwner, scenario.StringIdCache, clip.TagCache, clip.StringIdCache);

                            clipboardData.Add(clip);
                        }
                    }

                    // Duplicate
                    if (ImGui.MenuItem("Duplicate", !readOnly))
                    {
                        // All clones are added first and the selection changes only afterwards,
                        // because the loop reads selectedSpawns by index and deselecting inside it
                        // would change that list.
                        var newSpawns = new object[selectedSpawns.Count];

                        for (int i = 0; i < selectedSpawns.Count; i++)
                        {
                            newSpawns[i] = TagCloning.CloneBlock(selectedSpawns[i].SpawnInstance);
                            var spawnBlock = ScenarioSpawnInfo.GetScenarioSpawnBlock(scenario, selectedSpawns[i].SpawnCategory.SpawnTypeDatum);

                            spawnBlock.Add(newSpawns[i]);

                            TagBlockChangeRecord changeRecord = new(TagChangeSource.ToolChange, TagChangeType.BlockElementChange, spawnBlock, newSpawns[i]);
                            changeRecord.ChangeInfo = "Duplicated scenario spawn";
                            changeRecord.BlockIndex = spawnBlock.Count - 1;

                            scenarioChangeHistory.AddChange(changeRecord);
                        }

                        DeselectAllSpawns();
                        for (int i = 0; i < newSpawns.Length; i++)
                        {
                            SelectObject(renderer, newSpawns[i]);
                        }
                    }

                    // Delete
                    if (ImGui.MenuItemEx("Delete", $"{Convert.ToChar(PrometheusUIIcons.Delete)}", null, false, !readOnly))
                    {
                        for (int i = 0; i < selectedSpawns.Count; i++)
                        {
                            var spawnBlock = ScenarioSpawnInfo.GetScenarioSpawnBlock(scenario, selectedSpawns[i].SpawnCategory.SpawnTypeDatum);
                            var instance = selectedSpawns[i].SpawnInstance;
                            // Each index is found with IndexOf at delete time, since removing an
                            // earlier spawn from the same block shifts later indices.
                            var spawnIndex = spawnBlock.IndexOf(instance);

                            TagBlockChangeRecord changeRecord = new(TagChangeSource.ToolChange, TagChangeType.BlockElementDelete, spawnBlock, spawnBlock[spawnIndex]);
                            changeRecord.ChangeInfo = "Deleted scenario spawn";
                            changeRecord.BlockIndex = spawnIndex;

                            scenarioChangeHistory.AddChange(changeRecord);

                            spawnBlock.RemoveAt(spawnIndex);
                        }

                        // The deleted spawns are deselected only after the loop, which still reads
                        // selectedSpawns.
                        DeselectAllSpawns();
                    }

                    ImGui.EndMenu();
                }

                ImGui.EndPopup();
            }

            if (activeDialogBox != null)
            {
                // ShowDialog runs once, on the first frame the dialog is not yet displayed;
                // DrawDialog then draws it every frame.
                if (!activeDialogBox.IsDisplayed)
                {
                    activeDialogBox.ShowDialog();
                }

                activeDialogBox.DrawDialog();
            }
        }
    }
}
