/*
 * Draws a block index field as a combo of the elements of the block it points into, followed by
 * two jump buttons. The block comes from the field's GetBlockFunction or else from a search of
 * fieldSetStack by the attribute's block name. The stored byte, short or int is read as an index
 * where -1 means none; an index past the block's end is reset. The choice is written back in the
 * field's own width. The jump buttons build a scope trail to the chosen element and either scroll
 * to it or open it in a child editor.
 */
using ImGuiNET;
using SharpDX;
using Mutation.Halo.TagGroups.Cache;
using Mutation.Halo.UI.Cache;
using System;
using System.Diagnostics;
using System.Linq;
using Mutation.Halo.Debugging;

namespace Mutation.Halo.Rendering.UI.Dialogs
{
    public partial class TagEditorDialog
    {
        private bool DrawBlockIndex(TagEditorField field, object owner)
        {
            bool changed = false;

            string displayName = field.CachedFieldInfo.EditorMarkUpAttribute != null ? field.CachedFieldInfo.EditorMarkUpAttribute.DisplayName : field.CachedFieldInfo.FieldInfo.Name;
            string toolTipText = field.CachedFieldInfo.EditorMarkUpAttribute != null ? field.CachedFieldInfo.EditorMarkUpAttribute.ToolTipText : "";
            string unitSpecifier = field.CachedFieldInfo.EditorMarkUpAttribute != null ? field.CachedFieldInfo.EditorMarkUpAttribute.UnitsSpecifier : "";

            DrawFieldLabel(displayName);

            BlockIndexTagCacheFieldEntry blockIndexFieldInfo = (BlockIndexTagCacheFieldEntry)field.CachedFieldInfo;

            dynamic indexedTagBlock = null;

            // Get tag block instance
            if (blockIndexFieldInfo.GetBlockFunction != null)
            {
                // The custom lookup receives the owner object on top of fieldSetStack, the
                // innermost field set being drawn.
                indexedTagBlock = blockIndexFieldInfo.GetBlockFunction(TagBlockOwner.CacheId, TagBlockOwner.Datum, blockIndexFieldInfo, fieldSetStack.Peek().Item2);
            }
            else
            {
                // Each entry of fieldSetStack is tried in enumeration order, and the first one
                // that yields a non-null block is used.
                foreach (var v in fieldSetStack)
                {
                    indexedTagBlock = GetTagBlockForBlockIndex(v.Item1, v.Item2, blockIndexFieldInfo.BlockIndexAttribute.TagBlockName, out TagEditorField indexFieldEntry);
                    if (indexedTagBlock != null)
                    {
                        break;
                    }
                }
            }

            TagEditorTagBlockInfo indexedTagBlockInfo = null;

            if (indexedTagBlock != null)
            {
                indexedTagBlockInfo = tagFieldCache.GetTagBlockInfoForBlockType(indexedTagBlock.Definition);

                // Without block info the combo still works but lists bare numbers, since both
                // naming branches test indexedTagBlockInfo.
                if (indexedTagBlockInfo == null)
                {
                    Debug.Assert(false);
                }
            }

            int blockIndex = -1;

            switch (Type.GetTypeCode(field.CachedFieldInfo.FieldInfo.FieldType))
            {
                case TypeCode.Byte:
                    // A byte cannot hold -1, so 0xFF means none: a stored 255 becomes -1 here and
                    // is written back as (byte)-1, which is 255 again.
                    blockIndex = (byte)(field.CachedFieldInfo.FieldInfo.GetValue(owner));
                    if (blockIndex == 0xFF)
                        blockIndex = -1;
                    break;
                case TypeCode.Int16:
                    blockIndex = (short)(field.CachedFieldInfo.FieldInfo.GetValue(owner));
                    break;
                case TypeCode.Int32:
                    blockIndex = (int)(field.CachedFieldInfo.FieldInfo.GetValue(owner));
                    break;
                default:
                    throw new Exception(string.Format("Block index field type '{0}' not supported", Type.GetTypeCode(field.CachedFieldInfo.FieldInfo.FieldType)));
            }

            string blockIndexText = blockIndex != -1 ? blockIndex.ToString() : "NONE";

            //Validation
            if (indexedTagBlock != null && blockIndex != -1 && blockIndex >= indexedTagBlock.Count)
            {
                // An index at or past Count, such as 5 in a 3-element block, is logged, cleared to
                // -1 and marked changed, so the reset is written back below. The message names the
                // block only when the field sits below the top field set.
                if (fieldSetStack.Count > 1)
                    DebugLog.WriteLine(DebugLogLevel.Error, "Block index field '" + blockIndexFieldInfo.FieldInfo.Name + "' in block '" + fieldSetStack.Peek().Item2.GetType().Name + "' in tag '" + TagBlockOwner.TagInstance.GetFullTagPath() + "' has invalid block index, resetting...");
                else
                    DebugLog.WriteLine(DebugLogLevel.Error, "Block index field '" + blockIndexFieldInfo.FieldInfo.Name + "' in tag '" + TagBlockOwner.TagInstance.GetFullTagPath() + "' has invalid block index, resetting...");
                blockIndex = -1;
                blockIndexText = "NONE";
                changed = true;
            }

            //Gets the name of the tag block at the index
            else if (blockIndex != -1 && indexedTagBlockInfo != null && indexedTagBlockInfo.BlockNameFieldIndices.Length > 0)
            {
                
                // The closed combo shows "index: name", taken from the element's name fields.
                blockIndexText = string.Format("{0}: {1}", blockIndex, GetBlockName(indexedTagBlock, indexedTagBlockInfo, blockIndex));
            }

            // Read-only owners still show the combo but cannot open it to change the value.
            ImGui.BeginDisabled(TagBlockOwner.ReadOnly);
            ImGui.SetNextItemWidth(currentAvailableWidth * FieldInputWidth);
            if (ImGui.BeginCombo(field.UniqueFieldName, blockIndexText))
            {
                if (ImGui.Selectable("NONE", blockIndex == -1))
                {
                    blockIndex = -1;
                    changed = true;
                }
                if (blockIndex == -1)
                    ImGui.SetItemDefaultFocus();
                // The null test in the loop condition leaves only NONE in the list when no block
                // was found.
                for (int i = 0; indexedTagBlock != null && i < indexedTagBlock.Count; i++)
                {
                    string itemName;
                    
                    if (indexedTagBlockInfo != null && indexedTagBlockInfo.BlockNameFieldIndices.Length > 0)
                    {
                        // Passes the element itself, while the closed-combo label passes its
                        // index. Because indexedTagBlock is dynamic, the matching GetBlockName
                        // overload is picked at run time.
                        itemName = string.Format("{0}: {1}", i, GetBlockName(indexedTagBlock, indexedTagBlockInfo, indexedTagBlock[i]));
                    }
                    else
                        itemName = i.ToString();

                    if (ImGui.Selectable(itemName, i == blockIndex))
                    {
                        blockIndex = i;
                        changed = true;
                    }
                    if (i == blockIndex)
                        ImGui.SetItemDefaultFocus();
                }
                ImGui.EndCombo();
            }
            ImGui.EndDisabled();
            DrawTooltip(blockIndexText);

            // Writes only on a change, casting to the field's width: -1 is stored as 255 in a byte
            // and as -1 in a short or int.
            if (changed)
            {
                switch (Type.GetTypeCode(field.CachedFieldInfo.FieldInfo.FieldType))
                {
                    case TypeCode.Byte:
                        field.SetValue<byte>(owner, (byte)blockIndex);
                        break;
                    case TypeCode.Int16:
                        field.SetValue<short>(owner, (short)blockIndex);
                        break;
                    case TypeCode.Int32:
                        field.SetValue<int>(owner, blockIndex);
                        break;
                    default:
                        throw new NotImplementedException();
                }
            }
            // Jumping needs a target block and is not offered inside a child editor.
            ImGui.BeginDisabled(IsChildEditor || indexedTagBlock == null);
            ImGui.SameLine();
            // Appending UniqueFieldName keeps each button's ImGui ID distinct from the same button
            // on other fields.
            if(ImGui.Button("->" + field.UniqueFieldName)) //Goto block
            {
                var trailEntries = BuildFieldScopeTrail(blockIndexFieldInfo, blockIndex);
                ScrollToReferencedBlock(trailEntries);
            }
            DrawTooltip("Jump to");
            ImGui.EndDisabled();
            
            // Opening a new window needs a concrete element, so it is disabled for NONE.
            ImGui.BeginDisabled(blockIndex == -1 || indexedTagBlock == null);

            ImGui.SameLine();
            if (ImGui.Button("->*" + field.UniqueFieldName)) //Goto block in new window
            {
                // If a child editor already shows this element, it is focused instead of opening a
                // second one.
                int existingIndex = childEditors.FindIndex(t => t.TagBlockInstance == indexedTagBlock[blockIndex]);
                if (existingIndex != -1)
                {
                    ImGui.SetWindowFocus(childEditors[existingIndex].WindowId);
                }
                else
                {          
                    var trailEntries = BuildFieldScopeTrail(blockIndexFieldInfo, blockIndex);
                    // A child editor opens only when a trail to the element could be built.
                    if (trailEntries != null)
                    {
                        TagEditorDialog newEditor = new TagEditorDialog(Owner, TagBlockOwner, indexedTagBlock[blockIndex], blockIndexText, true, trailEntries);
                        childEditors.Add(newEditor);
                    }
                }
            }
            DrawTooltip("Jump to in new window");
            ImGui.EndDisabled();

            DrawUnitsAndHelpText(unitSpecifier, toolTipText);

            // The caller learns of both user picks and the automatic reset of an out-of-range
            // index.
            return changed;
        }
    }
}
