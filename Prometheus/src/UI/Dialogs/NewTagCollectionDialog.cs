/*
 * Shows a dialog for setting up a new tag collection: one destination folder for tag files, plus a
 * list of import sources that can be tag folders or map files. All input is kept in the dialog's
 * own fields, and the caller reads it through the two read-only properties. DrawDialogBody is
 * called once per frame, so each button click, removal or Windows Forms picker result changes the
 * fields that the next frame draws. Rejected map files set up a message box, and the end of the
 * same method shows and draws it each frame until its close callback clears it.
 */
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using GameToolsDotNet.Rendering.ImGuiUI.Widgets;
using ImGuiNET;
using Mutation.Halo.Cache.Map;
using SharpDX;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Prometheus.Rendering.UI.Dialogs
{
    public class NewTagCollectionDialog : ImGuiDialogBox
    {
        private string tagFolderPath = "";
        /// <summary>
        /// Holds folder paths and map file paths in the order they were added; duplicates are not
        /// filtered out.
        /// </summary>
        private List<string> tagSourcePaths = new List<string>();

        /// <summary>
        /// -1 means no list entry is selected, and the remove button is disabled while it is -1.
        /// </summary>
        private int selectedTagSourceIndex = -1;

        private ImGuiMessageBox errorDialog = null;

        public string TagFolderPath { get { return tagFolderPath; } } 
        /// <summary>
        /// ToArray returns a new array each call, so callers cannot change the internal list
        /// through it.
        /// </summary>
        public string[] TagSourcePaths { get { return tagSourcePaths.ToArray(); } }

        /// <summary>
        /// Create a new NewTagCollectionDialog.
        /// </summary>
        public NewTagCollectionDialog() : base("New Tag Collection") { }

        protected override void DrawDialogBody()
        {
            bool currentToggleState = false;

            /*
                Tag folder selection
             */

            ImGui.Text("Tag Folder");
            ImGui.BeginGroup();

            ImGui.Dummy(new Vector2(0, 8));

            // Reserves 50 units past the current cursor for the 10-unit indent applied next, the
            // "..." button on the same line, and spacing. For example, with a content width of 400
            // and cursor X of 8, the text box is 400 - 58 = 342 wide.
            float widgetWidth = ImGui.GetWindowContentRegionWidth() - (ImGui.GetCursorPosX() + 10f + 30f + 10f);
            ImGui.SetCursorPosX(ImGui.GetCursorPosX() + 10);
            ImGui.SetNextItemWidth(widgetWidth);

            ImGui.InputText("##tag_folder_path", ref tagFolderPath, 512);
            ImGui.SameLine();

            if (ImGui.Button("...##folder_select_btn"))
            {
                using FolderBrowserDialog folderSelectDialog = new FolderBrowserDialog();

                if(folderSelectDialog.ShowDialog() == DialogResult.OK)
                {
                    tagFolderPath = folderSelectDialog.SelectedPath;
                }
            }
            // Checks the item just drawn, the "..." button, so the tooltip only shows over that
            // button.
            if(ImGui.IsItemHovered())
            {
                ImGui.BeginTooltip();
                ImGui.Text("Folder path to store tag files in");
                ImGui.EndTooltip();
            }

            ImGui.Dummy(new Vector2(0, 8));
            ImGui.EndGroup();
            ImGuiEx.DrawGroupBorder(true);

            /*
                Import source options
             */

            ImGui.Text("Import From");
            ImGui.BeginGroup();

            ImGui.Dummy(new Vector2(0, 8));
            ImGui.SetCursorPosX(ImGui.GetCursorPosX() + 10);

            // Add game tag folder
            if (ImGui.Button("Add folder"))
            {
                using FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.Description = "Select a tag folder to import from";
                if(fbd.ShowDialog() == DialogResult.OK)
                {
                    tagSourcePaths.Add(fbd.SelectedPath);
                }
            }
            ImGui.SameLine();

            // Add game map path
            if (ImGui.Button("Add map"))
            {
                using OpenFileDialog ofd = new OpenFileDialog()
                {
                    Title = "Select xbox map(s) to import from",
                    Filter = "(*.map)|*.map",
                    Multiselect = true
                };

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // Only one warning box is created per picker batch, however many files fail;
                    // valid files in the same batch are still added.
                    bool invalidMapWarningDisplayed = false;

                    foreach (string mapPath in ofd.FileNames)
                    {
                        if (!H2XCacheMap.CheckForEngineCompatibility(mapPath))
                        {
                            if(!invalidMapWarningDisplayed)
                            {
                                errorDialog = new ImGuiMessageBox("Invalid map file", "Error accessing map file or map file is incompatible.\nTag collections can only be created from xbox map files.", ImGuiMessageBoxOptions.Ok);
                                // Clearing the field on close stops the block at the end of
                                // DrawDialogBody from drawing the box again.
                                errorDialog.OnDialogClose = delegate (ImGuiDialogBox sender) {
                                    errorDialog = null;
                                };
                                invalidMapWarningDisplayed = true;
                            }
                        }
                        else tagSourcePaths.Add(mapPath);
                    }
                }
            }

            // Remove selected tag source button
            ImGui.PushStyleColor(ImGuiCol.Button, 0xC823239E);
            ImGui.PushStyleColor(ImGuiCol.ButtonHovered, 0xED4848C9);
            ImGui.PushStyleColor(ImGuiCol.ButtonActive, 0xA53737FF);

            // Records whether BeginDisabled was called, so that EndDisabled is only called to
            // match it.
            currentToggleState = false;
            if (selectedTagSourceIndex == -1)
            {
                ImGui.BeginDisabled();
                currentToggleState = true;
            }
            ImGui.SameLine();
            if(ImGui.Button(" - "))
            {
                // If the last entry was removed, the selection moves up one. Example: with 3
                // entries, removing index 2 leaves a count of 2, so the index becomes 1. Removing
                // the only entry sets the index to -1, which disables this button on the next
                // frame.
                tagSourcePaths.RemoveAt(selectedTagSourceIndex);
                if (selectedTagSourceIndex >= tagSourcePaths.Count)
                    --selectedTagSourceIndex;
            }
            if (currentToggleState) ImGui.EndDisabled();

            // Pops the three button colours pushed above, so later buttons get the default style.
            ImGui.PopStyleColor(3);

            // Displayed tag sources
            ImGui.SetCursorPosX(ImGui.GetCursorPosX() + 10);
            widgetWidth = ImGui.GetWindowContentRegionWidth() - (ImGui.GetCursorPosX() + 3f);
            
            // A height of 0 lets ImGui choose the list box's default height.
            if(ImGui.BeginListBox("##tag_sources_list", new Vector2(widgetWidth, 0)))
            {
                for (int i = 0; i < tagSourcePaths.Count; ++i)
                {
                    // Selectable returns true on the frame the entry is clicked, which makes it
                    // the selection.
                    if (ImGui.Selectable(tagSourcePaths[i], selectedTagSourceIndex == i))
                        selectedTagSourceIndex = i;

                    if (selectedTagSourceIndex == i)
                        ImGui.SetItemDefaultFocus();
                }
                ImGui.EndListBox();
            }

            ImGui.Dummy(new Vector2(0, 8));

            ImGui.EndGroup();
            ImGuiEx.DrawGroupBorder(true);

            /*
                Main buttons
             */

            float buttonStartOffsetX = 0f;
            float buttonWidth = 80.0f;
            float widthOfButtons = buttonWidth * 2 + ImGui.GetStyle().ItemInnerSpacing.X;
            Vector2 windowSize = ImGui.GetWindowSize().ToSharpDX();

            // Centres the two buttons when the window is wide enough. Example: a window 300 wide
            // with an inner spacing of 4 gives a button width of 164 and an offset of 150 - 82 =
            // 68; narrower windows start at 0.
            if (windowSize.X > widthOfButtons) buttonStartOffsetX = (windowSize.X / 2) - (widthOfButtons / 2);

            ImGui.Separator();
            ImGui.SetCursorPosX(buttonStartOffsetX);

            currentToggleState = false;
            // Ok stays disabled until a tag folder is entered and at least one import source has
            // been added.
            if (tagFolderPath == "" || tagSourcePaths.Count == 0)
            {
                ImGui.BeginDisabled();
                currentToggleState = true;
            }
            if (ImGui.Button("Ok", new Vector2(buttonWidth, 0f)))
            {
                Result = ImGuiDialogBoxResult.Ok;
            }
            if (currentToggleState) ImGui.EndDisabled();

            ImGui.SameLine();

            if (ImGui.Button("Cancel", new Vector2(buttonWidth, 0f)))
            {
                Result = ImGuiDialogBoxResult.Cancel;
            }

            /*
                Child Windows
             */

            if (errorDialog != null)
            {
                // ShowDialog is called only while the box is not shown yet, and DrawDialog then
                // runs every frame until the close callback clears the field.
                if (!errorDialog.IsDisplayed) errorDialog.ShowDialog();
                errorDialog.DrawDialog();
            }
        }
    }
}
