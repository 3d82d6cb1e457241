/*
 * Keeps the list of selected spawns and the gizmo placed over them. It also draws the menus and
 * buttons that add spawns. Selecting a spawn builds a bounding box mesh for it and, when the tag
 * cache is writable, shows the gizmo and reapplies the stored transform space and pivot.
 * Deselecting releases those meshes and hides the gizmo. Palette menu items record the chosen
 * entry as the quick-spawn target before spawning it. The button helpers draw icon or text
 * controls that toggle a caller-owned flag when clicked.
 */
using ImGuiNET;
using Mutation.Halo.Cache;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups.Tags;
using System;
using System.Linq;
using System.Collections.Generic;
using SharpDX;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons;
using GameToolsDotNet.Rendering.DirectX.Gizmos;
using GameToolsDotNet.Rendering.ImGuiUI;
using Mutation.Halo.Rendering.UI.Utilities;
using Microsoft.CSharp.RuntimeBinder;
using Mutation.Halo.Rendering.UI.Dialogs;
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using Mutation.Halo.TagGroups.Code.Rendering.scenario;

namespace Prometheus.Rendering.UI.Tools
{
    public partial class SpawnTransformationTool : ToolBase
    {
        /// <summary>
        /// The box is built in the spawn's local frame with identity rotation, and the mesh carries
        /// the spawn's position and rotation. Its graphics must be released through CleanupGraphics
        /// when the spawn is deselected.
        /// </summary>
        public void AddSpawnToSelection(ScenarioSpawnCategoryInfo spawnCategory, ScenarioSpawn spawnInstance)
        {
            var distanceToSpawn = Vector3.Distance(Owner.Camera.Position, spawnInstance.Position);
            var scaleFactor = MathUtil.Clamp(distanceToSpawn / 5.0f, 1.0f, 5.0f);

            var boundingBox = spawnInstance.GetBoundingBox(Owner.ActiveScenario);
            var spawnRotation = spawnInstance.GetRotationQuaternion();

            var selectedSpawnInfo = new SelectedSpawnInfo();
            selectedSpawnInfo.SpawnCategory = spawnCategory;
            selectedSpawnInfo.SpawnInstance = spawnInstance;

            selectedSpawnInfo.BoundingBoxPolygon = new GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons.Box(boundingBox.Minimum,
                boundingBox.Maximum, boundingBox.Center, Quaternion.Identity);
            selectedSpawnInfo.BoundingBoxPolygon.LineStyle = BoxLineStyle.Quadlines;
            selectedSpawnInfo.BoundingBoxPolygon.LineThickness = 1.0f;
            selectedSpawnInfo.BoundingBoxPolygon.LineColor = new Color4(0xFF00FFFF);

            selectedSpawnInfo.BoundingBoxMesh = new GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons.PolygonMesh(spawnInstance.Position, spawnRotation,
                new Polygon[] { selectedSpawnInfo.BoundingBoxPolygon });
            selectedSpawnInfo.BoundingBoxMesh.InitializeGraphics(Owner);

            selectedSpawns.Add(selectedSpawnInfo);

            // Read-only tag caches allow selection but never show the gizmo. Otherwise space and
            // pivot are reapplied so the gizmo follows the newest selection.
            if (!TagCacheCollection.GetTagCacheFromId(Owner.ActiveTagCacheId).ReadOnly)
            {
                drawTransformationGizmo = true;
                SetTransformationSpace(transformSpace);
                SetPivotPoint(pivotPoint);
            }
        }

        public void DeselectAllSpawns()
        {
            for (var i = 0; i < selectedSpawns.Count; i++)
            {
                // Graphics are released before the list is cleared, since clearing drops the only
                // reference kept here.
                selectedSpawns[i].BoundingBoxMesh.CleanupGraphics(Owner);
            }

            selectedSpawns.Clear();
            drawTransformationGizmo = false;
        }

