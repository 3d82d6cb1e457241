/*
 * Compiles a scenario into a cache map on a background worker while a modal progress dialog tracks
 * it. The constructor builds the dialog and starts the work at once. DoBackgroundWork runs
 * CacheMapBuilder, whose progress events are forwarded through ReportProgress with the event kind
 * packed into the percentage field. ProgressChanged unpacks them into the dialog's stage and total
 * bars. On success a message box and sound follow, and the base completion waits until the box is
 * closed. UpdateUI must be called each frame to show and draw both dialogs.
 */
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using GameToolsDotNet.Rendering.ImGuiUI.Utilities;
using GameToolsDotNet.Utilities;
using Mutation.Halo.Cache;
using Mutation.Halo.Cache.Map;
using Mutation.Halo.TagGroups;
using Prometheus.Rendering.UI.Dialogs;
using System;
using System.ComponentModel;
using System.IO;
using System.Media;
using ProgressReport = System.ValueTuple<string, int, System.TimeSpan>;

namespace Prometheus.Rendering.UI.Tasks
{
    public class CompileMapTask : UITask
    {
        /// <summary>
        /// Argument handed to the worker so the background thread does not read the task's fields.
        /// </summary>
        private class CompileMapTaskInfo
        {
            public int TagCacheId { get; set; }
            public string ScenarioPath { get; set; }
        }

        int tagCacheId;
        CompileMapDialog progressDialog;
        /// <summary>
        /// Number of stages finished so far; it is the whole-number part of the total progress.
        /// </summary>
        int stageCounter = 0;

        ImGuiMessageBox messageBox;
        SoundPlayer soundPlayer;

        public CompileMapTask(PrometheusUIRenderer owner, string mapName, int tagCacheId, string scenarioPath) : base($"compile_map_{mapName}", true)
        {
            this.tagCacheId = tagCacheId;
            progressDialog = new CompileMapDialog(owner, scenarioPath)
            {
                Size = new SharpDX.Vector2(owner.ViewSize.Width / 3, -1),
                OnDialogClose = (ImGuiDialogBox sender) =>
                {
                    // Closing the dialog with Cancel only requests cancellation. The build stops
                    // when the builder throws OperationCanceledException.
                    if (progressDialog.Result == ImGuiDialogBoxResult.Cancel)
                    {
                        worker.CancelAsync();
                    }
                }
            };

            // Kick off the process
            StartWork(new CompileMapTaskInfo()
            {
                TagCacheId = this.tagCacheId,
                ScenarioPath = scenarioPath
            });
        }

        protected override void DoBackgroundWork(object sender, DoWorkEventArgs e)
        {
            FastFailBackgroundWorker worker = (FastFailBackgroundWorker)sender;
            var workInformation = (CompileMapTaskInfo)e.Argument;

            TagFileCollection<TagFile> tags = (TagFileCollection<TagFile>)TagCacheCollection.GetTagCacheFromId(workInformation.TagCacheId);
            // Only the file name is kept, so "a10.scenario" becomes "a10.map", and the map is
            // written into the tag directory.
            string mapName = Path.GetFileName(workInformation.ScenarioPath).Replace(".scenario", ".map");
 
            // The worker is handed to the builder, and the progress handler below casts it back
            // out of the event context.
            CacheMapBuilder compiler = new CacheMapBuilder(tags.TagDirectory + "\\" + mapName, worker, false);
            compiler.ProgressUpdated += Compiler_ProgressUpdated;

            try
            {
                compiler.BuildCacheMap(tags.TagDirectory, workInformation.ScenarioPath, null);
            }
            catch (OperationCanceledException)
            {
                // Marks the run as cancelled rather than failed, so completion takes the no-error
                // branch. Other exceptions propagate to e.Error.
                e.Cancel = true;
            }
        }

        protected override void BackgroundWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled && e.Error is null)
            {
                messageBox = new ImGuiMessageBox("Operation completed", "Map compiled successfully!", ImGuiMessageBoxOptions.Ok);
                // On success the base completion is deferred until the user closes the message
                // box.
                messageBox.OnDialogClose = new ImGuiDialogBox.OnDialogCloseHandler((dialog) => base.BackgroundWorkCompleted(sender, e));

                soundPlayer = new SoundPlayer(Prometheus.Properties.Resources.Success);
                soundPlayer.Play();
            }
            else
            {
                if (e.Error != null)
                {
                    // Rethrows the worker's exception from the completion handler instead of
                    // swallowing it.
                    throw e.Error;
                }
                else base.BackgroundWorkCompleted(sender, e);
            }
        }

        private void Compiler_ProgressUpdated(CacheMapBuilderProgress type, string description, int progress, TimeSpan time, object context)
        {
            var worker = (FastFailBackgroundWorker)context;
            // The progress kind travels as the int percentage and is cast back to the enum in
            // ProgressChanged.
            worker.ReportProgress((int)type, new ProgressReport(description, progress, time));
        }

        protected override void ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var progressType = (CacheMapBuilderProgress)e.ProgressPercentage;
            var data = (ProgressReport)e.UserState;

            switch (progressType)
            {
                case CacheMapBuilderProgress.SetTotalProgress:
                    // The total bar's maximum is taken from the builder's number. Each finished
                    // stage adds one to the total.
                    progressDialog.TotalProgressMaxValue = data.Item2;
                    break;

                case CacheMapBuilderProgress.StageStarted:
                    progressDialog.Operation = data.Item1;
                    // Clears the previous stage's file name so a stale one is not shown under the
                    // new operation.
                    progressDialog.CurrentTagFile = "";

                    progressDialog.StageCurrentProgressValue = 0;
                    progressDialog.StageMaxProgressValue = data.Item2;
                    break;

                case CacheMapBuilderProgress.StageProgress:
                    progressDialog.StageCurrentProgressValue = data.Item2;
                    // Total progress is the count of finished stages plus the current stage's
                    // value divided by its maximum.
                    progressDialog.TotalProgressCurrentValue = stageCounter + (progressDialog.StageCurrentProgressValue / progressDialog.StageMaxProgressValue);
                    progressDialog.CurrentTagFile = data.Item1;
                    break;

                case CacheMapBuilderProgress.StageFinished:
                    // Forces the stage bar to full even if the last reported value fell short.
                    progressDialog.StageCurrentProgressValue = progressDialog.StageMaxProgressValue;
                    // The counter is incremented before it is assigned, so the total includes the
                    // stage that just ended.
                    progressDialog.TotalProgressCurrentValue = ++stageCounter;
                    break;
            }
        }

        public override void UpdateUI()
        {
            // Draw the dialog when needed
            if (progressDialog != null)
            {
                // Shows the dialog only while it has no result, so once the user closes it, it is
                // not reopened.
                if (!progressDialog.IsDisplayed && progressDialog.Result == ImGuiDialogBoxResult.None)
                    progressDialog.ShowDialog();

                progressDialog.DrawDialog();
            }

            // Draw job completed dialog
            if (messageBox != null)
            {
                if (!messageBox.IsDisplayed)
                    messageBox.ShowDialog();

                messageBox.DrawDialog();
            }
        }
    }
}
