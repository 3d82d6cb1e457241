/*
 * Handles the spawn tree's context menu, the tag collection tree and the tool toolbar. The tag
 * tree's OnTag* handlers only enqueue changes into asyncFileTreeChanges. DrawTagCollectionWindow
 * drains that queue at the start of each draw, before the tree is drawn, so tree nodes and open
 * tag editors are changed only there. The tree context menu resolves which tag cache a node
 * belongs to by walking up to the root node. It then enables create, edit, delete, compile and
 * reference-search actions according to whether the cache is read-only and whether the node is a
 * tag or a folder.
 */
using GameToolsDotNet.Rendering.ImGuiUI;
using GameToolsDotNet.Rendering.ImGuiUI.Controls;
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using GameToolsDotNet.Utilities;
using ImGuiNET;
using Mutation.Halo.Cache;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Prometheus.Rendering.UI;
using Prometheus.Rendering.UI.Dialogs;
using Prometheus.Rendering.UI.Tools;
using Prometheus.Rendering.UI.Windows;
using SharpDX;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Mutation.Halo.Rendering.UI;
using Mutation.Halo.Rendering.UI.Dialogs;
using Mutation.Halo.Rendering.UI.Utilities;
using Mutation.Halo.TagGroups.Tags;
using Mutation.Halo.UI;
using Mutation.Halo.UI.Utilities;

namespace Prometheus.Rendering
{
    public partial class PrometheusUIRenderer : PrometheusRenderer
    {
        /// <summary>
        /// For a category root node only Delete All is enabled. For an individual spawn, Edit,
        /// Delete and Goto are enabled. Any action that edits the tag is also disabled when the
        /// active tag cache is read-only. When the popup is not open, the stored right-click target
        /// fields are cleared.
        /// </summary>
        void DrawSpawnWindowContextMenu(bool isRootNode, ScenarioSpawnCategoryInfo spawnCategory, object blockInstance, int[] blockIndices)
        {
            var tagCache = TagCacheCollection.GetTagCacheFromId(ActiveTagCacheId);
            var disableEditingOptions = tagCache.ReadOnly;

            if (ImGui.BeginPopup(SpawnsWindowContextMenuId))
            {
                if (ImGui.MenuItem("Edit", !isRootNode))
                {
                    // Works on a copy of the category's trail array, and gives each trail level
                    // the block index at the same position in blockIndices. blockIndices must
                    // therefore have at least as many entries as the trail.
                    var fieldTrail = (FieldTrailEntry[])spawnCategory.FieldTrail.FieldTrail.Clone();
                    for (var i = 0; i < fieldTrail.Length; i++)
                        fieldTrail[i].BlockIndex = blockIndices[i];

                    // The tab is titled with the category name and the last block index; for
                    // example, the spawn at index 3 of a category named Scenery gives "Scenery -
                    // 3".
                    var tabWindowTitle = $"{spawnCategory.Name} - {blockIndices.Last()}";
                    OpenScopedTagEditor(ActiveTagCacheId, ActiveScenario.GetFullTagPath(), blockInstance, tabWindowTitle, fieldTrail);
                }

                if (ImGui.MenuItem("Delete", !isRootNode && !disableEditingOptions))
                {
                    // The block is typed dynamic because its element type depends on the spawn
                    // type. The change is recorded before RemoveAt so that the record still
                    // captures the element at that index.
                    dynamic scenarioSpawnBlock = ScenarioSpawnInfo.GetScenarioSpawnBlock(ActiveScenario, spawnCategory.SpawnTypeDatum);
                    var history = ActiveScenario.GetTagChangeHistory();
                    history.AddChange(new TagBlockChangeRecord(TagChangeSource.User, TagChangeType.Removed, scenarioSpawnBlock, scenarioSpawnBlock[blockIndices.Last()]) { ChangeInfo = "Deleted scenario spawn", BlockIndex = blockIndices.Last() });
                    scenarioSpawnBlock.RemoveAt(blockIndices.Last());
                }

                if (ImGui.MenuItem("Delete All", isRootNode && !disableEditingOptions))
                {
                    dynamic scenarioSpawnBlock = ScenarioSpawnInfo.GetScenarioSpawnBlock(ActiveScenario, spawnCategory.SpawnTypeDatum);
                    var history = ActiveScenario.GetTagChangeHistory();
                    // ToArray takes a snapshot of every element before Clear, so the history
                    // record keeps the removed spawns.
                    history.AddChange(new TagBlockChangeRecord(TagChangeSource.User, TagChangeType.Cleared, scenarioSpawnBlock, scenarioSpawnBlock.ToArray()) { ChangeInfo = "Delete scenario spawns" });
                    scenarioSpawnBlock.Clear();
                }

                ImGui.Separator();
                if (ImGui.MenuItem("Goto", !isRootNode))
                {
                    GotoLookAtSpawn((ISpawnInfo)blockInstance);
                }
                ImGui.EndPopup();
            }
            else
            {
                spawnsWindowRightClickedSpawnCategory = null;
                spawnsWindowRightClickedBlockInstance = null;
                spawnsWindowRightClickedBlockIndex = -1;
            }
        }

