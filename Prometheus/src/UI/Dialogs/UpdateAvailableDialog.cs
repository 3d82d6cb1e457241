/*
 * Shows a dialog announcing a new version, with the change log in a scrollable panel. The Download
 * and Cancel buttons set Result to Yes or No, which the caller reads together with UpdateInfo.
 */
using System;
using ImGuiNET;
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using GameToolsDotNet.Rendering.ImGuiUI;
using Prometheus.Rendering.UI.Tasks;
using Vector2 = SharpDX.Vector2;

namespace Prometheus.Rendering.UI.Dialogs
{
    public class UpdateAvailableDialog : ImGuiDialogBox
    {
        public CheckForUpdateTaskResult UpdateInfo { get; protected set; }

        public UpdateAvailableDialog(CheckForUpdateTaskResult updateInfo) : base("New update available")
        {
            UpdateInfo = updateInfo;

            Size = new Vector2(650, 400);
            MinimumSize = new Vector2(650, 400);
        }

        protected override void DrawDialogBody()
        {
            ImGui.Text($"Version {UpdateInfo.NewVersion} is now available!");

            // Leaves 90 px for the heading line and the bottom button bar. At the 400 px minimum
            // height, the log panel is 310 px tall.
            float logHeight = ImGui.GetWindowHeight() - 90;
            ImGui.BeginChild("output_log_text", new Vector2(-1, logHeight), true, ImGuiWindowFlags.HorizontalScrollbar);
            // Zero item spacing applies only to the change log text and is popped before the panel
            // ends.
            ImGui.PushStyleVar(ImGuiStyleVar.ItemSpacing, new Vector2(0, 0));
            ImGui.Text(UpdateInfo.ChangeLog);
            ImGui.PopStyleVar();
            ImGui.EndChild();

            float buttonsStartX = 0;
            float buttonWidth = 80;
            // The buttons are centered the same way as in the settings dialog: if the window is
            // narrower than both buttons, they start at x = 0.
            float buttonsWidth = (buttonWidth * 2) + ImGui.GetStyle().ItemInnerSpacing.X;

            var windowSize = ImGui.GetWindowSize();
            if (windowSize.X > buttonsWidth)
                buttonsStartX = windowSize.X / 2 - buttonsWidth / 2;

            ImGui.SetCursorPosY(windowSize.Y - 40);
            ImGui.Separator();

            ImGui.SetCursorPosX(buttonsStartX);
            if (ImGui.Button("Download", new Vector2(buttonWidth, 0)))
            {
                Result = ImGuiDialogBoxResult.Yes;
            }
            ImGui.SameLine();
            if (ImGui.Button("Cancel", new Vector2(buttonWidth, 0)))
            {
                Result = ImGuiDialogBoxResult.No;
            }
        }
    }
}
