/*
 * Holds two background tasks on the renderer, the unsaved-changes and settings windows, and
 * several dialog-close callbacks. OpenTagFolderTask loads a tag folder, registers it and builds a
 * file tree in the background. On completion it makes that cache active, routes the collection's
 * tag events to the renderer's tree handlers and adds the tree. SetActiveScenarioTask runs
 * SetActiveScenario off the UI thread and then refreshes the spawn palette window. The windows are
 * immediate-mode ImGui draws called each frame, and dialog callbacks queue compile or
 * collection-creation tasks on taskPool, saving tags first when asked.
 */
using GameToolsDotNet.Rendering.ImGuiUI;
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using GameToolsDotNet.Rendering.ImGuiUI.Utilities;
using GameToolsDotNet.Utilities;
using ImGuiNET;
using Mutation.Halo;
using Mutation.Halo.Cache;
using Mutation.Halo.Debugging;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.UI.Utilities;
using Prometheus.Rendering.DirectX;
using Prometheus.Rendering.UI.Dialogs;
using Prometheus.Rendering.UI.Tasks;
using SharpDX;
using SharpDX.Direct3D11;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Mutation.Halo.Rendering;

namespace Prometheus.Rendering
{
    public partial class PrometheusUIRenderer : PrometheusRenderer
    {
        #region Tasks

        /// <summary>
        /// Nested inside the renderer so it can call the renderer's private tree handlers through
        /// owner.
        /// </summary>
        public class OpenTagFolderTask : UITask
        {
            /// <summary>
            /// Carries the loaded collection, its cache id and its tree from DoBackgroundWork to
            /// BackgroundWorkCompleted through e.Result.
            /// </summary>
            private class OpenTagFolderTaskResult
            {
                public TagFileCollection<TagFile> TagCollection;
                public int CacheId;
                public FileNameTreeNode<FileTreeDatum> FileTree;
            }
            private ImGuiMessageBox messageBox;

            private PrometheusUIRenderer owner = null;

            public OpenTagFolderTask(PrometheusUIRenderer owner, string name, bool supportsCancellation) : base(name, supportsCancellation)
            {
                this.owner = owner;

                messageBox = new ImGuiMessageBox("Status", "Loading tags...", ImGuiMessageBoxOptions.None);
                messageBox.ShowTitle = false;
                messageBox.Size = new SharpDX.Vector2(350, 100);
                messageBox.AllowResize = false;
                messageBox.CenterCaption = true;
            }

            protected override void DoBackgroundWork(object sender, DoWorkEventArgs e)
            {
                // e.Argument is the folder path string, which also becomes the tree root's name
                // below.
                TagFileCollection<TagFile> tagCollection = new TagFileCollection<TagFile>((string)e.Argument, false, true);
                // Initialize must run before the collection is registered and enumerated, or the
                // tree would be built from an unfilled collection.
                tagCollection.Initialize();
                int cacheId = TagCacheCollection.AddTagCache(tagCollection);
                // ToDictionary throws on duplicate full tag paths; an exception here reaches
                // BackgroundWorkCompleted as e.Error and shows the error box.
                Dictionary<string, FileTreeDatum> tagTreeEntries = tagCollection.ToArray().ToDictionary(t => t.GetFullTagPath(), t => new FileTreeDatum(cacheId, t.Datum));
                FileNameTree<FileTreeDatum> fileTree = FileNameTree<FileTreeDatum>.BuildFileNameTree(tagTreeEntries);
                fileTree.Name = (string)e.Argument;
                // A Null tag datum marks the root as the cache itself, not a tag.
                fileTree.FileDatum = new FileTreeDatum(cacheId, datum_index.Null);

                e.Result = new OpenTagFolderTaskResult()
                {
                    TagCollection = tagCollection,
                    CacheId = cacheId,
                    FileTree = fileTree
                };
            }