        /// <summary>
        /// Places the camera 5 units along +Y and 1 along +Z from the spawn, looking back along (0,
        /// -5, -1). The horizontal distance is sqrt(0 + 25) = 5. Yaw is atan2(-1, 0) = -pi/2, and
        /// pitch is atan2(-1, 5), about -0.197 radians.
        /// </summary>
        void GotoLookAtSpawn(ISpawnInfo spawn)
        {
            var lookDir = new Vector3(0, -5, -1);
            var lookHorizontalDistance = (float)Math.Sqrt((lookDir.X * lookDir.X) + (lookDir.Y * lookDir.Y));
            var lookYaw = (float)Math.Atan2(lookDir.Z, lookDir.X);
            var lookPitch = (float)Math.Atan2(lookDir.Z, lookHorizontalDistance);

            Camera.Position = spawn.Position + new Vector3(0, 5, 1);
            Camera.Rotation = new Vector2(lookYaw, lookPitch);
        }

        /// <summary>
        /// Applies every queued change before drawing. Each change goes only to the first root node
        /// whose CacheId matches its datum, and the break after the switch stops the search there.
        /// </summary>
        void DrawTagCollectionWindow()
        {
            while (asyncFileTreeChanges.TryDequeue(out var dequeuedChange))
            {
                for (var i = 0; i < tagFileTree.Nodes.Count; i++)
                {
                    if (tagFileTree.Nodes[i].FileDatum.CacheId != dequeuedChange.datum.CacheId)
                        continue;

                    switch (dequeuedChange.type)
                    {
                        case FileTreeChangeType.TagAdded:
                            tagFileTree.Nodes[i].Add(dequeuedChange.path, dequeuedChange.datum);
                            break;
                        case FileTreeChangeType.TagRemoved:
                            // Besides dropping the node, removal discards the open editor list and
                            // the tagBlockOwners entry for that tag.
                            tagFileTree.Nodes[i].Remove(dequeuedChange.path, true);
                            tagEditorDialogs.Remove(dequeuedChange.datum);
                            tagBlockOwners.Remove(dequeuedChange.datum);
                            break;
                        case FileTreeChangeType.TagRenamed:
                            // The queued path is the old one, so the new path is read from the
                            // cache now. The node is moved by removing it and adding it again, and
                            // then the first editor that is not a child editor gets the new path
                            // as its title.
                            var newTagPath = TagCacheCollection.GetTagCacheFromId(dequeuedChange.datum.CacheId)[dequeuedChange.datum.TagDatum].GetFullTagPath();
                            tagFileTree.Nodes[i].Remove(dequeuedChange.path, true);
                            tagFileTree.Nodes[i].Add(newTagPath, dequeuedChange.datum);

                            if (tagEditorDialogs.ContainsKey(dequeuedChange.datum))
                            {
                                for (var j = 0; j < tagEditorDialogs[dequeuedChange.datum].Count; j++)
                                {
                                    if (tagEditorDialogs[dequeuedChange.datum][j].IsChildEditor)
                                        continue;

                                    tagEditorDialogs[dequeuedChange.datum][j].WindowTitle = newTagPath;
                                    break;
                                }
                            }

                            break;
                    }
                    break;
                }
            }

            // ImGui.End is called whether or not Begin succeeded, as ImGui requires.
            if (ImGui.Begin(TagCollectionWindowName, ref drawTagCollectionWindow))
            {
                tagFileTree?.DrawControl();
            }
            ImGui.End();
        }

