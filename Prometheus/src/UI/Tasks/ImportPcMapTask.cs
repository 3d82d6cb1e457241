/*
 * Imports the scenario of an H2VCacheMap, and every tag it references, into an existing tag
 * collection on a background worker. DoBackgroundWork first obtains or writes the scenario tag and
 * seeds a pending set with its dependencies. It then converts one pending tag at a time through
 * TagDataConverter and queues any new references reported, until nothing is pending.
 * ProgressChanged turns the progress codes into dialog updates. On success,
 * BackgroundWorkCompleted replaces the progress dialog with a message giving the converted count,
 * and UpdateUI draws whichever dialog is live.
 */
using GameToolsDotNet.Utilities;
using Mutation.Halo;
using Mutation.Halo.Cache;
using Mutation.Halo.Cache.Map;
using Mutation.Halo.Cache.Map.Vista;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using SharpDX;
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using GameToolsDotNet.Rendering.ImGuiUI.Utilities;
using Prometheus.Rendering.UI.Dialogs;
using Mutation.Halo.TagGroups.Tags;
using Mutation.Halo.TagGroups.FieldTypes;

#pragma warning disable 1591

namespace Prometheus.Rendering.UI.Tasks
{
    /// <summary>
    /// Options for one import, passed unchanged to StartWork and read back on the worker.
    /// </summary>
    public class ImportPcMapParameters
    {
        public H2VCacheMap MapFile { get; set; }
        /// <summary>
        /// Empty means the map's own scenario is written into the collection and used; otherwise
        /// this names a scenario tag already in the collection.
        /// </summary>
        public string ScenarioFile { get; set; } = "";
        /// <summary>
        /// Looked up through TagCacheCollection and cast to TagFileCollection&lt;TagFile&gt;; its
        /// TagDirectory is the output root.
        /// </summary>
        public int TagCacheId { get; set; } = 0;
        /// <summary>
        /// Setting either this or RenameExistingTags lets an existing tag go through conversion
        /// again; with both false, it is skipped.
        /// </summary>
        public bool OverwriteExistingTags { get; set; } = false;
        public bool RenameExistingTags { get; set; } = false;
        public bool ClearExistingSpawns { get; set; } = false;
    }

    public class ImportPcMapTask : UITask
    {
        /// <summary>
        /// Sent as ProgressPercentage: ReportTagCount carries the running total as UserState, and
        /// ConvertingTag carries a tag path.
        /// </summary>
        private enum ImportPcMapTaskStatus
        {
            ReportTagCount = 0,
            ConvertingTag = 1,
        }

        private PrometheusUIRenderer owner;
        private ImportPcMapParameters importParams;

        private ImportPcMapProgressDialog progressDialog = null;
        private ImGuiMessageBox messageDialog = null;

        public ImportPcMapTask(PrometheusUIRenderer owner, string name, ImportPcMapParameters importParams) :
            base(name, true)
        {
            this.owner = owner;
            this.importParams = importParams;

            // Created before StartWork because ProgressChanged writes to it; the maximum starts at
            // 0 and grows as references are found.
            this.progressDialog = new ImportPcMapProgressDialog(this.importParams.MapFile.FileName)
            {
                Size = new Vector2(owner.ViewSize.Width / 3, -1),
                CurrentProgressValue = 0,
                MaxProgressValue = 0,
                OnDialogClose = delegate (ImGuiDialogBox sender)
                {
                    // Cancel only requests a stop; the loop checks CancellationPending once per
                    // pending tag.
                    if (this.progressDialog.Result == ImGuiDialogBoxResult.Cancel)
                    {
                        this.worker.CancelAsync();
                    }
                }
            };

            this.StartWork(importParams);
        }

