/*
 * Draws the editors for tag references and string ids. A tag reference row shows the resolved tag
 * name read-only, with buttons to pick a tag from a filtered tree of the owner's cache, open the
 * referenced tag, or clear the reference. A pick arrives through a dialog callback and is held in
 * tagFileSelectResult. It is applied on a later draw of the field with the same FieldId. A string
 * id row edits the text, stores it back as an id from the owner's cache, and adds an undo record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using GameToolsDotNet.Rendering.ImGuiUI;
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using GameToolsDotNet.Utilities;
using ImGuiNET;
using Mutation.Halo.Cache;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.UI.Cache;
using Mutation.Halo.UI.Utilities;

namespace Mutation.Halo.Rendering.UI.Dialogs
{
    using static ImGuiDrawingHelper;
    
    public partial class TagEditorDialog
    {
        /// <summary>
        /// Draws a tag reference field, which has a tag name, and buttons to select a new tag reference, open the referenced tag if possible, or clear the reference.
        /// </summary>
        private bool DrawTagReferenceField(TagEditorField field, ref datum_index datum,
            GroupTag allowedGroupTag)
        {
            // outputChanged becomes true only when a pick is applied or the reference is cleared
            // during this draw.
            bool outputChanged = false;
            var displayName = field.CachedFieldInfo.EditorMarkUpAttribute != null
                ? field.CachedFieldInfo.EditorMarkUpAttribute.DisplayName
                : field.CachedFieldInfo.FieldInfo.Name;
            var toolTipText = field.CachedFieldInfo.EditorMarkUpAttribute != null
                ? field.CachedFieldInfo.EditorMarkUpAttribute.ToolTipText
                : "";
            var units = field.CachedFieldInfo.EditorMarkUpAttribute != null
                ? field.CachedFieldInfo.EditorMarkUpAttribute.UnitsSpecifier
                : "";
            DrawFieldLabel(displayName);
            // showRed comes from the owner's resolution of the datum. It tints the name red and
            // also disables Open.
            var displayText = TagBlockOwner.ResolveTagReference(datum, out var showRed);
            if(showRed)
                ImGui.PushStyleColor(ImGuiCol.Text, new SharpDX.Vector4(1.0f, 0, 0, 1.0f));
            ImGui.SetNextItemWidth(currentAvailableWidth * FieldInputWidth);
            ImGui.InputText(field.UniqueFieldName, ref displayText, 0u, ImGuiInputTextFlags.ReadOnly);
            
            if (showRed)
                ImGui.PopStyleColor();
            if (ImGui.IsItemHovered() && displayText.Length > 0)
                DrawTooltip(displayText);
            // Everything from the select button through Clear is disabled for read-only owners;
            // this outer disabled section closes only after Clear.
            ImGui.BeginDisabled(TagBlockOwner.ReadOnly);
            ImGui.SameLine();
            if (ImGui.Button("..." +
                             field.UniqueFieldName))
            {
                // Lists every tag in the owner's cache whose group satisfies allowedGroupTag,
                // keyed by full path; ToDictionary throws if two tags share a full path. Each
                // entry carries a TagFileSelectDialogResult, so the callback knows which field
                // asked.
                var tags = TagCacheCollection.GetTagCacheFromId(TagBlockOwner.CacheId).ToArray()
                    .Where(t=>TagGroups.TagGroups.CheckGroupTagConstraint(t.GroupTag, allowedGroupTag))
                    .ToDictionary(t => t.GetFullTagPath(),
                        t => new FileTreeDatum(TagFileSelectDialogResult.Create(field.FieldId, t.Datum),
                            Path.GetFileNameWithoutExtension(t.GetFullTagPath()),
                            TagGroupTagCache.TagGroupCache[t.GroupTag]?.Block?.Name ?? t.GroupTag.ToString()));
                var fileStructure = FileNameTree<FileTreeDatum>.BuildFileNameTree(tags);
                resourceSelectDialog = new("Select a tag", fileStructure)
                {
                    Size = new(Owner.ViewSize.Width / 4f, -1)
                };
                // A tree node stays visible only if it carries data and its name contains the
                // dialog's filter text.
                resourceSelectDialog.TreeNodeFilter = (ImGuiResourceSelectDialog<FileTreeDatum>.FileTreeDatum dat,
                    IEnumerable<ImGuiResourceSelectDialog<FileTreeDatum>.FileTreeDatum> subFileData) =>
                {
                    return dat.Data != null && dat.Data.Name.Contains(resourceSelectDialog.Filter);

                };
                // The callback only stores the result and closes the dialog. The reference is
                // assigned further down, the next time this field is drawn.
                resourceSelectDialog.OnResourceSelected = (ImGuiResourceSelectDialog<FileTreeDatum>.FileTreeDatum dat) =>
                {
                    if (dat.Data == null)
                        return;
                    var result = dat.Data.Index as TagFileSelectDialogResult ?? default;
                    tagFileSelectResult = result;
                    resourceSelectDialog = null;
                };
            }

            // Results meant for other fields stay pending until those fields' own rows are drawn.
            if (tagFileSelectResult != null && tagFileSelectResult.FieldId == field.FieldId)
            {
                TagBlockOwner.AssignTagReference(ref datum,
                    TagCacheCollection.GetTagCacheFromId(TagBlockOwner.CacheId)[tagFileSelectResult.Result]
                        .GetFullTagPath());
                tagFileSelectResult = null;
                outputChanged = true;
            }
            // Open is also disabled when the reference resolves with showRed, or when it is empty
            // (uint.MaxValue means no tag).
            ImGui.BeginDisabled(showRed || datum == (datum_index)uint.MaxValue);

            ImGui.SameLine();
            if (ImGui.Button("Open" +
                             field.UniqueFieldName))
            {
                if (showRed == false)
                {
                    Owner.OpenTagEditor(TagBlockOwner.CacheId, displayText);
                }
            }

            ImGui.EndDisabled();

            ImGui.SameLine();
            if (ImGui.Button("Clear" +
                             field.UniqueFieldName))
            {
                // Clearing writes the empty value uint.MaxValue through the ref parameter.
                datum = (datum_index)uint.MaxValue;
                outputChanged = true;
            }

            ImGui.EndDisabled();
            DrawUnitsAndHelpText(units, toolTipText);
            return outputChanged;
        }
        
        /// <summary>
        /// Edits a string id field.
        /// </summary>
        private bool DrawStringId(TagEditorField field, object owner)
        {
            // A null id is edited as empty text.
            string_id stringId = field.GetValue<string_id>(owner);
            var stringIdValue = stringId != null ? TagBlockOwner.StringIdCache[stringId] : "";
            var oldStringIdValue = stringIdValue;
            // Input length is limited by the 127 passed to DrawStringField.
            if (DrawStringField(field, ref stringIdValue, 127))
            {
                var displayName = field.CachedFieldInfo.EditorMarkUpAttribute != null
                    ? field.CachedFieldInfo.EditorMarkUpAttribute.DisplayName
                    : field.CachedFieldInfo.FieldInfo.Name;
                // The record's getter returns the text for the id the field held before this edit.
                // Its setter adds the given text to the string id cache and stores the id that
                // comes back.
                TagBlockOwner.TagInstance.GetTagChangeHistory().AddChange(new GenericTagChangeRecord(
                    TagChangeSource.TagEditor, TagChangeType.ReferenceFieldChange,
                    () =>
                    {
                        return stringId != null ? TagBlockOwner.StringIdCache[stringId] : "";
                    }, (newValue) =>
                    {
                        field.SetValue(owner, TagBlockOwner.StringIdCache.Add((string)newValue));
                    })
                {
                    ChangeInfo = "Changed string id for '" + displayName + "'",
                    OldValue = oldStringIdValue,
                    NewValue = stringIdValue
                });
                // The field stores the id that StringIdCache.Add returns for the new text.
                field.SetValue(owner, TagBlockOwner.StringIdCache.Add(stringIdValue));
                return true;
            }

            return false;
        }
    }
}
