/*
 * Builds a tag collection folder from a list of sources on a background worker and reports
 * progress to an ImGui dialog. DoBackgroundWork walks the sources in order. A source with no
 * extension is treated as a tag folder and ends the run with a NotSupportedException. Any other
 * source is opened as an H2X cache map, and each of its tags is either written fresh or merged
 * into a tag already in the collection. Each ReportProgress call carries a ProgressUpdateType
 * code, which ProgressChanged applies to the dialog. When the worker ends, BackgroundWorkCompleted
 * either offers to open the collection or shows the error, and UpdateUI draws whichever dialog is
 * live each frame.
 */
using GameToolsDotNet.Utilities;
using Mutation.Halo.TagGroups;
using Mutation.Halo.Cache;
using Mutation.Halo.Cache.Map;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.FieldTypes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using SharpDX;
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using GameToolsDotNet.Rendering.ImGuiUI.Utilities;
using Prometheus.Rendering.UI.Dialogs;
using Mutation.Halo.TagGroups.Tags;

#pragma warning disable 1591

namespace Prometheus.Rendering.UI.Tasks
{
    /// <summary>
    /// Task to create a tag collection from a list of map or tag folder sources
    /// </summary>
    public class CreateTagCollectionTask : UITask
    {
        /// <summary>
        /// Argument passed through StartWork to DoBackgroundWork, which reads the output directory
        /// and sources from here rather than from the task's fields.
        /// </summary>
        private class CreateTagCollectionTaskInfo
        {
            /// <summary>
            /// Root folder that every output tag path is built under, joined with a backslash.
            /// </summary>
            public string TagCollectionDirectory;
            /// <summary>
            /// Sources in processing order; ProgressChanged uses the same order to name the source
            /// currently being processed.
            /// </summary>
            public string[] TagSources;
        }

        /// <summary>
        /// Codes sent in the ProgressPercentage slot of ReportProgress; the value is not a
        /// percentage but tells ProgressChanged how to read UserState.
        /// </summary>
        private enum ProgressUpdateType
        {
            /// <summary>
            /// UserState is an int used as the per-source maximum of the dialog's collection bar.
            /// </summary>
            CollectionStarted = 0,
            /// <summary>
            /// Advances the overall counter; it is reported for each finished source and each
            /// unreadable map, because that counter also indexes tagSources.
            /// </summary>
            CollectionCompleted,
            CopyingTag,
            DecompilingTag,
            /// <summary>
            /// UserState is a message string that is collected into processingErrors and listed
            /// when the task finishes.
            /// </summary>
            ErrorOccurred,
        };

        private string tagCollectionDirectory;

        /// <summary>
        /// Same array handed to the worker; ProgressChanged indexes it by the number of completed
        /// sources.
        /// </summary>
        private string[] tagSources;

        private PrometheusUIRenderer owner = null;

        /// <summary>
        /// Shown while the worker runs; set to null on success so UpdateUI stops drawing it.
        /// </summary>
        private CreateTagCollectionProgressDialog progressDialog = null;

        /// <summary>
        /// Created only after a successful run; its close handler holds back the base completion
        /// until the user answers.
        /// </summary>
        private ImGuiMessageBox openCollectionDialog = null;

        /// <summary>
        /// Filled on the progress side from ErrorOccurred updates and joined into the final prompt.
        /// </summary>
        private List<string> processingErrors = new List<string>();

        /// <summary>
        /// Constructor to create a tag collection from a list of map or tag folder sources
        /// </summary>
        public CreateTagCollectionTask(PrometheusUIRenderer owner, string name, string tagCollectionDir, string[] tagSources) :
            base(name, true)
        {
            this.owner = owner;
            this.tagCollectionDirectory = tagCollectionDir;
            this.tagSources = tagSources;

            // Built before StartWork because ProgressChanged writes into it; the total bar counts
            // sources, one step per CollectionCompleted, and its width is a third of the view.
            this.progressDialog = new CreateTagCollectionProgressDialog
            {
                Size = new Vector2(owner.ViewSize.Width / 3, -1),
                TotalProgressCurrentValue = 0,
                TotalProgressMaxValue = tagSources.Length,
                OnDialogClose = delegate (ImGuiDialogBox sender)
                {
                    // Cancel only requests a stop: the worker polls CancellationPending before
                    // each cache entry and returns with Result false.
                    if (this.progressDialog.Result == ImGuiDialogBoxResult.Cancel)
                    {
                        this.worker.CancelAsync();
                    }
                }
            };

            this.StartWork(new CreateTagCollectionTaskInfo
            {
                TagCollectionDirectory = tagCollectionDirectory,
                TagSources = this.tagSources
            });
        }

