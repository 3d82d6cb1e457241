/*
 * Draws one tag block field. It shows a colored header with an expand toggle, a combo to choose
 * the active element, and buttons to add, insert, copy, paste and delete elements. When expanded,
 * the active element's fields are drawn below inside an indented scope. ActiveBlockIndex and
 * ExpandedState live on the TagBlockTagEditorField and persist between frames, so each draw first
 * checks them against the current element count. Every structural edit is recorded in the tag's
 * change history, and copies go through TagBlockClipboardData, which has its own caches.
 */
using ImGuiNET;
using Mutation.Halo.Cache;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.UI.Cache;
using SharpDX;
using System;
using System.Linq;

namespace Mutation.Halo.Rendering.UI.Dialogs
{
    public partial class TagEditorDialog
    {
        /// <summary>
        /// Returns true when an element was added, inserted, pasted or deleted, or when the nested
        /// fields report a change.
        /// </summary>
        private bool DrawTagBlock(TagEditorField field, object owner)
        {
            bool updateReferencedObjectMapping = false;
            string displayName = field.CachedFieldInfo.EditorMarkUpAttribute != null ? field.CachedFieldInfo.EditorMarkUpAttribute.DisplayName : field.CachedFieldInfo.FieldInfo.Name;
            string toolTipText = field.CachedFieldInfo.EditorMarkUpAttribute != null ? field.CachedFieldInfo.EditorMarkUpAttribute.ToolTipText : "";
            string unitsSpecifier = field.CachedFieldInfo.EditorMarkUpAttribute != null ? field.CachedFieldInfo.EditorMarkUpAttribute.UnitsSpecifier : "";
            var blockField = (TagBlockTagEditorField)field;

            //Ensure our BlockField is initialized with the correct value
            dynamic instance = field.CachedFieldInfo.FieldInfo.GetValue(owner);
            // Because && binds tighter than ||, the reset runs in three cases: the state is unset,
            // the index is past the last element, or the index is negative while elements exist.
            // For example, with 3 elements an index of 5 becomes 0 and the block expands. With no
            // elements, an unset state or an index of 0 becomes -1 and the block collapses.
            if (blockField.ExpandedState == TagBlockExpandedState.NotSet || blockField.ActiveBlockIndex > instance.Count-1 || blockField.ActiveBlockIndex < 0 && instance.Count > 0)
            {
                blockField.ActiveBlockIndex = instance.Count == 0 ? -1 : 0;
                blockField.ExpandedState = blockField.ActiveBlockIndex < 0 ? TagBlockExpandedState.Collapsed : TagBlockExpandedState.Expanded;
            }

            ImGui.BeginGroup();

            // The half-height spacer leaves a gap above the header.
            ImGui.Dummy(new Vector2(0, ImGui.GetFrameHeight() / 2));
            var blockStartPosition = ImGui.GetCursorScreenPos().ToSharpDX();
            float blockEndPosition = ImGui.GetWindowPos().X + ImGui.GetWindowContentRegionWidth();

            // The header band runs from the cursor to 8 pixels past the content region's right
            // edge and is 2.75 frame heights tall. A BlockColor of 0 means the theme's frame
            // background is used.
            var blockRectMax = new Vector2(blockEndPosition+8, blockStartPosition.Y + ImGui.GetFrameHeight()*2.75f);

            if (blockField.BlockColor != 0U) ImGui.GetWindowDrawList().AddRectFilled(blockStartPosition, blockRectMax, ImGui.GetColorU32(blockField.BlockColor));
            else ImGui.GetWindowDrawList().AddRectFilled(blockStartPosition, blockRectMax, ImGui.GetColorU32(ImGuiCol.FrameBg));

            // The same button toggles between collapsed ("+") and expanded ("-").
            if (ImGui.Button((blockField.ExpandedState == TagBlockExpandedState.Collapsed ? "+" : "-") + field.UniqueFieldName + ".btn", new Vector2(25)))
            {
                blockField.ExpandedState = blockField.ExpandedState == TagBlockExpandedState.Collapsed ? TagBlockExpandedState.Expanded : TagBlockExpandedState.Collapsed;
            }
            ImGui.SameLine();
            ImGui.Text(displayName);

            TagEditorTagBlockInfo tagBlockInfo = tagFieldCache.GetTagBlockInfoForBlockType(instance.Definition);

            // The combo preview depends on the block. It is empty when the block has no elements,
            // shows the index alone when there are no name fields, and shows "index: name"
            // otherwise, such as "2: plasma".
            string blockDisplayName = instance.Count == 0 ? "" : blockField.ActiveBlockIndex.ToString();
            if (tagBlockInfo != null)
            {
                if (instance.Count > 0)
                {
                   blockDisplayName = blockField.BlockNameFieldIndices.Length == 0 || tagBlockInfo == null ? blockField.ActiveBlockIndex.ToString() : string.Format("{0}: {1}", blockField.ActiveBlockIndex, GetBlockName(tagBlockInfo, instance[blockField.ActiveBlockIndex]));
                }
            }

            //Combo box
            ImGui.SetCursorPosX(ImGui.GetCursorPosX()+35);
            // A negative width leaves 320 pixels on the right for the buttons drawn on the same
            // line.
            ImGui.SetNextItemWidth(-320);
            if (ImGui.BeginCombo(blockField.UniqueFieldName, blockDisplayName))
            {
                for (int i = 0; i < instance.Count; i++)
                {
                    string blockName = "";
                    if (blockField.BlockNameFieldIndices.Length > 0 && tagBlockInfo!=null) blockName = string.Format("{0}: {1}", i, GetBlockName(tagBlockInfo, instance[i]));
                    else blockName = i.ToString();

                    if (ImGui.Selectable(blockName, i == blockField.ActiveBlockIndex))
                        blockField.ActiveBlockIndex = i;

                    if (i == blockField.ActiveBlockIndex)
                        ImGui.SetItemDefaultFocus();
                }
                ImGui.EndCombo();
            }

            // While the combo has focus, the mouse wheel over it and the arrow keys step the
            // selection by one and only move it within 0 to Count - 1. Wheel up and the up arrow
            // move toward index 0. SetItemUsingMouseWheel keeps the wheel from also scrolling the
            // window.
            if(ImGui.GetItemID() == ImGui.GetFocusID())
            {
                //Check mouse input do our owns
                if(ImGui.IsItemHovered())
                {
                    ImGui.SetItemUsingMouseWheel();

                    float wheelOffset = ImGui.GetIO().MouseWheel;
                    if(wheelOffset > 0f)
                    {
                        if (blockField.ActiveBlockIndex > 0)
                            blockField.ActiveBlockIndex--;
                    }
                    else if(wheelOffset < 0f)
                    {
                        if (blockField.ActiveBlockIndex + 1 < instance.Count)
                            blockField.ActiveBlockIndex++;
                    }
                }

                //Now check key inputs
                if(ImGui.IsKeyPressed(ImGuiKey.UpArrow))
                {
                    if (blockField.ActiveBlockIndex > 0)
                        blockField.ActiveBlockIndex--;
                }
                else if(ImGui.IsKeyPressed(ImGuiKey.DownArrow))
                {
                    if (blockField.ActiveBlockIndex + 1 < instance.Count)
                        blockField.ActiveBlockIndex++;
                }
            }

            // Add and Insert are disabled for read-only owners.
            ImGui.BeginDisabled(TagBlockOwner.ReadOnly);
            ImGui.SameLine();
            if (ImGui.Button("Add" + field.UniqueFieldName + ".add_btn"))
            {
                // Each new element is a clone of DefaultBlock rather than the template object
                // itself.
                dynamic newBlock = TagCloning.CloneBlock(blockField.DefaultBlock);
                instance.Add(newBlock);
                blockField.ActiveBlockIndex = instance.Count - 1;
                blockField.ExpandedState = TagBlockExpandedState.Expanded;
                updateReferencedObjectMapping = true;

                TagChangeHistory changeHistory = TagBlockOwner.TagInstance.GetTagChangeHistory();
                TagBlockChangeRecord change = new TagBlockChangeRecord(typeof(TagBlockChangeRecord), TagChangeSource.TagEditor, TagChangeType.TagBlock_BlockAdded, instance, newBlock);
                change.ChangeInfo = "Added block to '" + displayName + "'";
                changeHistory.AddChange(change);
            }
            ImGui.SameLine();
            if (ImGui.Button("Insert" + field.UniqueFieldName + ".insert_btn"))
            {
                dynamic newBlock = TagCloning.CloneBlock(blockField.DefaultBlock);
                if (instance.Count > 0)
                {
                    // Insert places the new element before the active one. ActiveBlockIndex is
                    // left unchanged, so it now selects the new element, and the record keeps that
                    // index.
                    instance.Insert(blockField.ActiveBlockIndex, newBlock);

                    TagChangeHistory changeHistory = TagBlockOwner.TagInstance.GetTagChangeHistory();
                    TagBlockChangeRecord change = new TagBlockChangeRecord(typeof(TagBlockChangeRecord), TagChangeSource.TagEditor, TagChangeType.TagBlock_BlockInserted, instance, newBlock);
                    change.ChangeInfo = "Inserted block into '" + displayName + "'";
                    change.BlockIndex = blockField.ActiveBlockIndex;
                    changeHistory.AddChange(change);
                }
                else
                {
                    // An empty block has no element to insert before, so the new element is
                    // appended as index 0 and recorded as an add.
                    instance.Add(newBlock);
                    blockField.ActiveBlockIndex = 0;

                    TagChangeHistory changeHistory = TagBlockOwner.TagInstance.GetTagChangeHistory();
                    TagBlockChangeRecord change = new TagBlockChangeRecord(typeof(TagBlockChangeRecord), TagChangeSource.TagEditor, TagChangeType.TagBlock_BlockAdded, instance, newBlock);
                    change.ChangeInfo = "Added block to '" + displayName + "'";
                    changeHistory.AddChange(change);
                }

                blockField.ExpandedState = TagBlockExpandedState.Expanded;
                updateReferencedObjectMapping = true;
            }
            ImGui.EndDisabled();

            #region Copy
            // Copying doesn't change the tag, so it is disabled only for an empty block and not
            // for read-only owners. Holding Shift swaps Copy for Copy all.
            ImGui.BeginDisabled(instance.Count == 0);

            if (!ImGui.GetIO().KeyShift)
            {
                ImGui.SameLine();
                if (ImGui.Button("Copy" + field.UniqueFieldName + ".copy_btn"))
                {
                    // The clipboard gets its own empty dependency cache and a string id cache of
                    // the owner's version. CloneBlock is given the owner's caches as source and
                    // the clipboard's caches as target.
                    TagBlockClipboardData = new TagBlockClipboardData
                    {
                        BlockType = instance.Definition,
                        BlockData = Array.CreateInstance(instance.Definition, 1),
                        TagCache = new TagDependencyCache(null, null, SerializationFlags.None, false),
                        StringIdCache = new StringIdCache(TagBlockOwner.StringIdCache.Version)
                    };
                    TagBlockClipboardData.BlockData[0] = TagCloning.CloneBlock(
                        instance[blockField.ActiveBlockIndex],
                        TagBlockOwner.TagCache,
                        TagBlockOwner.StringIdCache,
                        TagBlockClipboardData.TagCache,
                        TagBlockClipboardData.StringIdCache
                        );
                }
                // AllowWhenDisabled lets the Shift hint show even when the block is empty.
                if (ImGui.IsItemHovered(ImGuiHoveredFlags.AllowWhenDisabled))
                {
                    ImGui.BeginTooltip();
                    ImGui.TextUnformatted("Hold shift to copy all");
                    ImGui.EndTooltip();
                }
            }
            else
            {
                ImGui.SameLine();
                if (ImGui.Button("Copy all" + field.UniqueFieldName + ".copy_all_btn"))
                {
                    TagBlockClipboardData = new TagBlockClipboardData
                    {
                        BlockType = instance.Definition,
                        BlockData = Array.CreateInstance(instance.Definition, instance.Count),
                        TagCache = new TagDependencyCache(null, null, SerializationFlags.None, false),
                        StringIdCache = new StringIdCache(TagBlockOwner.StringIdCache.Version)
                    };

                    for (int i = 0; i < instance.Count; ++i)
                    {
                        TagBlockClipboardData.BlockData[i] = TagCloning.CloneBlock(
                            instance[i],
                            TagBlockOwner.TagCache,
                            TagBlockOwner.StringIdCache,
                            TagBlockClipboardData.TagCache,
                            TagBlockClipboardData.StringIdCache
                            );
                    }
                }
            }
            ImGui.EndDisabled();
            #endregion

            // Paste needs clipboard data of exactly this block's element type and an owner that
            // isn't read-only.
            ImGui.BeginDisabled(TagBlockClipboardData == null || TagBlockClipboardData.BlockType != instance.Definition || TagBlockOwner.ReadOnly);
            ImGui.SameLine();
            if (ImGui.Button("Paste" + field.UniqueFieldName + ".paste_btn"))
            {
                // Each clipboard element is cloned back with the caches reversed and appended at
                // the end, which leaves the clipboard data in place for later pastes. A single
                // AddedRange record covers all pasted elements.
                var toPaste = new object[TagBlockClipboardData.BlockData.Length];
                for(int i = 0; i < toPaste.Length; ++i)
                {
                    toPaste[i] = TagCloning.CloneBlock(
                        TagBlockClipboardData.BlockData[i], 
                        TagBlockClipboardData.TagCache, 
                        TagBlockClipboardData.StringIdCache, 
                        TagBlockOwner.TagCache, 
                        TagBlockOwner.StringIdCache);

                    instance.Add((dynamic)toPaste[i]);
                }

                TagChangeHistory changeHistory = TagBlockOwner.TagInstance.GetTagChangeHistory();
                var change = new TagBlockChangeRecord(typeof(TagBlockChangeRecord), TagChangeSource.TagEditor, TagChangeType.TagBlock_AddedRange, instance, toPaste);
                change.ChangeInfo = $"Pasted {toPaste.Length} blocks from clipboard into '{displayName}'";
                changeHistory.AddChange(change);

                // The last pasted element becomes the active one.
                blockField.ActiveBlockIndex = instance.Count - 1;
                blockField.ExpandedState = TagBlockExpandedState.Expanded;
                updateReferencedObjectMapping = true;
            }
            ImGui.EndDisabled();

            ImGui.BeginDisabled(instance.Count == 0 || TagBlockOwner.ReadOnly);
            ImGui.SameLine();
            if (!ImGui.GetIO().KeyShift)
            {
                if (ImGui.Button("Delete" + field.UniqueFieldName + ".delete_btn"))
                {
                    TagChangeHistory changeHistory = TagBlockOwner.TagInstance.GetTagChangeHistory();
                    // The record is built before removal, so it still holds the removed element
                    // and its index.
                    TagBlockChangeRecord change = new TagBlockChangeRecord(typeof(TagBlockChangeRecord), TagChangeSource.TagEditor, TagChangeType.TagBlock_BlockDeleted, instance, instance[blockField.ActiveBlockIndex]);
                    change.ChangeInfo = $"Removed block {blockField.ActiveBlockIndex} from '{displayName}'";
                    change.BlockIndex = blockField.ActiveBlockIndex;
                    changeHistory.AddChange(change);

                    instance.RemoveAt(blockField.ActiveBlockIndex);
                    updateReferencedObjectMapping = true;

                    // After removal the selection is clamped. Deleting index 2 of 3 leaves 2
                    // elements and moves the selection to 1. Deleting the only element sets the
                    // index to -1 and collapses the block.
                    if (instance.Count == 0)
                    {
                        blockField.ActiveBlockIndex = -1;
                        blockField.ExpandedState = TagBlockExpandedState.Collapsed;
                    }
                    else if (blockField.ActiveBlockIndex >= instance.Count)
                    {
                        blockField.ActiveBlockIndex--;
                    }
                }
                if (ImGui.IsItemHovered(ImGuiHoveredFlags.AllowWhenDisabled))
                {
                    ImGui.BeginTooltip();
                    ImGui.TextUnformatted("Hold shift to delete all");
                    ImGui.EndTooltip();
                }
            }
            else
            {
                if (ImGui.Button("Delete all" + field.UniqueFieldName + ".delete_all_btn"))
                {
                    TagChangeHistory changeHistory = TagBlockOwner.TagInstance.GetTagChangeHistory();
                    // ToArray takes a snapshot of every element for the record before Clear
                    // empties the block.
                    TagBlockChangeRecord change = new TagBlockChangeRecord(typeof(TagBlockChangeRecord), TagChangeSource.TagEditor, TagChangeType.TagBlock_AllBlocksDeleted, instance, instance.ToArray());
                    change.ChangeInfo = "Cleared all blocks from '" + displayName + "'";
                    changeHistory.AddChange(change);

                    instance.Clear();
                    updateReferencedObjectMapping = true;

                    blockField.ActiveBlockIndex = -1;
                    blockField.ExpandedState = TagBlockExpandedState.Collapsed;
                }
            }
            ImGui.EndDisabled();

            if (blockField.ExpandedState == TagBlockExpandedState.Expanded)
            {
                //Block Indentation
                var indentStartPosition = ImGui.GetCursorScreenPos().ToSharpDX();
                // Children are drawn 20 pixels further right. currentAvailableWidth shrinks by 10
                // while they draw, so their label and input widths fit the indent, and it is
                // restored right afterwards.
                ImGui.SetCursorPosX(ImGui.GetCursorPosX() + 20);
                ImGui.BeginGroup();

                ImGui.Dummy(new Vector2(10, 0f));
                currentAvailableWidth -= 10;

                ImGui.BeginDisabled(instance.Count == 0);
                // The element's scope goes onto fieldSetStack for the nested draw, so block-index
                // lookups can see it. When the index is -1, DefaultBlock is drawn in its place,
                // disabled because the block is empty.
                fieldSetStack.Push((blockField.Fields, blockField.ActiveBlockIndex == -1 ? blockField.DefaultBlock : instance[blockField.ActiveBlockIndex]));
                updateReferencedObjectMapping |= DrawTagFields(blockField.Fields, blockField.ActiveBlockIndex == -1 ? blockField.DefaultBlock : instance[blockField.ActiveBlockIndex]);
                fieldSetStack.Pop();
                ImGui.EndDisabled();

                ImGui.EndGroup();

                currentAvailableWidth+=10;

                // A 5-pixel bar in the block color marks the indented area, from where it starts
                // down to the cursor after the children.
                var indentEndPosition = new Vector2(indentStartPosition.X+5, ImGui.GetCursorScreenPos().Y);
                if (blockField.BlockColor != 0U) ImGui.GetWindowDrawList().AddRectFilled(indentStartPosition, indentEndPosition, ImGui.GetColorU32(blockField.BlockColor));
                else ImGui.GetWindowDrawList().AddRectFilled(indentStartPosition, indentEndPosition, ImGui.GetColorU32(ImGuiCol.FrameBg));
            }

            ImGui.EndGroup();

            // Adds 10 pixels of space below the block before the next field.
            ImGui.SetCursorPosY(ImGui.GetCursorPosY() + 10);

            return updateReferencedObjectMapping;
        }
    }
}