            protected override void BackgroundWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
                // RunWorkerCompletedEventArgs.Result throws when Error is set or the work was
                // cancelled, so it is read only after both are checked.
                OpenTagFolderTaskResult result = (e.Error == null && !e.Cancelled) ? (OpenTagFolderTaskResult)e.Result : null;
                if (result != null)
                {
                    // A freshly loaded folder becomes the active tag cache.
                    owner.ActiveTagCacheId = result.CacheId;
                    TagFileCollection<TagFile> tagCollection = (TagFileCollection<TagFile>)TagCacheCollection.GetTagCacheFromId(result.CacheId);
                    // Each handler captures result.CacheId, so the renderer knows which cache's
                    // tree to update; these subscriptions are made on completion, after the tree
                    // exists.
                    tagCollection.OnTagAdded += (datum_index datum, string tagFilePath) =>
                    {
                        owner.tagFileTree_OnTagAdded(result.CacheId, datum, tagFilePath);
                    };
                    tagCollection.OnTagRemoved += (datum_index datum, TagCacheEntry entry) =>
                    {
                        owner.tagFileTree_OnTagRemoved(result.CacheId, datum, entry);
                    };
                    // OnTagDeleted returns the handler's value, unlike the other events.
                    tagCollection.OnTagDeleted += (datum_index datum, string tagFilePath) =>
                    {
                        return owner.tagFileTree_OnTagDeleted(result.CacheId, datum, tagFilePath);
                    };
                    tagCollection.OnTagRenamed += (datum_index datum, string oldTagPath, string newTagPath) =>
                    {
                        owner.tagFileTree_OnTagRenamed(result.CacheId, datum, oldTagPath, newTagPath);
                    };
                    // Any tag modification shows the reload message, whatever the datum.
                    tagCollection.OnTagModified += (datum_index datum) =>
                    {
                        owner.ShowTagReloadMessage();
                    };
                    // Expanded so the new folder's contents show as soon as it is added.
                    result.FileTree.Expanded = true;
                    owner.tagFileTree.Nodes.Add(result.FileTree);

                    DebugLog.WriteLine(DebugLogLevel.Info, string.Format("Loaded {0} tags", result.TagCollection.Count));
                }
                else if (e.Error != null)
                {
                    owner.ShowDialog(new ImGuiMessageBox("Tag folder error", "An error occurred while trying to load the tag folder.", ImGuiMessageBoxOptions.Ok));
                }

                // The base completion runs last on every path.
                base.BackgroundWorkCompleted(sender, e);
            }

            public override void UpdateUI()
            {
                if (!messageBox.IsDisplayed) messageBox.ShowDialog();
                messageBox.DrawDialog();
            }
        }

        public class SetActiveScenarioTask : UITask
        {
            private ImGuiMessageBox messageBox;

            private PrometheusUIRenderer owner = null;

            public SetActiveScenarioTask(PrometheusUIRenderer owner, string name, bool supportsCancellation) : base(name, supportsCancellation)
            {
                this.owner = owner;

                messageBox = new ImGuiMessageBox("Status", "Loading scenario...", ImGuiMessageBoxOptions.None);
                messageBox.ShowTitle = false;
                messageBox.Size = new SharpDX.Vector2(350, 100);
                messageBox.AllowResize = false;
                messageBox.CenterCaption = true;
            }

            protected override void DoBackgroundWork(object sender, DoWorkEventArgs e)
            {
                SetActiveScenarioTaskArguments args = (SetActiveScenarioTaskArguments)e.Argument;
                // The scenario is loaded on the worker thread; the palette window is refreshed
                // afterwards on completion.
                owner.SetActiveScenario(args.CacheId, args.ScenarioDatum);
            }

            protected override void BackgroundWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
                // The spawn palette window is switched to the new scenario only when loading
                // raised no exception.
                if (e.Error == null)
                {
                    owner.spawnPaletteWindow.SetActiveScenario();
                }
                else
                {
                    owner.ShowDialog(new ImGuiMessageBox("Scenario error", "An error occurred while trying to load the scenario.", ImGuiMessageBoxOptions.Ok));
                }

                base.BackgroundWorkCompleted(sender, e);
            }