        /// <summary>
        /// Runs on the worker. It reads everything from the CreateTagCollectionTaskInfo argument
        /// and communicates back only through ReportProgress.
        /// </summary>
        protected override void DoBackgroundWork(object sender, DoWorkEventArgs e)
        {
            FastFailBackgroundWorker worker = sender as FastFailBackgroundWorker;
            CreateTagCollectionTaskInfo taskInfo = e.Argument as CreateTagCollectionTaskInfo;

            // Both globals tags are loaded at most once per run and kept in memory across maps, so
            // each map's merge builds on the previous ones; they are saved once after all sources.
            TagFile cachedAnimationGraphGlobals = null;
            TagFile cachedMultiplayerGlobals = null;

            for (int i = 0; i < taskInfo.TagSources.Length; i++)
            {
                // Check if this is a map file or not
                if (Path.HasExtension(taskInfo.TagSources[i]) == false)
                {
                    // A source without an extension is treated as a tag folder. Its file count is
                    // reported so the dialog starts, then the exception ends the whole run, and
                    // BackgroundWorkCompleted shows its message.
                    string[] tagFiles = Directory.GetFiles(taskInfo.TagSources[i]);
                    worker.ReportProgress((int)ProgressUpdateType.CollectionStarted, tagFiles.Length);

                    throw new NotSupportedException("Tag folder import not supported");
                }
                else
                {
                    // Any path with an extension is opened as an H2X cache map.
                    var map = new H2XCacheMap(taskInfo.TagSources[i]);
                    if (!map.Read())
                    {
                        // An unreadable map is recorded as an error and still counted as
                        // completed, which keeps the source index aligned; the loop then moves to
                        // the next source.
                        worker.ReportProgress((int)ProgressUpdateType.ErrorOccurred, "Failed to read map " + taskInfo.TagSources[i]);
                        worker.ReportProgress((int)ProgressUpdateType.CollectionCompleted);
                        continue;
                    }

                    // The per-source maximum is the cache entry count minus one; for example, a
                    // map with 500 entries sets the collection bar's maximum to 499.
                    worker.ReportProgress((int)ProgressUpdateType.CollectionStarted, map.TagCache.Count - 1);

                    // Decompile the tags
                    var decompiler = new TagDecompiler(map, taskInfo.TagCollectionDirectory);
                    // Each cache entry is visited once. Cancellation is checked before every
                    // entry, so a stop request takes effect before the next tag is touched.
                    for (int j = 0; j < map.TagCache.Count; j++)
                    {
                        if (worker.CancellationPending)
                        {
                            // The map is closed before leaving; on this path CollectionCompleted
                            // is not reported and the cached globals are not saved.
                            map.Close();
                            e.Result = false;
                            return;
                        }

                        // Structure and lightmap tags are left to the per-BSP pass below, which
                        // activates each BSP first; entries of group ugh! are not handled at all.
                        if (map.TagCache[j].GroupTag == "sbsp" || map.TagCache[j].GroupTag == "ltmp" || map.TagCache[j].GroupTag == "ugh!")
                        {
                            continue;
                        }

                        // The output path mirrors the tag's full path under the collection root,
                        // and whether a file already exists there decides between merging and
                        // fresh output.
                        string tagOutputPath = taskInfo.TagCollectionDirectory + "\\" + map.TagCache[j].GetFullTagPath();

                        // Merge existing tags with the map's version
                        if (File.Exists(tagOutputPath))
                        {
                            // Only these seven groups are merged. An existing tag of any other
                            // group is left untouched and reports no progress.
                            switch ((string)map.TagCache[j].GroupTag)
                            {
                                case "char":
                                    {
                                        // Get the game tag
                                        TagFile charTagFile = TagFile.ReadFromFile(taskInfo.TagCollectionDirectory, map.TagCache[j].GetFullTagPath());
                                        // The file on disk is the merge target and the map's
                                        // instance is the source; the file is rewritten only when
                                        // MergeWithTag returns true.
                                        character_block charGameTag = map.TagCache.GetTagInstance<character_block>(map.TagCache[j].Datum);

                                        if (((character_block)charTagFile.TagInstance).MergeWithTag(charTagFile, charGameTag))
                                        {
                                            charTagFile.Save();
                                        }

                                        break;
                                    }
                                case "hlmt":
                                    {
                                        // Get the game tag
                                        TagFile modelTagFile = TagFile.ReadFromFile(taskInfo.TagCollectionDirectory, map.TagCache[j].GetFullTagPath());
                                        model_block gameTag = map.TagCache.GetTagInstance<model_block>(map.TagCache[j].Datum);

                                        if (((model_block)modelTagFile.TagInstance).MergeWithTag(modelTagFile, gameTag))
                                        {
                                            modelTagFile.Save();
                                        }

                                        break;
                                    }
                                case "jmad":
                                    {
                                        // Get the game tag
                                        TagFile jmadTagFile = TagFile.ReadFromFile(taskInfo.TagCollectionDirectory, map.TagCache[j].GetFullTagPath());
                                        model_animation_graph_block gameTag = map.TagCache.GetTagInstance<model_animation_graph_block>(map.TagCache[j].Datum);

                                        if (((model_animation_graph_block)jmadTagFile.TagInstance).MergeWithTag(true, gameTag))
                                        {
                                            jmadTagFile.Save();
                                        }

                                        break;
                                    }
                                // With two maps, the first finds no globals file and writes it
                                // through the else branch. The second finds that file, loads it
                                // into the cache and merges into it.
                                case "matg":
                                    {
                                        // Append the animation graph data
                                        if (cachedAnimationGraphGlobals == null)
                                            cachedAnimationGraphGlobals = TagFile.ReadFromFile(taskInfo.TagCollectionDirectory, map.TagCache[j].GetFullTagPath());
                                        // The merge uses the map's scenario type and string IDs;
                                        // the result stays in memory and is saved after the loop.
                                        globals_block gameTag = map.TagCache.GetTagInstance<globals_block>(map.TagCache[j].Datum);

                                        ((globals_block)cachedAnimationGraphGlobals.TagInstance).MergeWithTag(map.Scenario.type, gameTag, map.StringIdCache);
                                        break;
                                    }
                                case "nhdt":
                                    {
                                        // Get the game tag
                                        TagFile hudTagFile = TagFile.ReadFromFile(taskInfo.TagCollectionDirectory, map.TagCache[j].GetFullTagPath());
                                        new_hud_definition_block gameTag = map.TagCache.GetTagInstance<new_hud_definition_block>(map.TagCache[j].Datum);

                                        // The HUD merge needs the map's string ID cache; the file
                                        // is saved only when the merge reports a change.
                                        if (((new_hud_definition_block)hudTagFile.TagInstance).MergeWithTag(gameTag, map.StringIdCache))
                                        {
                                            hudTagFile.Save();
                                        }

                                        break;
                                    }
                                case "mulg":
                                    {
                                        // Append the multiplayer globals data
                                        if (cachedMultiplayerGlobals == null)
                                            cachedMultiplayerGlobals = TagFile.ReadFromFile(taskInfo.TagCollectionDirectory, map.TagCache[j].GetFullTagPath());
                                        // As with matg, the loaded multiplayer globals persist
                                        // across maps and are saved after all sources.
                                        multiplayer_globals_block gameTag = map.TagCache.GetTagInstance<multiplayer_globals_block>(map.TagCache[j].Datum);

                                        ((multiplayer_globals_block)cachedMultiplayerGlobals.TagInstance).MergeWithTag(gameTag, map.StringIdCache);
                                        break;
                                    }
                                case "weap":
                                    {
                                        // Get the game tag
                                        TagFile weapTagFile = TagFile.ReadFromFile(taskInfo.TagCollectionDirectory, map.TagCache[j].GetFullTagPath());
                                        weapon_block gameTag = map.TagCache.GetTagInstance<weapon_block>(map.TagCache[j].Datum);

                                        if (((weapon_block)weapTagFile.TagInstance).MergeWithTag(weapTagFile, gameTag))
                                        {
                                            weapTagFile.Save();
                                        }

                                        break;
                                    }
                            }
                        }
                        else
                        {
                            worker.ReportProgress((int)ProgressUpdateType.DecompilingTag, map.TagCache[j].GetFullTagPath());
                            var serializableTag = map.TagCache.GetTagInstance(map.TagCache[j].Datum, flags:SerializationFlags.SkipOnSavePostprocess | SerializationFlags.Operation_Decompile);

                            decompiler.DecompileTag(serializableTag);
                        }
                    }

                    // Decompile the bsp's
                    for (int j = 0; j < map.Scenario.structure_bsps.Count; j++)
                    {
                        map.SetActiveBsp(j);

                        // Empty slots hold datum_index.None and are skipped.
                        if (map.Scenario.structure_bsps[j].structure_bsp.Datum != datum_index.None)
                        {
                            string bspPath = map.TagCache[map.Scenario.structure_bsps[j].structure_bsp.Datum].GetFullTagPath();
                            worker.ReportProgress((int)ProgressUpdateType.DecompilingTag, bspPath);
                            decompiler.DecompileTag(map.Scenario.structure_bsps[j].structure_bsp.Datum);
                        }

                        if (map.Scenario.structure_bsps[j].structure_lightmap.Datum != datum_index.None)
                        {
                            string lightmapPath = map.TagCache[map.Scenario.structure_bsps[j].structure_lightmap.Datum].GetFullTagPath();
                            worker.ReportProgress((int)ProgressUpdateType.DecompilingTag, lightmapPath);
                            decompiler.DecompileTag(map.Scenario.structure_bsps[j].structure_lightmap.Datum);
                        }
                    }

                    // The map is closed before CollectionCompleted, so the dialog's source index
                    // advances only after this map is finished.
                    map.Close();
                    worker.ReportProgress((int)ProgressUpdateType.CollectionCompleted);
                }
            }

            // Save the global animation graph tag if it exists
            if (cachedAnimationGraphGlobals != null)
                cachedAnimationGraphGlobals.Save();

            // Save the multiplayer globals tag if it exists
            if (cachedMultiplayerGlobals != null)
                cachedMultiplayerGlobals.Save();

            // True is reached only when every source finished without cancellation or an
            // exception.
            e.Result = true;
        }

