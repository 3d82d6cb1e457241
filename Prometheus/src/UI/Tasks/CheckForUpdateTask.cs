/*
 * Wraps the update check in a UI background task: DoBackgroundWork calls
 * AutoUpdate.CheckForUpdates off the UI thread and stores a CheckForUpdateTaskResult only when
 * that call reports an update, and BackgroundWorkCompleted then passes that result to
 * OnNewVersionAvailable before finishing through the base task.
 */
using System;
using System.ComponentModel;
using GameToolsDotNet.Rendering.ImGuiUI.Utilities;

namespace Prometheus.Rendering.UI.Tasks
{
    public class CheckForUpdateTaskResult
    {
        public Version NewVersion { get; set; }
        public string ChangeLog { get; set; }
        public string DownloadUrl { get; set; }
    }

    public class CheckForUpdateTask : UITask
    {
        public delegate void OnNewVersionAvailableHandler(CheckForUpdateTaskResult result);
        /// <summary>
        /// Optional callback; when it is null a found update is silently dropped.
        /// </summary>
        public OnNewVersionAvailableHandler OnNewVersionAvailable { get; set; } = null;

        public CheckForUpdateTask(string name)
            : base(name, false)
        {

        }

        protected override void DoBackgroundWork(object sender, DoWorkEventArgs e)
        {
            // A null result means either no newer version or a failed check, and the completion
            // handler skips the callback in both cases.
            e.Result = null;
            try
            {
                if (AutoUpdate.CheckForUpdates(out Version newVersion, out string changeLog, out string downloadUrl))
                {
                    e.Result = new CheckForUpdateTaskResult()
                    {
                        NewVersion = newVersion,
                        ChangeLog = changeLog,
                        DownloadUrl = downloadUrl
                    };
                }
            }
            catch (Exception)
            {
                // Any exception is only logged, so a failed check never faults the worker.
                Mutation.Halo.Debugging.DebugLog.WriteLine(Mutation.Halo.Debugging.DebugLogLevel.NOTICE, "An error occurred while checking for updates");
            }
        }

        protected override void BackgroundWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Invoke update handler here
            if (e.Result != null)
            {
                if (OnNewVersionAvailable != null)
                    OnNewVersionAvailable.Invoke((CheckForUpdateTaskResult)e.Result);
            }
            // The base completion runs whether or not an update was found.
            base.BackgroundWorkCompleted(sender, e);
        }
    }
}
