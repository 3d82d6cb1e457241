/*
 * Shows a dialog for choosing a tag group and a path for a new tag in the tag cache selected by an
 * id. The constructor builds the path prefix and a list of tag groups sorted by name.
 * DrawDialogBody, called once per frame, draws the type combo, the path box and the Ok/Cancel
 * buttons. On Ok it rejects an empty path, asks for confirmation through a message box if the tag
 * already exists, and otherwise accepts. GroupTag and Result are set only when the user accepts.
 */
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using ImGuiNET;
using Mutation.Halo.Cache;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using SharpDX;
using System;
using System.Linq;

namespace Prometheus.Rendering.UI.Dialogs
{
    public class NewTagDialog : ImGuiDialogBox
    {
        private int tagCacheId = -1;
        private string tagPath = "";
        private int selectedTagTypeIndex = 0;
        /// <summary>
        /// Pairs each group's name with its GroupTag, sorted by name; selectedTagTypeIndex indexes
        /// into this array.
        /// </summary>
        Tuple<string, GroupTag>[] tagGroupTypes;

        private ImGuiMessageBox errorDialog = null;

        public string TagPath { get { return tagPath; } }
        /// <summary>
        /// Assigned only when the user accepts, so it stays at its default after Cancel.
        /// </summary>
        public GroupTag GroupTag { get; private set; }

        /// <summary>
        /// Create a new NewTagDialog.
        /// </summary>
        /// <param name="tagCacheId">The id of the tag cache to add the tag to.
        /// See: <seealso cref="TagCacheCollection.GetTagCacheFromId(int)"/></param>
        /// <param name="tagPath">The base path to start off the new tags path with.</param>
        public NewTagDialog(int tagCacheId, string tagPath) : base("New tag")
        {
            this.tagCacheId = tagCacheId;
            this.tagPath = tagPath;
            // A non-empty base path gets a placeholder name appended, so "objects\\weapons"
            // becomes "objects\\weapons\\new_tag"; an empty base path stays empty.
            if (this.tagPath.Length > 0) this.tagPath += "\\new_tag";

            // Sort the tag groups to be alphabetic and then save them
            tagGroupTypes = TagGroups.TagGroupCollection.Select(item => new Tuple<string, GroupTag>(item.Name, item.GroupTag))
                .OrderBy(item => item.Item1).ToArray();
        }

        protected override void DrawDialogBody()
        {
            /*
                Type dropdown
             */

            ImGui.Text("Tag type:");
            ImGui.SameLine();
            // Stretches the combo from the current cursor position to 10 units short of the
            // dialog's Size.X.
            ImGui.SetNextItemWidth(Size.X - ImGui.GetCursorPosX() - 10f);
            if(ImGui.BeginCombo("##tag_type_combo", "(" + tagGroupTypes[selectedTagTypeIndex].Item2.AsString() + ") " +
                tagGroupTypes[selectedTagTypeIndex].Item1))
            {
                for(int i = 0; i < tagGroupTypes.Length; ++i)
                {
                    // Each entry shows the group tag string in parentheses before the group name,
                    // matching the combo's preview text.
                    if(ImGui.Selectable("(" + tagGroupTypes[i].Item2.AsString() + ") " + tagGroupTypes[i].Item1, selectedTagTypeIndex == i))
                        selectedTagTypeIndex = i;

                    if (selectedTagTypeIndex == i)
                        ImGui.SetItemDefaultFocus();
                }
                ImGui.EndCombo();
            }

            /*
                Tag path/name
             */

            ImGui.Text("Tag path:");
            ImGui.SameLine();
            ImGui.SetNextItemWidth(Size.X - ImGui.GetCursorPosX() - 10f);
            // The maximum path length shrinks with the selected group's name length, so a name of
            // 6 characters gives 249; the limit changes when the type changes.
            ImGui.InputText("##tag_path", ref tagPath, (uint)(255 - tagGroupTypes[selectedTagTypeIndex].Item1.Length));

            /*
                Main buttons
            */

            float buttonStartOffsetX = 0f;
            float buttonWidth = 80.0f;
            float widthOfButtons = buttonWidth * 2 + ImGui.GetStyle().ItemInnerSpacing.X;
            Vector2 windowSize = ImGui.GetWindowSize().ToSharpDX();

            if (windowSize.X > widthOfButtons) buttonStartOffsetX = (windowSize.X / 2) - (widthOfButtons / 2);

            ImGui.Separator();
            ImGui.SetCursorPosX(buttonStartOffsetX);

            if (ImGui.Button("Ok", new Vector2(buttonWidth, 0f)))
            {
                if(tagPath.Length == 0)
                {
                    errorDialog = new ImGuiMessageBox("Invalid tag path", "Tag path must be at least 1 character long!", ImGuiMessageBoxOptions.Ok);
                    errorDialog.OnDialogClose = delegate (ImGuiDialogBox sender) {
                        errorDialog = null;
                    };
                }
                else if (TagCacheCollection.GetTagCacheFromId(tagCacheId).Contains(tagGroupTypes[selectedTagTypeIndex].Item2, tagPath))
                {
                    errorDialog = new ImGuiMessageBox("Overwrite existing tag", "An existing tag with the same name already exists, do you want to overwrite it?", ImGuiMessageBoxOptions.YesNo);
                    // The callback runs on close and accepts the tag only if the answer was Yes.
                    // The field is cleared in every case, so a No returns to editing.
                    errorDialog.OnDialogClose = delegate (ImGuiDialogBox sender)
                    {
                        if(errorDialog.Result == ImGuiDialogBoxResult.Yes)
                        {
                            // Reads the selection at the time the box closes, not at the time Ok
                            // was clicked.
                            GroupTag = tagGroupTypes[selectedTagTypeIndex].Item2;
                            Result = ImGuiDialogBoxResult.Ok;
                        }
                        errorDialog = null;
                    };
                }
                else
                {
                    GroupTag = tagGroupTypes[selectedTagTypeIndex].Item2;
                    Result = ImGuiDialogBoxResult.Ok;
                }
            }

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
                // ShowDialog is called only while the box is not yet shown; DrawDialog then runs
                // every frame until the close callback clears the field.
                if (!errorDialog.IsDisplayed) errorDialog.ShowDialog();
                errorDialog.DrawDialog();
            }
        }
    }
}