        /// <summary>
        /// A double-click is ignored if any editor is already open for that tag datum.
        /// </summary>
        void tagFileTree_OnTreeNodeDoubleClicked(FileNameTreeNode<FileTreeDatum> node)
        {
            if (tagEditorDialogs.ContainsKey(node.FileDatum))
                return;

            OpenTagEditor(node.FileDatum.CacheId, node.FileDatum.TagDatum);
        }
        /// <summary>
        /// Returns true after an action that opens a dialog or editor, deletes tags, compiles, or
        /// sets the active scenario. It returns false when nothing was chosen, and also after Find
        /// references.
        /// </summary>
        bool tagFileTree_OnDrawContextMenu(FileNameTreeNode<FileTreeDatum> clickedNode)
        {
            TagCache clickedTagCache = null;
            // Only the root node's datum carries the cache id. A null datum or a CacheId of -1
            // leaves clickedTagCache null, which disables every editing action.
            var rootNode = clickedNode;
            while (rootNode.Parent != null)
                rootNode = rootNode.Parent;

            if (rootNode.FileDatum != null && rootNode.FileDatum.CacheId != -1)
                clickedTagCache = TagCacheCollection.GetTagCacheFromId(rootNode.FileDatum.CacheId);

            var isEditable = clickedTagCache != null && !clickedTagCache.ReadOnly;
            // A leaf is a node whose datum points to a real tag; folder nodes have
            // datum_index.None or no datum.
            var isLeaf = clickedNode.FileDatum != null && clickedNode.FileDatum.TagDatum != datum_index.None;

            if (ImGui.MenuItemEx("New tag", $"{Convert.ToChar(PrometheusUIIcons.New)}", null, false, isEditable))
            {
                // Builds the folder path relative to the root. For example, if the full path were
                // "MyTags\objects\rifle" with root "MyTags" on a tag leaf, removing the root gives
                // "\objects\rifle". Removing the leaf name gives "\objects\", and trimming the
                // leading and trailing backslashes leaves "objects".
                var defaultDirectory = clickedNode.GetFullPath();
                if (defaultDirectory.StartsWith(rootNode.Name, StringComparison.Ordinal))
                    defaultDirectory = defaultDirectory.Substring(rootNode.Name.Length);
                if (clickedNode.FileDatum != null && defaultDirectory.EndsWith(clickedNode.Name, StringComparison.Ordinal))
                    defaultDirectory = defaultDirectory.Remove(defaultDirectory.Length - clickedNode.Name.Length);

                if (defaultDirectory.Length > 0 && defaultDirectory[0] == '\\')
                    defaultDirectory = defaultDirectory.Substring(1);
                if (defaultDirectory.EndsWith("\\"))
                    defaultDirectory = defaultDirectory.Remove(defaultDirectory.Length - 1);

                var dialog = new NewTagDialog(rootNode.FileDatum.CacheId, defaultDirectory)
                {
                    AllowResize = true,
                    AutoResize = false,
                    OnDialogClose = new TagTreeNodeActions() { clickedTagCache = clickedTagCache, clickedNode = clickedNode, owner = this }.NewTagDialog_OnDialogClose
                };

                ShowDialog(dialog);
                return true;
            }

            if (ImGui.MenuItemEx("Edit", $"{Convert.ToChar(PrometheusUIIcons.Edit)}", null, false, isLeaf))
            {
                OpenTagEditor(clickedNode.FileDatum.CacheId, clickedNode.FileDatum.TagDatum);
                return true;
            }

            if (ImGui.MenuItemEx("Delete", $"{Convert.ToChar(PrometheusUIIcons.Delete)}", null, false, isEditable))
            {
                // A folder deletes every tag datum that GetTagDatums collects under it, while a
                // leaf deletes only its own tag. Both cases cast the cache to
                // TagFileCollection<TagFile>.
                if (!isLeaf)
                {
                    var baseDatums = GetTagDatums(clickedNode);
                    var tagFileCollection = (TagFileCollection<TagFile>)clickedTagCache;
                    for (var i = 0; i < baseDatums.Length; i++)
                        tagFileCollection.Remove(baseDatums[i]);
                }
                else
                {
                    var tagFileCollection = (TagFileCollection<TagFile>)clickedTagCache;
                    tagFileCollection.Remove(clickedNode.FileDatum.TagDatum);
                }
                return true;
            }

            ImGui.Separator();

            // Tag specific options

            if (clickedTagCache != null && isLeaf)
            {
                // Extra options depend on the tag's group; only scenario ("scnr") tags add entries
                // here.
                switch ((string)clickedTagCache[clickedNode.FileDatum.TagDatum].GroupTag)
                {
                    case "scnr":
                        if (ImGui.MenuItemEx("Compile scenario", $"{Convert.ToChar(PrometheusUIIcons.Compile)}", null, false, !clickedTagCache.ReadOnly))
                        {
                            var actions = new TagTreeNodeActions() { clickedTagCache = clickedTagCache, clickedNode = clickedNode, owner = this };
                            // If any tag in the cache has unsaved changes, the user is asked about
                            // saving first, and the dialog's close handler decides how to proceed.
                            // Otherwise the scenario compiles right away.
                            if (clickedTagCache.TagModificationCache.UnsavedTagCount > 0)
                            {
                                var dialog = new ImGuiMessageBox("Unsaved changes", "Some tags have unsaved changes, do you want to save them before compiling?", ImGuiMessageBoxOptions.YesNoCancel)
                                {
                                    OnDialogClose = actions.CompileSaveChangesDialog_OnDialogClose
                                };

                                ShowDialog(dialog);
                            }
                            else
                                actions.CompileScenario();

                            return true;
                        }

                        // Unlike compile, this item stays enabled for read-only caches.
                        if (ImGui.MenuItemEx("Set active scenario", $"{Convert.ToChar(PrometheusUIIcons.Scenario)}"))
                        {
                            LoadAndSetActiveScenario(clickedNode.FileDatum.CacheId, clickedNode.FileDatum.TagDatum);
                            return true;
                        }

                        ImGui.Separator();
                        break;
                }
            }

            if (ImGui.MenuItemEx("Find references", $"{Convert.ToChar(PrometheusUIIcons.Search)}", null, false, isLeaf))
            {
                var findReferencesWin = new FindReferencesWindow(this, clickedNode.FileDatum);
                findReferencesWin.Size = new Vector2(850, -1);
                OpenWindow(findReferencesWin);
            }

            return false;
        }
        /// <summary>
        /// These handlers only enqueue, and the tree itself changes later inside
        /// DrawTagCollectionWindow.
        /// </summary>
        void tagFileTree_OnTagAdded(int cacheId, datum_index datum, string tagFilePath)
        {
            asyncFileTreeChanges.Enqueue((FileTreeChangeType.TagAdded, tagFilePath, new FileTreeDatum(cacheId, datum)));
        }
        void tagFileTree_OnTagRemoved(int cacheId, datum_index datum, TagCacheEntry entry)
        {
            // The path is taken from the cache entry at the time of removal, because the tree node
            // is found by that path.
            asyncFileTreeChanges.Enqueue((FileTreeChangeType.TagRemoved, entry.GetFullTagPath(), new FileTreeDatum(cacheId, datum)));
        }
        /// <summary>
        /// If the tag has no loaded instance, it returns true and shows no prompt. Otherwise it
        /// returns false and asks the user: Yes saves the in-memory tag back to disk, and No
        /// removes it from the cache.
        /// </summary>
        bool tagFileTree_OnTagDeleted(int cacheId, datum_index datum, string tagFilePath)
        {
            if (TagCacheCollection.GetTagCacheFromId(cacheId).GetTagInstance(datum, null, SerializationFlags.AllowDirtyDehandled) == null)
            {
                return true;
            }

            var dialog = new ImGuiMessageBox("Save deleted tag", $"The tag file '{tagFilePath}' no longer exists on disk, would you like to save it?\nIf you select no the tag file will be lost.", ImGuiMessageBoxOptions.YesNo)
            {
                OnDialogClose = (sender) =>
                {
                    var tagCache = (TagFileCollection<TagFile>)TagCacheCollection.GetTagCacheFromId(cacheId);
                    if (sender.Result == ImGuiDialogBoxResult.Yes)
                    {
                        tagCache.GetTagFile(datum).Save();
                    }
                    else
                    {
                        tagCache.Remove(datum);
                    }
                }
            };
            ShowDialog(dialog);
            return false;
        }
        void tagFileTree_OnTagRenamed(int cacheId, datum_index datum, string oldTagPath, string newTagPath)
        {
            // The old path is queued because the tree still holds the node under that path. The
            // new path is looked up again when the change is applied.
            asyncFileTreeChanges.Enqueue((FileTreeChangeType.TagRenamed, oldTagPath, new FileTreeDatum(cacheId, datum)));
        }

