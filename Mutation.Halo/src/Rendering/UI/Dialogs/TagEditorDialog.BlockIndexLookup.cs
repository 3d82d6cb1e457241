/*
 * Works out where the block that a block-index field refers to lives, as a trail of field name and
 * element index pairs running from the tag root down to that block. Block lookups search the
 * scopes on fieldSetStack, innermost first; DrawStruct and DrawTagBlock push those scopes while
 * drawing. When the field has a GetBlockFunction, that function finds the block, and
 * FindPathToBlockType and FindPathToTagBlock then locate it from the tag root. IsPrimitiveType
 * sorts field types for the change records in DrawTagFields.
 */
using System;
using System.Linq;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using SharpDX;
using SharpDX.D3DCompiler;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using Mutation.HEK;
using Mutation.HEK.Common;
using ImGuiNET;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Cache;
using Mutation.Halo.Rendering.UI;
using Mutation.Halo.Rendering.UI.Utilities;
using Mutation.Halo.UI;
using Mutation.Halo.UI.Cache;
using Newtonsoft.Json;

namespace Mutation.Halo.Rendering.UI.Dialogs
{
    /// <summary>
    /// Generic tag editor dialog that is used to edit all tag types. Recursively goes through the fields of a tag and generates ImGui controls based on the field types.
    /// </summary>
    public partial class TagEditorDialog
    {
        #region Recursive Field Search Methods

        /// <summary>
        /// Depth-first search of one scope for the first block field whose element type is named
        /// blockTypeName. Returns the block and passes its editor field out through tagBlockField.
        /// The search goes into struct fields but not into the elements of a block, so it finds
        /// only blocks that can be reached without passing through another block.
        /// </summary>
        private object GetTagBlockForBlockIndex(TagEditorField[] fields, object blockOwner, string blockTypeName, out TagEditorField tagBlockField)
        {
            for (int i = 0; i < fields.Length; i++)
            {
                if (fields[i].CachedFieldInfo.TagFieldType == field_type._field_block)
                {
                    dynamic tagBlock = fields[i].CachedFieldInfo.FieldInfo.GetValue(blockOwner);

                    // Elsewhere in this class Definition is used as the block's element type, so
                    // this compares element type names.
                    if (tagBlock.Definition.Name == blockTypeName)
                    {
                        tagBlockField = fields[i];

                        return tagBlock;
                    }
                }
                else if (fields[i].CachedFieldInfo.TagFieldType == field_type._field_struct)
                {
                    StructTagEditorField structField = (StructTagEditorField)fields[i];

                    object structValue = fields[i].CachedFieldInfo.FieldInfo.GetValue(blockOwner);

                    // A struct's fields are searched against the struct value. If nothing is found
                    // there, the loop moves on to the next field.
                    object blockEntry = GetTagBlockForBlockIndex(structField.Fields, structValue, blockTypeName, out tagBlockField);

                    if (blockEntry != null)
                    {
                        return blockEntry;
                    }
                }
            }

            // Nothing in this scope matched, so both the result and tagBlockField are null.
            tagBlockField = null;

            return null;
        }

        #endregion

        #region Field Trail Methods