        protected override void ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressPercentage carries a ProgressUpdateType value, not a percentage.
            switch (e.ProgressPercentage)
            {
                case (int)ProgressUpdateType.CollectionStarted:
                    // TotalProgressCurrentValue doubles as the current source's index because it
                    // rises by one per CollectionCompleted; after two completed sources the label
                    // shows tagSources[2].
                    this.progressDialog.CurrentCollection = tagSources[this.progressDialog.TotalProgressCurrentValue];
                    this.progressDialog.CollectionProgressCurrentValue = 0;
                    this.progressDialog.CollectionProgressMaxValue = (int)e.UserState;
                    break;
                case (int)ProgressUpdateType.CollectionCompleted:
                    // Clearing the tag label marks the gap before the next source starts.
                    this.progressDialog.TotalProgressCurrentValue++;
                    this.progressDialog.CurrentTagFile = "";
                    break;
                case (int)ProgressUpdateType.CopyingTag:
                case (int)ProgressUpdateType.DecompilingTag:
                    this.progressDialog.CurrentTagFile = (string)e.UserState;
                    this.progressDialog.CollectionProgressCurrentValue++;
                    // The label is chosen from the same code that selected this case.
                    this.progressDialog.Operation = ((ProgressUpdateType)e.ProgressPercentage == ProgressUpdateType.CopyingTag ? "Copying" : "Decompiling");
                    break;
                case (int)ProgressUpdateType.ErrorOccurred:
                    processingErrors.Add((string)e.UserState);
                    break;
            }
        }

