/*
 * Sorts a graph's animation pool by the string behind each animation's name, then rewrites every
 * stored animation index to match the new order. SortAndRemapAnimationGraph records each
 * animation's old position by name, sorts, builds an old-to-new index map, patches
 * parent_animation and next_animation directly, and hands the map to FixUpAnimationReferences.
 * That method walks the graph's struct and block fields through cached field iterators and patches
 * each animation_index_struct_block it finds. Animation names must be unique, since both
 * dictionaries are keyed by them and Add throws on a duplicate.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Cache;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.Tags;
using System;
using System.Collections.Generic;

namespace Mutation.Halo.TagGroups.Code.Compiling.model_animation_graph
{
    /// <summary>
    /// Utility to help prepare an animation graph for compilation
    /// </summary>
    public class AnimationGraphRemapper
    {
        /// <summary>
        /// Re-orders each animation in an animation graph by StringID
        /// </summary>
        /// <param name="graph"></param>
        public static void SortAndRemapAnimationGraph(model_animation_graph_block graph)
        {
            Dictionary<string, int> oldAnimationIndexMapping = new Dictionary<string, int>();
            // Keys are the name strings, not raw ids, so each animation's old index can be found
            // again by name once the list is reordered.
            for (int i = 0; i < graph.resources.animations.Count; i++) oldAnimationIndexMapping.Add(graph.StringIdCache[graph.resources.animations[i].name], i);

            // string.CompareTo compares using the current culture, so the resulting order follows
            // culture rules rather than raw character codes.
            graph.resources.animations.Sort((animationA, animationB) => graph.StringIdCache[animationA.name].CompareTo(graph.StringIdCache[animationB.name]));

            Dictionary<int, int> remappingDictionary = new Dictionary<int, int>();

            for (int i = 0; i < graph.resources.animations.Count; i++)
            {
                int oldIndex = oldAnimationIndexMapping[graph.StringIdCache[graph.resources.animations[i].name]];
                // For example, if the animation at old index 5 lands at position 2, the map holds
                // 5 -> 2, and every stored 5 is later rewritten to 2.
                remappingDictionary.Add(oldIndex, i);
            }

            for (int i = 0; i < graph.resources.animations.Count; i++)
            {
                // A value of -1 means no animation and is left alone; any other value must be an
                // old index, or the dictionary lookup throws KeyNotFoundException.
                if (graph.resources.animations[i].parent_animation != -1)
                    graph.resources.animations[i].parent_animation = (short)remappingDictionary[graph.resources.animations[i].parent_animation];

                if (graph.resources.animations[i].next_animation != -1)
                    graph.resources.animations[i].next_animation = (short)remappingDictionary[graph.resources.animations[i].next_animation];
            }

            // Fields flagged NonTagField are skipped; the graph itself is passed as the root
            // instance of the recursive walk.
            var animationGraphIterator = TagFieldCache.GetFieldIteratorForTagBlockType(typeof(model_animation_graph_block), EngineVersion.None, TagFieldFlags.None, TagFieldFlags.NonTagField, true);

            FixUpAnimationReferences(remappingDictionary, graph, animationGraphIterator);
        }

        /// <summary>
        /// Recursively searches a block/struct for animation index references, and remaps the referenced index to the new
        /// index defined in the given remapping dictionary.
        /// </summary>
        /// <param name="remappingDictionary"></param>
        /// <param name="blockInstance"></param>
        /// <param name="fieldIterator"></param>
        private static void FixUpAnimationReferences(Dictionary<int, int> remappingDictionary, object blockInstance, TagFieldIterator<TagCacheFieldEntry> fieldIterator)
        {
            // The same iterator is passed for every element of a block list, so it must be rewound
            // at the start of each call.
            fieldIterator.Reset();

            for (; fieldIterator.HasNext(); fieldIterator++)
            {
                switch (fieldIterator.CurrentField.TagFieldType)
                {
                    case HEK.Common.field_type.Struct: // This type cannot be an array, so we don't have to worry about the field being a list

                        if(fieldIterator.CurrentField.FieldInfo.FieldType == typeof(animation_index_struct_block))
                        {
                            var currentValue = fieldIterator.CurrentField.GetValue<animation_index_struct_block>(blockInstance);

                            if (currentValue.animation == -1) continue; // NONE animation, skip for speed

                            // The map only describes this graph's own order, so an index into
                            // another graph cannot be remapped.
                            if (currentValue.graph_index != -1) throw new InvalidOperationException("Attempted to remap an animation graph that references parent graphs");

                            currentValue.animation = (short)remappingDictionary[currentValue.animation];
                        }
                        else
                        {
                            // Any other struct gets its own field iterator and is walked
                            // recursively, so index structs nested at any depth are reached.
                            var structIterator = TagFieldCache.GetFieldIteratorForTagBlockType(fieldIterator.CurrentField.FieldInfo.FieldType, EngineVersion.None, TagFieldFlags.None, TagFieldFlags.NonTagField, true);

                            FixUpAnimationReferences(remappingDictionary, fieldIterator.CurrentField.FieldInfo.GetValue(blockInstance), structIterator);
                        }

                        break;

                    case HEK.Common.field_type.Block: // This type cannot be an array either

                        // dynamic lets Count, Definition and the indexer resolve at runtime,
                        // whatever the list's element type.
                        dynamic currentList = fieldIterator.CurrentField.FieldInfo.GetValue(blockInstance);

                        if(currentList.Count > 0) // If it's empty, we skip it for speed
                        {
                            // One iterator built from the list's element definition serves all its
                            // elements, relying on the Reset at the start of each call.
                            TagFieldIterator<TagCacheFieldEntry> blockIterator = TagFieldCache.GetFieldIteratorForTagBlockType(currentList.Definition, EngineVersion.None, TagFieldFlags.None, TagFieldFlags.NonTagField, true);

                            for (int i = 0; i < currentList.Count; i++)
                            {
                                FixUpAnimationReferences(remappingDictionary, currentList[i], blockIterator);
                            }
                        }

                        break;
                }
            }
        }
    }
}