        /// <summary>
        /// Clones the category's trail array and fills each entry's block index from the hit's
        /// recorded block trail. The hit's trail must hold at least as many entries as the category
        /// trail, or ElementAt throws.
        /// </summary>
        private FieldTrailEntry[] CreateFieldTrailEntryForSpawn(ScenarioSpawnHitTestResult hitSpawn)
        {
            // Copy the spawn's field trail
            var spawnFieldTrail = (FieldTrailEntry[])hitSpawn.SpawnCategory.FieldTrail.FieldTrail.Clone();

            // Update the block index for each entry
            for (var i = 0; i < spawnFieldTrail.Length; i++)
            {
                spawnFieldTrail[i].BlockIndex = hitSpawn.SpawnBlockFieldTrail.ElementAt(i).Index;
            }

            return spawnFieldTrail;
        }

        private void SetTransformationMode(TransformationType mode)
        {
            // Keeps the stored mode and the gizmo's mode in step.
            transformType = mode;
            transformationGizmo.TransformationMode = transformType;
        }

        private void SetTransformationSpace(TransformSpace space)
        {
            // The space is stored even while the gizmo is hidden, so the next selection applies
            // it. Local space takes the rotation of the last selected spawn, which must exist
            // whenever the gizmo is drawn.
            transformSpace = space;

            if (!drawTransformationGizmo)
                return;

            if (transformSpace == TransformSpace.Local)
            {
                transformationGizmo.SetLocalTransformSpace(selectedSpawns[selectedSpawns.Count - 1].SpawnInstance.GetRotationQuaternion());
            }
            else
                transformationGizmo.SetWorldTransformSpace();
        }

        private void SetPivotPoint(PivotPoint mode)
        {
            // Stored even when the gizmo is hidden. Both branches read the selection, which is
            // non-empty whenever the gizmo is drawn.
            pivotPoint = mode;

            if (!drawTransformationGizmo)
                return;

            if (pivotPoint == PivotPoint.Pivot)
            {
                transformationGizmo.Position = selectedSpawns[selectedSpawns.Count - 1].SpawnInstance.Position;
            }
            else
            {
                // Starts the bounds inverted so the first position sets both ends. For spawns at
                // (0,0,0) and (4,2,-2), min is (0,0,-2), max is (4,2,0), and the gizmo sits at
                // (2,1,-1).
                Vector3 boundsMin = new(float.MaxValue);
                Vector3 boundsMax = new(float.MinValue);

                for (int i = 0; i < selectedSpawns.Count; i++)
                {
                    var spawnPosition = selectedSpawns[i].SpawnInstance.Position;

                    boundsMin.X = Math.Min(boundsMin.X, spawnPosition.X);
                    boundsMin.Y = Math.Min(boundsMin.Y, spawnPosition.Y);
                    boundsMin.Z = Math.Min(boundsMin.Z, spawnPosition.Z);

                    boundsMax.X = Math.Max(boundsMax.X, spawnPosition.X);
                    boundsMax.Y = Math.Max(boundsMax.Y, spawnPosition.Y);
                    boundsMax.Z = Math.Max(boundsMax.Z, spawnPosition.Z);
                }

                transformationGizmo.Position = (boundsMin + boundsMax) * 0.5f;
            }
        }

