/*
 * Shows an ImGui progress dialog for an import: other code sets CurrentTagFile,
 * CurrentProgressValue and MaxProgressValue, and each frame draws them as a label and a bar with a
 * count overlay. Its Cancel button sets Result to Cancel.
 */
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using ImGuiNET;
using SharpDX;

namespace Prometheus.Rendering.UI.Dialogs
{
    public class ImportPcMapProgressDialog : ImGuiDialogBox
    {
        public string PcMapFile { get; private set; } = null;
        public string CurrentTagFile { get; set; } = null;
        public int CurrentProgressValue { get; set; } = 0;
        public int MaxProgressValue { get; set; } = 0;

        public ImportPcMapProgressDialog(string pcMapFile) : 
            base($"Importing {pcMapFile}...")
        {
            PcMapFile = pcMapFile;
        }

        /// <summary>
        /// Draws the base layout of a dialog box.
        /// </summary>
        protected override void DrawDialogBody()
        {
            ImGui.Text($"Importing: {this.CurrentTagFile}");
            // The ratio is computed in float, so it is fractional, and a MaxProgressValue of 0
            // yields NaN or infinity instead of throwing; the bar is 17 pixels narrower than the
            // dialog.
            ImGui.ProgressBar((float)CurrentProgressValue / MaxProgressValue, new Vector2(Size.X - 17, 0), $"{CurrentProgressValue}/{MaxProgressValue}");

            // Centres the single 120-pixel button, or keeps it at X 0 in a narrower window.
            float buttonX = 0;
            float buttonWidth = 120;
            float buttonEntireWidth = buttonWidth * 1 + ImGui.GetStyle().ItemInnerSpacing.X;
            var size = ImGui.GetWindowSize();
            if (size.X > buttonEntireWidth)
                buttonX = size.X / 2 - buttonEntireWidth / 2;

            // Cancel button
            ImGui.Separator();
            ImGui.SetCursorPosX(buttonX);
            if (ImGui.Button("Cancel", new Vector2(buttonWidth, 0)))
            {
                Result = ImGuiDialogBoxResult.Cancel;
            }
        }
    }
}
