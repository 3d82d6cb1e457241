using Mutation.Halo.Cache;
using Mutation.Halo.TagGroups.Tags;
using Mutation.Halo.Utilities;
using System.Collections.Generic;
using System.IO;

namespace Mutation.Halo.TagGroups.Code.Compiling.model_animation_graph
{
    /// <summary>
    /// Utility to facilitate the creation of possibly-overlapping animation cache blocks
    /// </summary>
    public class AnimationCacheBlockBuilder
    {
        /// <summary>
        /// The animation graph for this animation cache block
        /// </summary>
        private model_animation_graph_block animationGraph = null;

        /// <summary>
        /// The current cache block cursor size
        /// </summary>
        private int cacheBlockSize = 0;

        /// <summary>
        /// The index of the cache block currently being built
        /// </summary>
        private int cacheBlockIndex = -1;

        /// <summary>
        /// The animations in the block that is currently being built
        /// </summary>
        private SortedDictionary<string, animation_pool_block> animationsInBlock = new SortedDictionary<string, animation_pool_block>();

        /// <summary>
        /// Constructor for AnimationCacheBlockBuilder
        /// </summary>
        /// <param name="animationGraph"></param>
        public AnimationCacheBlockBuilder(model_animation_graph_block animationGraph)
        {
            this.animationGraph = animationGraph;
        }

        /// <summary>
        /// Add an animation from the animation graph to the animation cache block
        /// </summary>
        /// <param name="animationBlock"></param>
        public void AddAnimation(animation_pool_block animationBlock)
        {
            // Make sure the animation isn't already in the cached block
            if (animationsInBlock.ContainsKey(animationGraph.StringIdCache[animationBlock.name])) return;

            // Check if the animation will fit, and then build the cache block if it won't
            if (cacheBlockSize + animationBlock.data_sizes.GetTotalSize() > 32768)
            {
                // Make sure we aren't building a cache block with nothing else in it
                if (cacheBlockSize > 0)
                {
                    BuildCacheBlock();
                }
            }

            // If the cache block has already been flushed, create a new one
            if (cacheBlockIndex == -1)
            {
                cacheBlockIndex = animationGraph.animation_blocks.Count;

                animationGraph.animation_blocks.AddNewBlock();
            }

            // Add the animation to the block
            animationsInBlock.Add(animationGraph.StringIdCache[animationBlock.name], animationBlock);

            // Update the cache block size
            cacheBlockSize = animationBlock.data_sizes.GetTotalSize() + MathUtilities.RoundUp(cacheBlockSize, 16); // if its not aligned, round up
        }

        /// <summary>
        /// Flushes the animation cache that is being currently been built
        /// </summary>
        public void Flush()
        {
            if (cacheBlockSize > 0) BuildCacheBlock();
        }

        /// <summary>
        /// Builds the cache block into the animation graph's resource tag block
        /// </summary>
        private void BuildCacheBlock()
        {
            MemoryStream ms = new MemoryStream(32768);

            BinaryWriter writer = new BinaryWriter(ms);

            animation_graph_raw_data_block block = animationGraph.animation_blocks[cacheBlockIndex];
            block.owner = ((TagDependencyCache)animationGraph.TagCacheOwner).ReferenceTag(animationGraph.GetFullTagPath());
            block.runtime_cache_datum = -1;
            block.written_to_cache = 1;


            foreach (string key in animationsInBlock.Keys)
            {
                writer.AlignTo(16);

                animationsInBlock[key].parent_graph_block_index = cacheBlockIndex;
                animationsInBlock[key].parent_graph_block_offset = (int)writer.BaseStream.Position;

                writer.Write(animationsInBlock[key].animation_data.Data);

                animationsInBlock[key].animation_data.Clear(); // Free native memory
            }

            writer.Flush();

            block.raw_data = new FieldTypes.TagData(ms.ToArray());

            writer.Close();
            ms.Close();

            cacheBlockSize = 0;
            cacheBlockIndex = -1;
            animationsInBlock.Clear();
        }
    }
}
