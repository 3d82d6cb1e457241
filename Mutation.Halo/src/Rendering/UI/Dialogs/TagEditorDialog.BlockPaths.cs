/*
 * Locates a given block instance inside the tag by following paths of field indices.
 * FindPathToBlockType lists every index path, through struct and block fields, to the fields of a
 * given element type. FindPathToTagBlock walks one such path through the actual tag data, trying
 * each element of each block along the way, and turns the path into field name and element index
 * pairs. TagFileSelectDialogResult carries a tag chosen in the select dialog back to the reference
 * field that opened the dialog.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameToolsDotNet.Utilities;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.Rendering.UI.Utilities;
using ImGuiNET;
using Mutation.Halo.TagGroups.Cache;
using Mutation.Halo.Cache;
using Mutation.HEK.Common;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace Mutation.Halo.Rendering.UI.Dialogs
{
    public partial class TagEditorDialog
    {
        /// <summary>
        /// Pairs the editor field id with the chosen datum, so that DrawTagReferenceField applies
        /// the selection only to the field with the matching FieldId.
        /// </summary>
        class TagFileSelectDialogResult
        {
            public int FieldId;
            public datum_index Result;

            public static TagFileSelectDialogResult Create(int fieldId, datum_index result)
            {
                return new TagFileSelectDialogResult() { FieldId = fieldId, Result = result };
            }
        }

        /// <summary>
        /// Follows fieldTrail from position index, reading each field's value from blockOwner.
        /// Returns null when the path doesn't lead to tagBlockInstance. Otherwise returns a stack
        /// whose top entry is the outermost step, because entries are pushed as the recursion
        /// unwinds and the deepest step goes in first.
        /// </summary>
        private Stack<(string, int)> FindPathToTagBlock(int[] fieldTrail, int index, Mutation.Halo.UI.Cache.TagEditorField[] fields, object blockOwner, dynamic tagBlockInstance, int blockIndex)
        {
            Stack<(string, int)> ret = new Stack<(string, int)>();
            dynamic fieldInstance = fields[fieldTrail[index]].CachedFieldInfo.FieldInfo.GetValue(blockOwner);
            if (index == fieldTrail.Length - 1)
            {
                // The last step of the path must hold the very block instance being sought, and
                // its entry carries the caller's blockIndex.
                if (fieldInstance == tagBlockInstance)
                {
                    ret.Push((fields[fieldTrail[index]].CachedFieldInfo.FieldInfo.Name, blockIndex));

                    return ret;
                }
                return null;
            }

            switch (fields[fieldTrail[index]].CachedFieldInfo.TagFieldType)
            {
                case field_type._field_block:
                    {
                        Mutation.Halo.UI.Cache.TagBlockTagEditorField tagBlockField = (Mutation.Halo.UI.Cache.TagBlockTagEditorField)fields[fieldTrail[index]];
                        // Only one element may contain the target, so each element is tried in
                        // turn and the first success records its element index. Example: for path
                        // [3, 1], if element 0 of block field 3 misses and element 1 matches, the
                        // stack pops as field 3's name with 1, then the target's name with
                        // blockIndex.
                        for(int i = 0; i < fieldInstance.Count; i++)
                        {
                            if ((ret = FindPathToTagBlock(fieldTrail, index + 1, tagBlockField.Fields, fieldInstance[i], tagBlockInstance, blockIndex)) != null)
                            {
                                ret.Push((fields[fieldTrail[index]].CachedFieldInfo.FieldInfo.Name, i));

                                return ret;
                            }
                        }
                        return null;
                    }
                case field_type._field_struct:
                    {
                        Mutation.Halo.UI.Cache.StructTagEditorField structField = (Mutation.Halo.UI.Cache.StructTagEditorField)fields[fieldTrail[index]];
                        if ((ret = FindPathToTagBlock(fieldTrail, index + 1, structField.Fields, fieldInstance, tagBlockInstance, blockIndex)) != null)
                        {
                            // A struct has no elements, so its entry uses -1 as the index.
                            ret.Push((fields[fieldTrail[index]].CachedFieldInfo.FieldInfo.Name, -1));

                            return ret;
                        }
                        return null;
                    }
            }

            // No other field type can lead further down the path.
            return null;
        }

        /// <summary>
        /// Returns every index path, in field order, from fields to a block field whose generic
        /// element type is named blockType. Returns an empty array when there is none.
        /// </summary>
        private int[][] FindPathToBlockType(Mutation.Halo.UI.Cache.TagEditorField[] fields, string blockType)
        {
            List<int[]> ret = new List<int[]>();

            for(int i = 0; i < fields.Length; i++)
            {
                switch (fields[i].CachedFieldInfo.TagFieldType)
                {
                    case field_type._field_block:
                        {
                            // A matching block ends its path here; its elements are not searched
                            // for further matches.
                            if (fields[i].CachedFieldInfo.FieldInfo.FieldType.GenericTypeArguments[0].Name == blockType)
                            {
                                ret.Add(new int[] { i });
                            }
                            else
                            {
                                // A block that doesn't match is searched inside, and this field's
                                // index is put in front of each path found there. For example, a
                                // child path [0] under field 5 becomes [5, 0].
                                Mutation.Halo.UI.Cache.TagBlockTagEditorField tagBlockField = (Mutation.Halo.UI.Cache.TagBlockTagEditorField)fields[i];
                                var childPaths = FindPathToBlockType(tagBlockField.Fields, blockType);
                                for (int q = 0; q < childPaths.Length; q++)
                                {
                                    List<int> path = new List<int>(childPaths[q].Length + 1);
                                    path.Add(i);
                                    path.AddRange(childPaths[q]);
                                    ret.Add(path.ToArray());
                                }
                            }
                        }
                        break;
                    case field_type._field_struct:
                        {
                            Mutation.Halo.UI.Cache.StructTagEditorField structField = (Mutation.Halo.UI.Cache.StructTagEditorField)fields[i];
                            var childPaths = FindPathToBlockType(structField.Fields, blockType);
                            for (int q = 0; q < childPaths.Length; q++)
                            {
                                List<int> path = new List<int>(childPaths[q].Length + 1);
                                path.Add(i);
                                path.AddRange(childPaths[q]);
                                ret.Add(path.ToArray());
                            }
                        }
                        break;
                }
            }

            return ret.ToArray();
        }
    }
}
