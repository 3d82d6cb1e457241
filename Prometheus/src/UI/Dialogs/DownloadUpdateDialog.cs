/*
 * Downloads an update archive next to the executable as soon as the dialog is constructed, shows
 * its percentage in a progress bar, and hands off to an updater. WebClient events drive the flow:
 * progress events store the latest percentage that DrawDialogBody reads each frame, and the
 * completion handler either logs the download address on cancel or error, or extracts the updater
 * from the archive, launches it and exits the application. Cancel calls CancelAsync, which ends in
 * that completion handler with Cancelled set.
 */
using ImGuiNET;
using System.Net;
using Prometheus.Rendering.UI.Tasks;
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using System.Windows.Forms;
using Mutation.Halo.Debugging;
using System.Diagnostics;
using System.IO;

namespace Prometheus.Rendering.UI.Dialogs
{
    public class DownloadUpdateDialog : ImGuiDialogBox
    {
        public CheckForUpdateTaskResult UpdateInfo
        {
            get;
            protected set;
        }

        private WebClient downloadClient = new WebClient();
        private int downloadProgress = 0;

        public DownloadUpdateDialog(CheckForUpdateTaskResult updateInfo) : base("Downloading update")
        {
            UpdateInfo = updateInfo;
            // One fixed path serves as both the download target and the archive the completion
            // handler extracts from.
            var updateFilePath = Path.Combine(Application.StartupPath, "Update.zip");

            downloadClient.DownloadProgressChanged += (_sender, _e) =>
            {
                downloadProgress = _e.ProgressPercentage;
            };

            // An async event handler: extraction is awaited, and Updater.exe is started only if it
            // returns true.
            downloadClient.DownloadFileCompleted += async (_sender, _e) =>
            {
                if (_e.Cancelled || _e.Error != null)
                {
                    DebugLog.WriteLine(DebugLogLevel.ERROR, "failed to download update, please try again later or download manually at:");
                    DebugLog.WriteLine(DebugLogLevel.ERROR, "\t" + UpdateInfo.DownloadUrl);
                    return;
                }

                if (!await AutoUpdate.ExtractUpdaterApp(updateFilePath))
                {
                    DebugLog.WriteLine(DebugLogLevel.ERROR, "failed to download update, please try again later or download manually at:");
                    DebugLog.WriteLine(DebugLogLevel.ERROR, "\t" + UpdateInfo.DownloadUrl);
                    return;
                }

                Process.Start(Path.Combine(Application.StartupPath, "Updater.exe"));
                Application.Exit();
            };

            downloadClient.DownloadFileAsync(new System.Uri(UpdateInfo.DownloadUrl), updateFilePath);
        }

        protected override void DrawDialogBody()
        {
            // Percentages run from 0 to 100, so 45 becomes a fraction of 0.45.
            ImGui.ProgressBar(downloadProgress / 100f, new SharpDX.Vector2(Size.X - 17, 0));

            var buttonOffset = 0.0f;
            var buttonSize = 120.0f;
            var totalButtonSize = buttonSize * 1 + ImGui.GetStyle().ItemInnerSpacing.X;
            var parent = ImGui.GetWindowSize();
            if (parent.X > totalButtonSize)
            {
                buttonOffset = (parent.X / 2) - (totalButtonSize / 2);
            }
            ImGui.Separator();
            ImGui.SetCursorPosX(buttonOffset);
            if (ImGui.Button("Cancel", new SharpDX.Vector2(buttonSize, 0)))
            {
                downloadClient.CancelAsync();
                this.Result = ImGuiDialogBoxResult.Cancel;
            }
        }
    }
}
