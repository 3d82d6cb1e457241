/*
 * Samples keyframed rotation and translation tracks for one animation element at the current
 * playback frame. DecompressRotation2 and DecompressTranslation2 search the track backwards for
 * the latest key at or before animationCurrentFrame, then return that key or blend it with the
 * next one. The methods ending in 1 and both scale methods throw NotImplementedException. No state
 * is kept, so each call rescans the track.
 */
using Mutation.Halo.TagGroups.Tags;
using GameToolsDotNet;
using GameToolsDotNet.Extensions;
using SharpDX;
using System;

namespace Mutation.Halo.TagGroups.Code.Rendering.model_animation_graph.Codecs
{
    public class byte_keyframe_lightly_quantized_codec : IAnimationCodec
    {
        #region IAnimationCodec Members
        public Quaternion DecompressRotation1(animation_pool_block poolBlock, AnimationPlaybackData playbackData, int index)
        {
            throw new NotImplementedException();
        }

        public Vector3 DecompressTranslation1(animation_pool_block poolBlock, AnimationPlaybackData playbackData, int index)
        {
            throw new NotImplementedException();
        }

        public float DecompressScale1(animation_pool_block poolBlock, AnimationPlaybackData playbackData, int index)
        {
            throw new NotImplementedException();
        }

        public Quaternion DecompressRotation2(animation_pool_block poolBlock, AnimationPlaybackData playbackData, int index)
        {
            int startframe = 0;
            // Scanning down from the last key stops at the latest key whose frameNumber is at or
            // below the current frame; if no key is, startframe stays at 0.
            for (int k = poolBlock.animatedAnimationData.rotations[index].Length - 1; k >= 0; k--)
            {
                if (poolBlock.animatedAnimationData.rotations[index][k].frameNumber <= playbackData.animationCurrentFrame)
                {
                    startframe = k;
                    break;
                }
            }
            Quaternion result;
            // An exact frame match or the last key needs no neighbour, so that key is taken
            // directly; this also keeps startframe + 1 in range below.
            if (poolBlock.animatedAnimationData.rotations[index][startframe].frameNumber == playbackData.animationCurrentFrame || startframe == poolBlock.animatedAnimationData.rotations[index].Length - 1)
            {
                result = poolBlock.animatedAnimationData.rotations[index][startframe].transformation.ToQuaternion();
            }
            else
            {      
                // Each key is weighted by the distance to the other key: with keys at frames 10
                // and 20 and current frame 14, delta1 is 4 and delta2 is 6, giving a 6:4 mix of
                // the first and second key.
                float delta1 = playbackData.animationCurrentFrame - poolBlock.animatedAnimationData.rotations[index][startframe].frameNumber;
                float delta2 = poolBlock.animatedAnimationData.rotations[index][startframe + 1].frameNumber - playbackData.animationCurrentFrame;

                result = poolBlock.animatedAnimationData.rotations[index][startframe].transformation.ToQuaternion() * delta2 + poolBlock.animatedAnimationData.rotations[index][startframe + 1].transformation.ToQuaternion() * delta1;
            }
            // The weighted sum is not unit length, so it must be normalised before it is used as a
            // rotation.
            result.Normalize();
            return result;
        }
        public Vector3 DecompressTranslation2(animation_pool_block poolBlock, AnimationPlaybackData playbackData, int index)
        {
            int startframe = 0;
            for (int k = poolBlock.animatedAnimationData.translations[index].Length - 1; k >= 0; k--)
            {
                if (poolBlock.animatedAnimationData.translations[index][k].frameNumber <= playbackData.animationCurrentFrame)
                {
                    startframe = k;
                    break;
                }
            }
            Vector3 result = poolBlock.animatedAnimationData.translations[index][startframe].transformation.ToVector3();
            // Unlike rotation, blending depends only on a following key existing; an exact frame
            // match gives mix 0 and returns the start key.
            if (startframe + 1 < poolBlock.animatedAnimationData.translations[index].Length)
            {
                float totalFrames = poolBlock.animatedAnimationData.translations[index][startframe + 1].frameNumber - poolBlock.animatedAnimationData.translations[index][startframe].frameNumber;
                float delta = playbackData.animationCurrentFrame - poolBlock.animatedAnimationData.translations[index][startframe].frameNumber;
                // The fraction of the way to the next key: keys at 10 and 20 with frame 14 give
                // 0.4.
                float mix = 1 / totalFrames * delta;

                Vector3 startVector = poolBlock.animatedAnimationData.translations[index][startframe].transformation.ToVector3();
                Vector3 endVector = poolBlock.animatedAnimationData.translations[index][startframe + 1].transformation.ToVector3();

                result = startVector + ((endVector - startVector) * mix);
            }
            return result;
        }

        public float DecompressScale2(animation_pool_block poolBlock, AnimationPlaybackData playbackData, int index)
        {
            throw new NotImplementedException();
        }
        
        #endregion
    }
}