        /// <summary>
        /// The toolbar is a fixed, untitled strip with one 32-pixel image button per tool. The
        /// buttons are disabled while no BSP is loaded, but tooltips still show because of
        /// AllowWhenDisabled.
        /// </summary>
        void DrawToolbarWindow()
        {
            if (ImGui.Begin(ToolbarWindowName, ref drawToolbarWindow,
                ImGuiWindowFlags.NoResize |
                ImGuiWindowFlags.NoScrollbar |
                ImGuiWindowFlags.AlwaysAutoResize |
                ImGuiWindowFlags.NoTitleBar))
            {
                if (ActiveBsp == null)
                    ImGui.BeginDisabled();

                for (var i = 0; i < toolWindows.Count; i++)
                {
                    // A tool without an icon view falls back to the checkerboard texture.
                    var iconTextureId = toolWindows[i].IconShaderResourceView != null ?
                        toolWindows[i].IconShaderResourceView.NativePointer :
                        CheckerboardTextureResource.NativePointer;

                    if (ImGui.ImageButton(toolWindows[i].Name, iconTextureId, new Vector2(32)))
                    {
                        SetActiveTool(i);
                    }
                    // SameLine keeps the buttons in one row. IsItemHovered still refers to the
                    // image button, because SameLine submits no item.
                    ImGui.SameLine();

                    if (toolWindows[i].TooltipText != "" && ImGui.IsItemHovered(ImGuiHoveredFlags.AllowWhenDisabled))
                    {
                        ImGui.BeginTooltip();
                        ImGui.Text(toolWindows[i].TooltipText);
                        ImGui.EndTooltip();
                    }
                }

                if (ActiveBsp == null)
                    ImGui.EndDisabled();
            }
            ImGui.End();
        }
    }
}