        protected override void DoBackgroundWork(object sender, DoWorkEventArgs e)
        {
            FastFailBackgroundWorker worker = sender as FastFailBackgroundWorker;
            ImportPcMapParameters taskInfo = e.Argument as ImportPcMapParameters;

            TagFileCollection<TagFile> tagFileCollection = (TagFileCollection<TagFile>)TagCacheCollection.GetTagCacheFromId(taskInfo.TagCacheId);
            TagDataConverter tagConverter = new TagDataConverter(taskInfo.MapFile, tagFileCollection.TagDirectory);

            // referencedTags is the pending set and processedTags the done set; converter
            // references are queued only when not already done, which lets the loop run dry.
            HashSet<string> referencedTags = new HashSet<string>();
            HashSet<string> processedTags = new HashSet<string>();

            TagFile scenarioTagFile = null;
            scenario_block scenarioTag = null;

            // With no scenario chosen, the map's scenario is first written into the collection and
            // then read back, so its dependency list comes from the written file.
            if (taskInfo.ScenarioFile == "")
            {
                tagConverter.DecompileTag(taskInfo.MapFile.Scenario, tagFileCollection.TagDirectory + "\\" + taskInfo.MapFile.Scenario.GetFullTagPath());
                scenarioTagFile = TagFile.ReadFromFile(tagFileCollection.TagDirectory, taskInfo.MapFile.Scenario.GetFullTagPath());
                scenarioTag = (scenario_block)scenarioTagFile.TagInstance;
            }
            else
            {
                scenarioTagFile = tagFileCollection.GetTagFile(taskInfo.ScenarioFile);
                scenarioTag = (scenario_block)scenarioTagFile.TagInstance;
            }

            // Get all references
            processedTags.Add(taskInfo.MapFile.Scenario.GetFullTagPath());
            // The map's scenario path is marked done so converter references back to it are not
            // queued; the scenario file's dependencies seed the pending set.
            for (int i = 0; i < scenarioTagFile.TagDependencyCache.Count; i++)
                referencedTags.Add(scenarioTagFile.TagDependencyCache[i].GetFullTagPath());

            while (referencedTags.Count > 0)
            {
                // Cancelling closes the map and returns false without saving the scenario.
                if (worker.CancellationPending)
                {
                    taskInfo.MapFile.Close();
                    e.Result = false;
                    return;
                }

                // HashSet.First follows no defined order, so tags are handled in an unspecified
                // sequence; every path below removes exactly that one entry from the pending set.
                int tagDependencyIndex = taskInfo.MapFile.TagCache.IndexOf(referencedTags.First());
                if (tagDependencyIndex == -1)
                {
                    // Cannot process non-existent tags
                    System.Diagnostics.Debug.WriteLine("Skipping " + referencedTags.First() + " because it was not found in the tag cache");

                    // Paths not found in the map's cache are marked done and dropped, and their
                    // references are never followed.
                    processedTags.Add(referencedTags.First());
                    referencedTags.Remove(referencedTags.First());
                    continue;
                }

                TagCacheEntry tagDependency = taskInfo.MapFile.TagCache[tagDependencyIndex];
                string tagDependencyPath = tagDependency.GetFullTagPath();

                // Skip tags that already exist
                if (File.Exists(tagFileCollection.TagDirectory + "\\" + tagDependencyPath))
                {
                    // Check if we can overwrite the tag
                    if (tagDependency.GroupTag != "sbsp" && tagDependency.GroupTag != "ltmp")
                    {
                        // An existing sbsp or ltmp file always goes through conversion again; for
                        // other groups, an existing file is skipped unless one of the two flags is
                        // set.
                        if (taskInfo.OverwriteExistingTags == false)
                        {
                            if (taskInfo.RenameExistingTags == false)
                            {
                                Debug.WriteLine("Skipping existing tag " + referencedTags.First());

                                processedTags.Add(referencedTags.First());
                                referencedTags.Remove(referencedTags.First());
                                continue;
                            }
                        }
                    }
                }

                // Tags in these three groups are never converted: whether or not the file exists,
                // they are only marked done, and their references are not followed.
                string[] nonConvertingGroups = new string[] { "spas", "stem", "vrtx" };
                if (nonConvertingGroups.Contains((string)tagDependency.GroupTag) == true)
                {
                    // For some reason these tags are more trouble than they're worth, so just skip them
                    if (File.Exists(tagFileCollection.TagDirectory + "\\" + tagDependencyPath))
                    {
                        Debug.WriteLine("Skipping existing tag " + referencedTags.First());

                        processedTags.Add(referencedTags.First());
                        referencedTags.Remove(referencedTags.First());
                    }
                    else
                    {
                        processedTags.Add(referencedTags.First());
                        referencedTags.Remove(referencedTags.First());
                    }
                }
                else
                {
                    // Convert the tag
                    Debug.WriteLine("Decompiling " + tagDependencyPath);
                    // Each ConvertingTag report moves the dialog's current count up by one.
                    worker.ReportProgress((int)ImportPcMapTaskStatus.ConvertingTag, tagDependencyPath);
                    tagConverter.DecompileTag(tagDependency.Datum, tagFileCollection.TagDirectory + "\\" + tagDependencyPath);

                    // Add the converted tag
                    processedTags.Add(referencedTags.First());
                    referencedTags.Remove(referencedTags.First());

                    // Get all references
                    for (int i = 0; i < tagConverter.TagsReferenced.Length; i++)
                    {
                        // References found by the converter are queued only if they are not
                        // already done.
                        if (processedTags.Contains(tagConverter.TagsReferenced[i]) == false)
                            referencedTags.Add(tagConverter.TagsReferenced[i]);
                    }

                    // The total is done plus pending, so the bar's maximum can rise during the run
                    // as new references appear.
                    worker.ReportProgress((int)ImportPcMapTaskStatus.ReportTagCount, processedTags.Count + referencedTags.Count);
                }
            }

            // Save the scenario tag
            worker.ReportProgress((int)ImportPcMapTaskStatus.ConvertingTag, scenarioTag.GetFullTagPath());
            scenarioTagFile.Save();

            // The map is closed on both the success and cancellation paths.
            taskInfo.MapFile.Close();
            e.Result = true;
        }

