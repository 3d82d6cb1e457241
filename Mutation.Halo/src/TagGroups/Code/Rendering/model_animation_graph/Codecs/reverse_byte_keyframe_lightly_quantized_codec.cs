/*
 * Implements IAnimationCodec by forwarding every call, with unchanged arguments, to a private
 * byte_keyframe_lightly_quantized_codec. Its results therefore match that codec exactly: the
 * rotation and translation methods ending in 2 interpolate keys, and the others throw
 * NotImplementedException.
 */
using Mutation.Halo.TagGroups.Tags;
using GameToolsDotNet;
using GameToolsDotNet.Extensions;
using SharpDX;

namespace Mutation.Halo.TagGroups.Code.Rendering.model_animation_graph.Codecs
{
    public class reverse_byte_keyframe_lightly_quantized_codec : IAnimationCodec
    {
        /// <summary>
        /// Created once per wrapper; the wrapped codec has no fields, so sharing it across calls
        /// cannot change any result.
        /// </summary>
        private byte_keyframe_lightly_quantized_codec impl = new byte_keyframe_lightly_quantized_codec();

        #region IAnimationCodec Members

        public Quaternion DecompressRotation1(animation_pool_block poolBlock, AnimationPlaybackData playbackData, int index)
        {
            return impl.DecompressRotation1(poolBlock, playbackData, index);
        }

        public Vector3 DecompressTranslation1(animation_pool_block poolBlock, AnimationPlaybackData playbackData, int index)
        {
            return impl.DecompressTranslation1(poolBlock, playbackData, index);
        }

        public float DecompressScale1(animation_pool_block poolBlock, AnimationPlaybackData playbackData, int index)
        {
            return impl.DecompressScale1(poolBlock, playbackData, index);
        }

        /// <summary>
        /// Rotation passes through the wrapped codec's backward key search and normalised blend
        /// unchanged.
        /// </summary>
        public Quaternion DecompressRotation2(animation_pool_block poolBlock, AnimationPlaybackData playbackData, int index)
        {
            return impl.DecompressRotation2(poolBlock, playbackData, index);
        }
        public Vector3 DecompressTranslation2(animation_pool_block poolBlock, AnimationPlaybackData playbackData, int index)
        {
            return impl.DecompressTranslation2(poolBlock, playbackData, index);
        }        

        public float DecompressScale2(animation_pool_block poolBlock, AnimationPlaybackData playbackData, int index)
        {
            return impl.DecompressScale2(poolBlock, playbackData, index);
        }

        #endregion
    }
}
