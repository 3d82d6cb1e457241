/*
 * Turns a field path separated by "->", such as "regions[1]->permutations", into an array of
 * entries. Each entry holds a field name and an optional block index. Each segment is looked up by
 * reflection in the current block type via TagFieldCache, and the matched field's type becomes the
 * type searched for the next segment. An unknown name throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Cache;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.HEK.Common;

namespace Mutation.Halo.Rendering.UI.Utilities
{
    public class FieldTrailEntry
    {
        public string FieldName { get; set; }
        /// <summary>
        /// -1 means the segment had no bracketed index.
        /// </summary>
        public int BlockIndex { get; set; } = -1;

        public FieldTrailEntry() { }
        public FieldTrailEntry(string fieldName, int blockIndex)
        {
            FieldName = fieldName;
            BlockIndex = blockIndex;
        }
    }

    public class FieldScopeTrail
    {
        public FieldTrailEntry[] FieldTrail { get; private set; }
        public static FieldScopeTrail BuildFieldScopeTail(Type blockType, string fieldPath)
        {
            var trailList = new List<FieldTrailEntry>();

            // For example, "regions[1]->permutations" splits into "regions[1]" and "permutations".
            var fieldPaths = fieldPath.Split(new string[] { "->" }, StringSplitOptions.None);
            for (int i = 0; i < fieldPaths.Length; i++)
            {
                // A fresh iterator is created for each segment because blockType changes after
                // each match.
                var tagFieldIt = TagFieldCache.GetFieldIteratorForTagBlockType(blockType, EngineVersion.None, TagFieldFlags.None, TagFieldFlags.None, true);
                FieldTrailEntry entry = new FieldTrailEntry();

                string actualFieldPath = fieldPaths[i];
                if (actualFieldPath.Contains('['))
                {
                    // For "regions[1]", firstBracket is 7 and nextBracket is 9, so Substring(8,1)
                    // gives "1" and the name becomes "regions". A non-numeric index leaves
                    // BlockIndex at -1. If no ']' follows, the computed length is negative and
                    // Substring throws.
                    int firstBracket = actualFieldPath.IndexOf('[');
                    int nextBracket = actualFieldPath.IndexOf(']', firstBracket);
                    if (int.TryParse(actualFieldPath.Substring(firstBracket + 1, nextBracket - (firstBracket + 1)), out int blockIndex))
                        entry.BlockIndex = blockIndex;

                    actualFieldPath = fieldPaths[i].Substring(0, firstBracket);
                }

                entry.FieldName = actualFieldPath;

                bool fieldFound = false;
                for (; tagFieldIt.HasNext(); tagFieldIt++)
                {
                    // Matches the reflected field name exactly and stops at the first match.
                    if (tagFieldIt.CurrentField.FieldInfo.Name == actualFieldPath)
                    {
                        trailList.Add(entry);
                        fieldFound = true;
                        // A block field's declared type is generic, and its first type argument is
                        // the element type used for the next segment; any other field uses its own
                        // type.
                        if (tagFieldIt.CurrentField.TagFieldType == field_type._field_block)
                        {
                            blockType = tagFieldIt.CurrentField.FieldInfo.FieldType.GenericTypeArguments[0];
                        }
                        else
                        {
                            blockType = tagFieldIt.CurrentField.FieldInfo.FieldType;
                        }

                        break;
                    }
                }

                if (!fieldFound)
                {
                    throw new Exception($"Failed to find field with name '{actualFieldPath}' while building field trail");
                }
            }

            FieldScopeTrail result = new FieldScopeTrail();
            result.FieldTrail = trailList.ToArray();
            return result;
        }
    }
}