        private void NewPaletteSpawnMenuHelper(scenario_block scenario, ScenarioSpawnCategoryInfo spawnCategoryInfo, dynamic scenarioPalette, dynamic scenarioSpawns)
        {
            if (ImGui.BeginMenu(spawnCategoryInfo.Name))
            {
                contextMenuPosition = ImGui.GetCursorScreenPos().ToSharpDX();

                // Keyed by tag path, so items are listed alphabetically. A repeated path keeps the
                // first palette index found.
                var paletteMatches = new SortedList<string, int>();

                for (int i = 0; i < scenarioPalette.Count; i++)
                {
                    // Palette entries whose name datum is uint.MaxValue are not listed.
                    if (scenarioPalette[i].name.Datum == uint.MaxValue)
                        continue;

                    string palettePath = scenario.TagCacheOwner[scenarioPalette[i].name.Datum].GetFullTagPath();

                    if (!paletteMatches.ContainsKey(palettePath))
                        paletteMatches.Add(palettePath, i);
                }

                for (var i = 0; i < paletteMatches.Count; i++)
                {
                    if (ImGui.MenuItem(paletteMatches.Keys[i]))
                    {
                        // These fields let the quick-spawn action repeat this choice.
                        // lastSpawnedPaletteIndex becomes the type of the new block in
                        // AddNewPaletteSpawn, so it must be set before the call.
                        lastSpawnCategory = spawnCategoryInfo;
                        quickSpawnFunction = AddNewPaletteSpawn;
                        lastSpawnedTagPath = paletteMatches.Keys[i];
                        lastSpawnedPaletteIndex = paletteMatches[lastSpawnedTagPath];

                        AddNewPaletteSpawn(scenario, spawnCategoryInfo);
                    }
                }

                ImGui.Separator();

                if (ImGui.MenuItem("Add to palette..."))
                {
                    var paletteEditorDialog = new SpawnPaletteEditorDialog(Owner, spawnCategoryInfo.PaletteType);
                    paletteEditorDialog.AutoResize = false;
                    paletteEditorDialog.AllowResize = true;
                    // Clears activeDialogBox when the dialog closes, so only one palette editor is
                    // tracked at a time.
                    paletteEditorDialog.OnDialogClose = delegate (ImGuiDialogBox sender)
                    {
                        activeDialogBox = null;
                    };

                    activeDialogBox = paletteEditorDialog;
                }

                contextMenuSize = ImGui.GetItemRectSize().ToSharpDX();
                ImGui.EndMenu();
            }
        }

        private void DrawAiSpawnMenus(scenario_block scenario)
        {
            // The whole Ai menu is wrapped in a disabled scope. The inner scopes below further
            // depend on there being exactly one selected squad or zone.
            ImGui.BeginDisabled();

            if (ImGui.BeginMenu("Ai"))
            {
                // There is no way to know what AI you were right clicking in the AI instance tree, so if multiple are selected disable them all

                var disabled = false;

                if (Owner.ActiveScenario.SelectedAiSquadIndices.Count != 1)
                {
                    ImGui.BeginDisabled();
                    disabled = true;
                }

                if (ImGui.MenuItem("Starting location"))
                {
                    quickSpawnFunction = AddNewAiStartingLocation;
                    lastSpawnCategory = ScenarioSpawnInfo.AiStartingLocationsSpawnInfo;
                    AddNewAiStartingLocation(scenario, ScenarioSpawnInfo.AiStartingLocationsSpawnInfo);
                }

                // Each BeginDisabled is matched by an EndDisabled, because ImGui requires the
                // disabled stack to be balanced. The flag records whether one was opened.
                if (disabled)
                {
                    ImGui.EndDisabled();
                    disabled = false;
                }

                if (Owner.ActiveScenario.SelectedAiZoneIndices.Count != 1)
                {
                    ImGui.BeginDisabled();
                    disabled = true;
                }

                if (ImGui.MenuItem("Firing position"))
                {
                }

                if (disabled)
                    ImGui.EndDisabled();

                ImGui.EndMenu();
            }

            ImGui.EndDisabled();
        }

        /// <summary>
        /// The by-value overload reports the click but discards the toggled state.
        /// </summary>
        private bool DrawUIButton(SpawnToolButtonInfo buttonInfo, bool activated)
        {
            return DrawUIButton(buttonInfo, ref activated);
        }

