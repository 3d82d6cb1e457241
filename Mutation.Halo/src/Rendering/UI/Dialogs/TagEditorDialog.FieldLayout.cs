/*
 * Lays out the rows of the tag editor. DrawTagFields draws each field through DrawUIElement and
 * records undo entries for changed values. DrawStruct draws a struct's fields inside a scope
 * pushed onto fieldSetStack. The label and help helpers size their text against
 * currentAvailableWidth. ScrollToReferencedBlock takes a trail built by BuildFieldScopeTrail,
 * selects the element at each level, and scrolls to the last block.
 */
using System;
using System.Diagnostics;
using System.Linq;
using ImGuiNET;
using Mutation.Halo.Cache;
using Mutation.Halo.Rendering.UI.Utilities;
using Mutation.Halo.UI.Cache;

namespace Mutation.Halo.Rendering.UI.Dialogs;

public partial class TagEditorDialog
{
    /// <summary>
    /// The struct's scope stays on fieldSetStack while its fields are drawn, so block-index lookups
    /// and block names inside it can see the struct's fields. The pop then restores the caller's
    /// scope.
    /// </summary>
    private bool DrawStruct(TagEditorField field, object owner)
    {
        bool wasModified = false;
        
        var structField = (StructTagEditorField)field;
        
        var structValue = field.CachedFieldInfo.FieldInfo.GetValue(owner);
        
        // push this struct's information onto the drawing stack
        fieldSetStack.Push((structField.Fields, structValue));
        
        wasModified = DrawTagFields(structField.Fields, structValue);
        
        // and take it back off of it when we're done with it
        fieldSetStack.Pop();

        return wasModified;
    }

    /// <summary>
    /// Returns true if any field reports a change.
    /// </summary>
    private bool DrawTagFields(TagEditorField[] fields, object blockOwner)
    {
        bool result = false;
        
        for (int i = 0; i < fields.Length; ++i)
        {
            TagChangeRecord tagChangeRecord = null;
            
            // For fields that IsPrimitiveType accepts, the value is captured before drawing, so a
            // change can be recorded with both its old and new values.
            if (IsPrimitiveType(fields[i].CachedFieldInfo.TagFieldType))
            {
                // The closures capture this copy rather than i. A for loop shares one i across all
                // iterations, so closures over i would see its final value.
                var arrayIndex = i;
                
                tagChangeRecord = new GenericTagChangeRecord(TagChangeSource.TagEditor, TagChangeType.GeneralFieldChange,
                    () => fields[arrayIndex].CachedFieldInfo.FieldInfo.GetValue(blockOwner), 
                    newValue => { fields[arrayIndex].CachedFieldInfo.FieldInfo.SetValue(blockOwner, newValue); })
                {
                    OldValue = fields[arrayIndex].CachedFieldInfo.FieldInfo.GetValue(blockOwner)
                };
            }
            
            bool wasModified = DrawUIElement(fields[i], blockOwner);
            
            result |= wasModified;

            // Only a field that has a record and actually changed is added to the tag's change
            // history.
            if (wasModified && tagChangeRecord != null)
            {
                if (tagChangeRecord is GenericTagChangeRecord)
                {
                    tagChangeRecord.ChangeInfo = $"Change value of '" + fields[i].CachedFieldInfo.FieldInfo.Name + "'";
                    ((GenericTagChangeRecord)tagChangeRecord).NewValue = fields[i].CachedFieldInfo.FieldInfo.GetValue(blockOwner);
                }
                
                TagBlockOwner.TagInstance.GetTagChangeHistory().AddChange(tagChangeRecord);
            }
        }
        
        return result;
    }
    
    // Field label utilities
    private void DrawFieldLabel(string label)
    {
        var nameToDraw = label;
        var ellipsisAdded = false;

        var labelWidth = currentAvailableWidth * FieldNameWidth;
            
        // Labels too wide for the column are cut to fit, assuming about 8 pixels per character.
        // The cast happens before the integer division, so with a label width of 120 the label
        // keeps (120 - 10) / 8 = 13 characters plus "...". The count is kept between zero and the
        // label's length.
        if (ImGui.CalcTextSize(label).X > labelWidth - 10f)
        {
            var actualLength = Math.Min(label.Length, Math.Max(0, ((int)(labelWidth - 10f) / 8)));
            nameToDraw = label.Substring(0, actualLength) + "...";
            ellipsisAdded = true;
        }
            
        ImGui.Text(nameToDraw);
            
        // A shortened label shows its full text when hovered.
        if (ellipsisAdded && ImGui.IsItemHovered())
        {
            ImGui.BeginTooltip();
            ImGui.TextUnformatted(label);
            ImGui.EndTooltip();
        }
            
        // The next item starts where the label column ends, so values line up across rows.
        ImGui.SameLine(currentAvailableWidth * FieldNameWidth);
    }

    private void DrawUnitsAndHelpText(string unitsSpecifier, string tooltipText)
    {
        // An empty units string or tooltip string skips that part.
        if (unitsSpecifier != "")
        {
            ImGui.SameLine();
            ImGui.SetNextItemWidth(currentAvailableWidth * FieldUnitsWidth);
            ImGui.TextUnformatted(unitsSpecifier);
        }
            
        if (tooltipText != "")
        {
            ImGui.SameLine();
            ImGui.SetNextItemWidth(currentAvailableWidth * FieldHelpWidth);
            ImGui.TextDisabled("(?)");
            if (ImGui.IsItemHovered())
            {
                ImGui.BeginTooltip();
                ImGui.TextUnformatted(tooltipText);
                ImGui.EndTooltip();
            }
        }
    }
    
    private void DrawTooltip(string tooltip) {
        if (ImGui.IsItemHovered())
        {
            ImGui.BeginTooltip();
            ImGui.TextUnformatted(tooltip);
            ImGui.EndTooltip();
        }
    }
    
    private void ScrollToReferencedBlock(FieldTrailEntry[] fieldScopeTrail)
    {
        // A Stack enumerates from the top, so Last is the first scope pushed, the tag root, which
        // is where the trail starts.
        var fields = fieldSetStack.Last().Item1;

        TagBlockTagEditorField tagBlockField = null;
        
        // the 'trail' presents a list of field names and indexes to follow from the root level to the target.
        for (var i = 0; i < fieldScopeTrail.Length; ++i)
        {
            bool foundField = false;
            
            // find the first field with a matching name
            for (int j = 0; j < fields.Length; ++j)
            {
                // Each trail entry names a field in the current field list. That field gets the
                // entry's element selected, and the walk continues into that block's fields.
                if (fields[j].CachedFieldInfo.FieldInfo.Name == fieldScopeTrail[i].FieldName)
                {
                    Debug.Assert(fields[j].CachedFieldInfo.TagFieldType == HEK.Common.field_type.Block);
                    
                    tagBlockField = (TagBlockTagEditorField)fields[j];
                    tagBlockField.ActiveBlockIndex = fieldScopeTrail[i].BlockIndex;

                    // go now to the next list of fields for the next trail element
                    fields = tagBlockField.Fields;
                    
                    foundField = true;
                    
                    break;
                }
            }
            
            Debug.Assert(foundField);
        }
        
        // then scroll to the TagBlock edit
        ImGui.SetScrollFromPosY(ImGui.GetCursorStartPos().Y + tagBlockField!.FieldPosition);
    }
}