        protected override void ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            switch ((ImportPcMapTaskStatus)e.ProgressPercentage)
            {
                case ImportPcMapTaskStatus.ReportTagCount:
                    this.progressDialog.MaxProgressValue = (int)e.UserState;
                    break;
                case ImportPcMapTaskStatus.ConvertingTag:
                    this.progressDialog.CurrentProgressValue++;
                    this.progressDialog.CurrentTagFile = (string)e.UserState;
                    break;
            }
        }

        protected override void BackgroundWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if ((bool)e.Result)
            {
                // Read before the dialog is dropped, since the count is kept only on the dialog.
                int convertedCount = this.progressDialog.CurrentProgressValue;
                this.progressDialog = null;

                this.messageDialog = new ImGuiMessageBox("Operation completed", string.Format("Successfully imported {0} tags!", convertedCount));
                this.messageDialog.OnDialogClose =
                    delegate (ImGuiDialogBox dialog)
                    {
                        // The base completion waits until the message is closed.
                        base.BackgroundWorkCompleted(sender, e);
                    };
            }
            else
            {
                // A cancelled run reports false and finishes at once with no message.
                base.BackgroundWorkCompleted(sender, e);
            }
        }

        /// <summary>
        /// Called each frame; the Result check stops a cancelled progress dialog from being
        /// reopened.
        /// </summary>
        public override void UpdateUI()
        {
            if (this.progressDialog != null)
            {
                if (this.progressDialog.IsDisplayed == false &&
                    this.progressDialog.Result == ImGuiDialogBoxResult.None)
                    this.progressDialog.ShowDialog();

                this.progressDialog.DrawDialog();
            }

            if (this.messageDialog != null)
            {
                if (this.messageDialog.IsDisplayed == false)
                    this.messageDialog.ShowDialog();
                this.messageDialog.DrawDialog();
            }
        }
    }
}