        private bool DrawUIButton(SpawnToolButtonInfo buttonInfo, ref bool buttonState)
        {
            var buttonResult = false;
            var iconPointer = IntPtr.Zero;

            // The icon follows the current state. If the icon for that state is missing, a text
            // button is drawn instead.
            if (buttonState && buttonInfo.ActivatedIconShaderResource != null)
                iconPointer = buttonInfo.ActivatedIconShaderResource.NativePointer;
            else if (!buttonState && buttonInfo.IconShaderResource != null)
                iconPointer = buttonInfo.IconShaderResource.NativePointer;


            if (iconPointer != IntPtr.Zero)
                buttonResult = ImGui.ImageButton(buttonInfo.ActionName, iconPointer, new Vector2(32, 32));
            else
                buttonResult = ImGui.Button(buttonInfo.ActionName);

            if (buttonResult)
                buttonState = !buttonState;

            // Tooltips also appear on disabled buttons.
            if (ImGui.IsItemHovered(ImGuiHoveredFlags.AllowWhenDisabled) && !string.IsNullOrEmpty(buttonInfo.ToolTip))
            {
                ImGui.BeginTooltip();
                ImGui.Text(buttonInfo.ToolTip);
                ImGui.EndTooltip();
            }

            return buttonResult;
        }

        /// <summary>
        /// The by-value overload reports the click but discards the toggled state.
        /// </summary>
        private bool DrawSelectable(SpawnToolButtonInfo buttonInfo, bool activated)
        {
            return DrawSelectable(buttonInfo, ref activated);
        }

        private bool DrawSelectable(SpawnToolButtonInfo buttonInfo, ref bool buttonState)
        {
            var buttonResult = false;
            var iconPointer = IntPtr.Zero;

            if (buttonState && buttonInfo.ActivatedIconShaderResource != null)
                iconPointer = buttonInfo.ActivatedIconShaderResource.NativePointer;
            else if (!buttonState && buttonInfo.IconShaderResource != null)
                iconPointer = buttonInfo.IconShaderResource.NativePointer;

            var cursorPositionX = ImGui.GetCursorPosX();
            // The "##" prefix hides the label and keeps only the ID, giving a blank 125x32
            // clickable area. The icon and text are drawn over it afterwards.
            buttonResult = ImGui.Selectable("##" + buttonInfo.ActionName, false, ImGuiSelectableFlags.None, new Vector2(125, 32));
            var nextButtonX = ImGui.GetCursorPosX();

            if (ImGui.IsItemHovered(ImGuiHoveredFlags.AllowWhenDisabled) && !string.IsNullOrEmpty(buttonInfo.ToolTip))
            {
                ImGui.BeginTooltip();
                ImGui.Text(buttonInfo.ToolTip);
                ImGui.EndTooltip();
            }

            // Draw overlay stuff on that selectable

            ImGui.SameLine();
            // Rewinds the cursor to the selectable's start so the icon and label overlay it rather
            // than following it.
            ImGui.SetCursorPosX(cursorPositionX);

            if (iconPointer != IntPtr.Zero)
            {
                ImGui.Image(iconPointer, new Vector2(32, 32));
                ImGui.SameLine();
            }

            // Pushes the label down so it sits roughly centered against the 32-pixel icon.
            ImGui.SetCursorPosY(ImGui.GetCursorPosY() + 8);
            ImGui.Text(buttonInfo.ActionName);

            // Handle the click event from the earlier selectable not drawn yet
            if (buttonResult)
                buttonState = !buttonState;

            // Restores the X position that followed the selectable, so later items are laid out as
            // if only the selectable had been drawn.
            ImGui.SetCursorPosX(nextButtonX);

            return buttonResult;
        }

        private void DrawUISectionHeader(string title)
        {
            // A titled group of tool options
            ImGui.Text(title);
            // Draws the title followed by a horizontal rule.
            ImGui.Separator();
        }

        private void DrawUISectionFooter()
        {
            // Closes a section with a horizontal rule.
            ImGui.Separator();
        }

        private void DrawVerticalSeparator()
        {
            // Add a fake vertical separator
            ImGui.SameLine();

            ImGui.BeginDisabled();
            ImGui.PushStyleColor(ImGuiCol.Button, 0xA05A5A5A);
            // A disabled, recolored 2x38 button serves as the vertical line. The "###" ID keeps it
            // from showing a label.
            ImGui.Button("###faux_spacer_1", new Vector2(2, 38));
            ImGui.PopStyleColor();
            ImGui.EndDisabled();

        }
    }
}
