/*
 * Shows the progress of a map build with two bars, one for the current stage and one for the whole
 * operation, each fed by public properties that the caller updates between frames; the line above
 * them joins Operation and CurrentTagFile.
 */
using System;
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using ImGuiNET;
namespace Prometheus.Rendering.UI.Dialogs
{
    public class CompileMapDialog : ImGuiDialogBox
    {
        public String Operation { get; set; }
        public String CurrentTagFile { get; set; }
        public float StageCurrentProgressValue { get; set; }
        public float StageMaxProgressValue { get; set; }
        public float TotalProgressCurrentValue { get; set; }
        public float TotalProgressMaxValue { get; set; }

        public CompileMapDialog(PrometheusUIRenderer renderer, String mapName) : base($"Compiling {mapName}...")
        {

        }

        protected override void DrawDialogBody()
        {
            ImGui.Text($"{Operation} {CurrentTagFile}");
            // The fraction comes from float division, so a zero maximum gives NaN or infinity
            // rather than an exception; the label truncates both values, e.g. 12.7 of 40 shows as
            // 12/40.
            ImGui.ProgressBar(StageCurrentProgressValue / StageMaxProgressValue, new SharpDX.Vector2(Size.X - 17, 0), $"{(int)StageCurrentProgressValue}/{(int)StageMaxProgressValue}");
            if (ImGui.IsItemHovered())
            {
                ImGui.BeginTooltip();
                ImGui.Text($"Progress for the current stage of the build operation");
                ImGui.EndTooltip();
            }

            ImGui.ProgressBar(TotalProgressCurrentValue / TotalProgressMaxValue, new SharpDX.Vector2(Size.X - 17, 0), $"{(int)TotalProgressCurrentValue}/{(int)TotalProgressMaxValue}");
            if (ImGui.IsItemHovered())
            {
                ImGui.BeginTooltip();
                ImGui.Text($"Overall progress of the build operation");
                ImGui.EndTooltip();
            }


            var buttonOffset = 0.0f;
            var buttonSize = 120.0f;
            // Centres the single 120 pixel button: in a 400 wide window with an inner spacing of
            // 4, the offset is 200 - 62 = 138.
            var totalButtonSize = buttonSize * 1 + ImGui.GetStyle().ItemInnerSpacing.X;
            var parent = ImGui.GetWindowSize();
            if (parent.X > totalButtonSize)
            {
                buttonOffset = (parent.X / 2) - (totalButtonSize / 2);
            }
            ImGui.Separator();
            ImGui.SetCursorPosX(buttonOffset);
            // With BeginDisabled(true) the Cancel button cannot be clicked, so the Result
            // assignment below is not reached while it stays disabled.
            ImGui.BeginDisabled(true);
            if (ImGui.Button("Cancel", new SharpDX.Vector2(buttonSize, 0)))
            {
                this.Result = ImGuiDialogBoxResult.Cancel;
            }
            ImGui.EndDisabled();
        }
    }
}
