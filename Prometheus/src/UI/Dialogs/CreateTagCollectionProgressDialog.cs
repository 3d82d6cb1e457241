/*
 * Shows progress while tag collections are imported: a label for the current collection, a label
 * joining Operation and CurrentTagFile, a bar for the collection being imported and a bar across
 * all collections. The string properties start empty so the labels render before the caller sets
 * them, and the Cancel button only records a Cancel result.
 */
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using ImGuiNET;

namespace Prometheus.Rendering.UI.Dialogs
{
    public class CreateTagCollectionProgressDialog : ImGuiDialogBox
    {
        public string Operation { get; set; } = "";
        public string CurrentCollection { get; set; } = "";
        public string CurrentTagFile { get; set; } = "";
        public int CollectionProgressCurrentValue { get; set; }
        public int CollectionProgressMaxValue { get; set; }
        public int TotalProgressCurrentValue { get; set; }
        public int TotalProgressMaxValue { get; set; }

        public CreateTagCollectionProgressDialog() : base("Creating tag collection...")
        {

        }

        protected override void DrawDialogBody()
        {
            ImGui.Text($"Importing: {CurrentCollection}");
            ImGui.Text($"");
            ImGui.Text($"{Operation}: {CurrentTagFile}");
            // Both integers are cast to float before dividing, since integer division would give 0
            // until completion, e.g. 3 of 10 gives 0.3 here but 0 as ints. No label is passed, so
            // ImGui shows its default percentage.
            ImGui.ProgressBar((float)CollectionProgressCurrentValue / (float)CollectionProgressMaxValue, new SharpDX.Vector2(Size.X - 17, 0));
            if (ImGui.IsItemHovered())
            {
                ImGui.BeginTooltip();
                ImGui.Text($"Progress for the current collection being imported");
                ImGui.EndTooltip();
            }

            ImGui.ProgressBar((float)TotalProgressCurrentValue / (float)TotalProgressMaxValue, new SharpDX.Vector2(Size.X - 17, 0), $"{TotalProgressCurrentValue}/{TotalProgressMaxValue}");
            if (ImGui.IsItemHovered())
            {
                ImGui.BeginTooltip();
                ImGui.Text($"Overall progress for all collections being imported");
                ImGui.EndTooltip();
            }


            var buttonOffset = 0.0f;
            var buttonSize = 120.0f;
            // Same centring as the other dialogs: a 120 pixel button plus inner spacing, half of
            // that subtracted from the window's centre.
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
                this.Result = ImGuiDialogBoxResult.Cancel;
            }
        }
    }
}