        protected override void BackgroundWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error is checked first, so Result is unboxed only when the worker returned normally;
            // a cancelled run has Result false and falls to the else branch with no message.
            if (e.Error == null && (bool)e.Result)
            {
                // Dropping the progress dialog stops UpdateUI from drawing it.
                this.progressDialog = null;

                // Unreadable maps do not fail the run; their messages are listed in the prompt
                // instead.
                string message = processingErrors.Count > 0
                    ? "The tag collection has been created with errors:\n" + string.Join("\n", processingErrors) + "\nWould you like to open it now?"
                    : "The tag collection has been created, would you like to open it now?";
                this.openCollectionDialog = new ImGuiMessageBox("Open collection", message, ImGuiMessageBoxOptions.YesNo);
                this.openCollectionDialog.OnDialogClose =
                    delegate (ImGuiDialogBox dialog)
                    {
                        if (this.openCollectionDialog.Result == ImGuiDialogBoxResult.Yes)
                        {
                            this.owner.OpenTagCollection(this.tagCollectionDirectory);
                        }
                        // The base completion runs only once the prompt closes, whichever answer
                        // was given.
                        base.BackgroundWorkCompleted(sender, e);
                    };
            }
            else
            {
                // A cancelled run has no error, so only exceptions, such as the tag folder one,
                // produce a message box.
                if (e.Error != null)
                    owner.ShowDialog(new ImGuiMessageBox("Tag collection error", e.Error.Message, ImGuiMessageBoxOptions.Ok));
                base.BackgroundWorkCompleted(sender, e);
            }
        }

        /// <summary>
        /// Called each frame: a dialog is shown once and then drawn every frame until its field is
        /// cleared.
        /// </summary>
        public override void UpdateUI()
        {
            if (this.progressDialog != null)
            {
                // The Result check stops a cancelled progress dialog from being reopened while the
                // worker winds down.
                if (this.progressDialog.IsDisplayed == false &&
                    this.progressDialog.Result == ImGuiDialogBoxResult.None)
                    this.progressDialog.ShowDialog();

                this.progressDialog.DrawDialog();
            }

            if (this.openCollectionDialog != null)
            {
                if (this.openCollectionDialog.IsDisplayed == false)
                    this.openCollectionDialog.ShowDialog();
                this.openCollectionDialog.DrawDialog();
            }
        }
    }
}