            public override void UpdateUI()
            {
                if (!messageBox.IsDisplayed) messageBox.ShowDialog();
                messageBox.DrawDialog();
            }
        }

        #endregion

        #region Unsaved changes

        private void DrawUnsavedChangesWindow()
        {
            // The title shows the count from the previous pass, since the count is reset and
            // recomputed after Begin.
            if (ImGui.Begin($"Unsaved Changes ({tagsWithUnsavedChanges}){UnsavedChangesWindowName}", ref drawUnsavedChangesWindow))
            {
                // Reset, then summed over every cache that has a modification cache.
                tagsWithUnsavedChanges = 0;
                ImGui.BeginChild("##unsaved_tag_tree", new SharpDX.Vector2(0, 0), true);

                // Transparent button background so the save and undo image buttons show only their
                // icons; popped after the loop.
                ImGui.PushStyleColor(ImGuiCol.Button, new SharpDX.Vector4(0.0f, 0.0f, 0.0f, 0.0f));

                var tagCaches = TagCacheCollection.GetTagCacheList();
                for (int i = 0; i < tagCaches.Length; i++)
                {
                    // Caches without a modification cache add nothing to the count.
                    if (tagCaches[i].Value.TagModificationCache == null) continue;

                    var unsavedTags = tagCaches[i].Value.TagModificationCache.GetUnsavedTags();
                    tagsWithUnsavedChanges += unsavedTags.Length;

                    System.Diagnostics.Debug.Assert(tagCaches[i].Value.Name != null);
                    // The "##tag_cache_{i}" suffix keeps nodes distinct when two caches share a
                    // name.
                    if (ImGui.TreeNodeEx($"{tagCaches[i].Value.Name} ({unsavedTags.Length})##tag_cache_{i}", ImGuiTreeNodeFlags.DefaultOpen))
                    {
                        for (int j = 0; j < unsavedTags.Length; j++)
                        {
                            // The row's start X lets the undo button sit a fixed 25 px after the
                            // save button.
                            float x = ImGui.GetCursorPosX();
                            // Button IDs include both i and j, so each row's buttons are unique.
                            if (ImGui.ImageButton($"save_btn_{i}_{j}", unsavedChangesIconResourceViews[0].NativePointer, new SharpDX.Vector2(16, 16)))
                            {
                                // Only TagFileCollection caches can be saved here; any other cache
                                // type throws NotSupportedException from inside the draw.
                                if (tagCaches[i].Value is TagFileCollection<TagFile>)
                                {
                                    // The tag file is found by its full tag path.
                                    TagFile tagFile = ((TagFileCollection<TagFile>)tagCaches[i].Value).GetTagFile(unsavedTags[j].Value.TagInstance.GetFullTagPath());
                                    tagFile.Save();
                                    DebugLog.WriteLine(DebugLogLevel.Info, "Saved changes to " + tagFile.TagInstance.GetFullTagPath());
                                }
                                else
                                {
                                    throw new NotSupportedException(string.Format("Tag cache of type '{0}' not supported", tagCaches[i].Value.GetType()));
                                }
                            }

                            ImGui.SameLine();

                            ImGui.SetCursorPosX(x + 25);
                            if (ImGui.ImageButton($"undo_btn_{i}_{j}", unsavedChangesIconResourceViews[1].NativePointer, new SharpDX.Vector2(16, 16)))
                            {
                                // ResetActiveTool follows the discard so the active tool restarts
                                // against the reverted tag data.
                                unsavedTags[j].Value.TagInstance.GetTagChangeHistory().DiscardUnsavedChanges();
                                ResetActiveTool();
                            }

                            ImGui.SameLine();

                            ImGui.AlignTextToFramePadding();
                            ImGui.Text(unsavedTags[j].Value.TagInstance.GetFullTagPath());
                        }

                        ImGui.TreePop();
                    }
                }

                ImGui.PopStyleColor();

                ImGui.EndChild();
            }
            else
            {
                tagsWithUnsavedChanges = 0;
                var tagCaches = TagCacheCollection.GetTagCacheList();
                for (int i = 0; i < tagCaches.Length; i++)
                {
                    if (tagCaches[i].Value.TagModificationCache == null) continue;

                    var unsavedTags = tagCaches[i].Value.TagModificationCache.GetUnsavedTags();
                    tagsWithUnsavedChanges += unsavedTags.Length;
                }
            }
            // ImGui requires End after every Begin, whatever Begin returned.
            ImGui.End();
        }

        #endregion
        #region Settings

        private void DrawSettingsWindow()
        {
            if (ImGui.Begin(SettingsWindowName, ref drawSettingsWindow))
            {
                if (ImGui.CollapsingHeader("Camera", ImGuiTreeNodeFlags.DefaultOpen))
                {
                    ImGui.Indent();

                    // Camera values are copied out and written back only when an input reports a
                    // change.
                    Vector3 cameraPosition = Camera.Position;
                    if (ImGui.InputFloat3("Position", ref cameraPosition)) Camera.Position = cameraPosition;

                    Vector2 cameraRotation = Camera.Rotation;
                    if (ImGui.InputFloat2("Rotation", ref cameraRotation)) Camera.Rotation = cameraRotation;

                    float cameraSpeed = Camera.Speed;
                    if (ImGui.DragFloat("Movement speed", ref cameraSpeed)) Camera.Speed = cameraSpeed;

                    ImGui.Unindent();
                }

                ImGui.NewLine();

                if (ImGui.CollapsingHeader("Renderer", ImGuiTreeNodeFlags.DefaultOpen))
                {
                    ImGui.Indent();

                    // Renderer properties are assigned only when the field was edited.
                    float fieldOfView = FieldOfView;
                    if (ImGui.InputFloat("Field of view", ref fieldOfView)) FieldOfView = fieldOfView;

                    float worldDrawDistanceMin = DrawDistanceMin;
                    if (ImGui.InputFloat("Draw distance min", ref worldDrawDistanceMin)) DrawDistanceMin = worldDrawDistanceMin;

                    float worldDrawDistanceMax = DrawDistanceMax;
                    if (ImGui.InputFloat("Draw distance max", ref worldDrawDistanceMax)) DrawDistanceMax = worldDrawDistanceMax;

                    ImGui.Unindent();
                }

                ImGui.NewLine();

                if (ImGui.CollapsingHeader("Scenario", ImGuiTreeNodeFlags.DefaultOpen))
                {
                    ImGui.Indent();

                    // An empty preview is shown when there is no active BSP.
                    string activeBspPath = ActiveBsp != null ? ActiveBsp.TagFilePath : "";
                    // Disabled scope is opened and closed under the same condition so
                    // Begin/EndDisabled stay paired.
                    if (ActiveScenario == null) ImGui.BeginDisabled();
                    {
                        ImGui.Text("Active bsp:");
                        ImGui.SameLine();
                        if (ImGui.BeginCombo("##active_bsp_combo", activeBspPath))
                        {
                            for (int i = 0; i < ActiveScenario.structure_bsps.Count; i++)
                            {
                                // Empty BSP slots are skipped, but i still counts them, so
                                // ActiveBspIndex keeps matching the structure_bsps position.
                                if (ActiveScenario.structure_bsps[i].structure_bsp.Datum == datum_index.Null) continue;
                                string bspPath = ActiveScenario.TagCacheOwner[ActiveScenario.structure_bsps[i].structure_bsp.Datum].GetFullTagPath();
                                if (ImGui.Selectable(bspPath, ActiveScenario.ActiveBspIndex == i))
                                {
                                    // SwitchBsp runs only when a different BSP is picked.
                                    if (ActiveScenario.ActiveBspIndex != i) SwitchBsp(i);
                                }
                            }

                            ImGui.EndCombo();
                        }
                    }
                    if (ActiveScenario == null) ImGui.EndDisabled();

                    ImGui.Unindent();
                }

                ImGui.NewLine();

                if (ImGui.CollapsingHeader("Layers", ImGuiTreeNodeFlags.DefaultOpen))
                {
                    ImGui.Indent();

                    // Layer toggles are shown only when both a scenario and a BSP are active.
                    if (ActiveScenario != null && ActiveBsp != null)
                    {
                        // The checkbox and color edit write straight into the active BSP's fields
                        // through ref.
                        ImGui.Checkbox("##chk_collision_bsp", ref ActiveBsp.drawCollisionBsp);
                        ImGui.SameLine();
                        ImGui.ColorEdit4("##clr_collision_bsp", ref ActiveBsp.collisionBspColor, ImGuiColorEditFlags.NoInputs);
                        ImGui.SameLine();
                        ImGui.AlignTextToFramePadding();
                        ImGui.Text("Collision bsp");
                        ImGui.Checkbox("Bsp decorators", ref ActiveBsp.drawDecorators);

                        if (ImGui.TreeNodeEx("Bsp Layers", ImGuiTreeNodeFlags.DefaultOpen))
                        {
                            ImGui.Checkbox("##chk_basemap", ref RenderOptions.DrawBasemap);
                            ImGui.SameLine();
                            // Alternative texture colors are rebuilt only when a color is changed.
                            if (ImGui.ColorEdit4("##clr_basemap", ref RenderOptions.BasemapColor, ImGuiColorEditFlags.NoInputs)) UpdateAlternativeTextureColors();
                            ImGui.SameLine();
                            ImGui.AlignTextToFramePadding();
                            ImGui.Text("Basemap");
                            ImGui.Checkbox("##chk_lightmap", ref RenderOptions.DrawLightmap);
                            ImGui.SameLine();
                            if (ImGui.ColorEdit4("##clr_lightmap", ref RenderOptions.LightmapColor, ImGuiColorEditFlags.NoInputs)) UpdateAlternativeTextureColors();
                            ImGui.SameLine();
                            ImGui.AlignTextToFramePadding();
                            ImGui.Text("Lightmap");

                            ImGui.TreePop();
                        }
                    }

                    ImGui.Unindent();
                }
            }
            ImGui.End();
        }

        #endregion

        #region Tag file tree

        /// <summary>
        /// The download dialog opens only on Yes and receives the same update result.
        /// </summary>
        private void ShowUpdateAvailableDialog(CheckForUpdateTaskResult result)
        {
            ShowDialog(new UpdateAvailableDialog(result)
            {
                AllowResize = true, AutoResize = false,
                OnDialogClose = (sender) =>
                {
                    if (sender.Result == ImGuiDialogBoxResult.Yes)
                    {
                        ShowDialog(new DownloadUpdateDialog(result));
                    }
                }
            });
        }

        /// <summary>
        /// Only Ok queues a collection-creation task with the dialog's folder and source paths.
        /// </summary>
        private void NewTagCollectionDialog_OnDialogClose(ImGuiDialogBox sender)
        {
            NewTagCollectionDialog dialog = (NewTagCollectionDialog)sender;
            if (sender.Result == ImGuiDialogBoxResult.Ok)
            {
                CreateTagCollectionTask task = new CreateTagCollectionTask(this, "create_tag_collection", dialog.TagFolderPath, dialog.TagSourcePaths);
                taskPool.AddTask(task);
            }
        }

        /// <summary>
        /// The task name is the scenario's file name, e.g. "levels\a10\a10" gives "a10"; the active
        /// cache id is used.
        /// </summary>
        private void CompileActiveScenario()
        {
            string scenarioTag = System.IO.Path.GetFileName(ActiveScenario.GetFullTagPath());
            CompileMapTask task = new CompileMapTask(this, scenarioTag, ActiveTagCacheId, ActiveScenario.GetFullTagPath());
            taskPool.AddTask(task);
        }

        /// <summary>
        /// Yes saves then compiles, No compiles without saving, Cancel does neither; saving comes
        /// first so the compile reads the saved tags.
        /// </summary>
        private void CompileSaveChangesDialog_OnDialogClose(ImGuiDialogBox sender)
        {
            if (sender.Result == ImGuiDialogBoxResult.Yes)
            {
                SaveTagsForCacheId(ActiveTagCacheId);
            }
            if (sender.Result != ImGuiDialogBoxResult.Cancel)
            {
                CompileActiveScenario();
            }
        }

        /// <summary>
        /// Recurses depth-first; a node with children counts as a folder and only its descendants
        /// are collected, e.g. folder a{x, y} and leaf z give [x, y, z]. Leaves with no FileDatum
        /// or a Null tag datum are skipped.
        /// </summary>
        internal static datum_index[] GetTagDatums(FileNameTreeNode<FileTreeDatum> node)
        {
            List<datum_index> tags = new List<datum_index>();

            for (int i = 0; i < node.Nodes.Count; i++)
            {
                if (node.Nodes[i].Nodes.Count > 0) tags.AddRange(GetTagDatums(node.Nodes[i]));
                else if (node.Nodes[i].FileDatum != null && node.Nodes[i].FileDatum.TagDatum != datum_index.Null)
                    tags.Add(node.Nodes[i].FileDatum.TagDatum);
            }

            return tags.ToArray();
        }

        /// <summary>
        /// Holds the cache, node and renderer behind a tree right-click; the fields must be set
        /// before any callback here runs.
        /// </summary>
        private sealed class TagTreeNodeActions
        {
            public TagCache clickedTagCache;
            public FileNameTreeNode<FileTreeDatum> clickedNode;
            public PrometheusUIRenderer owner;

            internal void NewTagDialog_OnDialogClose(ImGuiDialogBox sender)
            {
                if (sender.Result == ImGuiDialogBoxResult.Ok)
                {
                    NewTagDialog dialog = (NewTagDialog)sender;
                    // The clicked cache must be a TagFileCollection, or this cast throws
                    // InvalidCastException.
                    TagFileCollection<TagFile> tagCollection = (TagFileCollection<TagFile>)clickedTagCache;
                    // Ok on an existing path means Yes to the overwrite question: a new default tag replaces it.
                    if (clickedTagCache.Contains(dialog.GroupTag, dialog.TagPath))
                        tagCollection.Remove(clickedTagCache[clickedTagCache.IndexOf(dialog.GroupTag, dialog.TagPath)].Datum);
                    // Runs after any removal, so the path is free when the new default tag is
                    // added.
                    tagCollection.AddNewTag(dialog.GroupTag, dialog.TagPath);
                }
            }

            internal void CompileScenario()
            {
                // clickedNode must be a tag leaf whose FileDatum points into clickedTagCache.
                string scenarioPath = clickedTagCache[clickedNode.FileDatum.TagDatum].GetFullTagPath();
                string scenarioTag = System.IO.Path.GetFileName(scenarioPath);
                // Uses the clicked node's cache id, not ActiveTagCacheId as CompileActiveScenario
                // does.
                CompileMapTask task = new CompileMapTask(owner, scenarioTag, clickedNode.FileDatum.CacheId, scenarioPath);
                owner.taskPool.AddTask(task);
            }

            /// <summary>
            /// Same Yes/No/Cancel handling as the renderer's own compile dialog, applied to the
            /// clicked node's cache.
            /// </summary>
            internal void CompileSaveChangesDialog_OnDialogClose(ImGuiDialogBox sender)
            {
                if (sender.Result == ImGuiDialogBoxResult.Yes)
                {
                    owner.SaveTagsForCacheId(clickedNode.FileDatum.CacheId);
                }
                if (sender.Result != ImGuiDialogBoxResult.Cancel)
                {
                    CompileScenario();
                }
            }
        }

        #endregion

        /// <summary>
        /// Both rain fall fields are cleared whatever result the dialog closed with.
        /// </summary>
        private void RainFallDialog_OnDialogClose(ImGuiDialogBox sender)
        {
            avatarRainFall = null;
            emblemRainFall = null;
        }
    }
}