        /// <summary>
        /// Returns false for the six listed types and true for every other type. DrawTagFields
        /// builds a generic old/new value change record only for fields this reports as true.
        /// </summary>
        bool IsPrimitiveType(field_type type)
        {
            switch (type)
            {
                case field_type._field_byte_flags:
                case field_type._field_byte_integer:
                case field_type._field_block:
                case field_type._field_word_flags:
                case field_type._field_struct:
                case field_type._field_tag:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the trail that ScrollToReferencedBlock follows, with blockIndex as the element to
        /// select in the target block. Returns null only when GetBlockFunction yields no block, and
        /// throws when no trail can be built.
        /// </summary>
        FieldTrailEntry[] BuildFieldScopeTrail(BlockIndexTagCacheFieldEntry blockIndexFieldInfo, int blockIndex)
        {
            Stack<FieldTrailEntry> fieldTrail = new Stack<FieldTrailEntry>();

            if (blockIndexFieldInfo.GetBlockFunction == null)
            {
                //Only tag_blocks are referenced in tag_block_index, no other fields, so we only need to search for those recursively

                TagEditorField childTagBlockField = null;
                object childTagBlock = null;

                string tagBlockName = blockIndexFieldInfo.BlockIndexAttribute.TagBlockName;

                // A Stack enumerates from the last pushed item, so the nearest enclosing scope
                // that holds the named block is matched first.
                foreach ((TagEditorField[], object) fieldSet in fieldSetStack)
                {
                    dynamic tagBlock = GetTagBlockForBlockIndex(fieldSet.Item1, fieldSet.Item2, tagBlockName, out TagEditorField tagBlockField);

                    bool isCorrectBlock = tagBlock != null;

                    if (isCorrectBlock == true)
                    {
                        // The first match is the referenced block itself, so its entry carries the
                        // requested blockIndex.
                        if (fieldTrail.Count == 0)
                        {
                            fieldTrail.Push(new FieldTrailEntry(tagBlockField.CachedFieldInfo.FieldInfo.Name, blockIndex));
                        }
                        else
                        {
                            bool pushedToStack = false;

                            //If the index is an expression, there are no guarantees that the expression holds for all blocks, so we must try blocks until we find one that works.
                            for (int i = 0; i < tagBlock.Count; i++)
                            {
                                // An outer block holds the previously found block only through one
                                // of its elements. Each element is checked until one holds that
                                // exact instance, and that element's index becomes this entry's
                                // index.
                                dynamic blockListEntry = childTagBlockField.CachedFieldInfo.FieldInfo.GetValue(tagBlock[i]);

                                if (blockListEntry == childTagBlock)
                                {
                                    pushedToStack = true;

                                    fieldTrail.Push(new FieldTrailEntry(tagBlockField.CachedFieldInfo.FieldInfo.Name, i));

                                    break;
                                }
                            }

                            if (pushedToStack == false)
                            {
                                // Thrown when no element of the outer block holds the block found
                                // one level further in.
                                throw new Exception("BuildFieldScopeTrail: No owner block found for tag_block instance");
                            }
                        }

                        // The next outward search looks for the block whose elements have this
                        // scope owner's type, which climbs one nesting level.
                        tagBlockName = fieldSet.Item2.GetType().Name;

                        childTagBlockField = tagBlockField;
                        childTagBlock = tagBlock;
                    }
                }
            }
            else
            {
                // The function is given the innermost scope's owner and returns the block instance
                // that the index refers to.
                dynamic callerObject = blockIndexFieldInfo.GetBlockFunction(TagBlockOwner.CacheId, TagBlockOwner.Datum, blockIndexFieldInfo, fieldSetStack.Peek().Item2);

                if (callerObject == null)
                {
                    return null;
                }

                // Several fields can share a block type, so every index path from the tag root to
                // that type is tried. The first path whose walk reaches this exact instance is
                // used.
                int[][] blockIndexTrails = FindPathToBlockType(tagFieldCache.TagEditorFields, callerObject.Definition.Name);

                for (int i = 0; i < blockIndexTrails.Length; i++)
                {
                    fieldTrail = FindPathToTagBlock(blockIndexTrails[i], 0, tagFieldCache.TagEditorFields, TagBlockOwner.TagInstance, callerObject, blockIndex);

                    if (fieldTrail != null)
                    {
                        return fieldTrail.ToArray();
                    }
                }

                throw new Exception("BuildFieldScopeTrail: No field trail found for tag_block instance");
            }

            // Entries were pushed innermost first, and Stack.ToArray returns the last pushed
            // first, so the array runs from the outermost block to the target.
            return fieldTrail.ToArray();
        }

        #endregion
    }
}
