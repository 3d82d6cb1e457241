/*
 * Blends per-frame rotation and translation keys from a pool block's animated data between the two
 * whole frames around playbackData's fractional current frame. Both frame indices are clamped into
 * 0..frame_count-1, and the fractional part of the current frame is the weight of the later frame.
 * The rotation path also writes the playback time and frame back to playbackData when it reaches
 * the last frame, while the translation path only reads them.
 */
using Mutation.Halo.TagGroups.Tags;
using GameToolsDotNet;
using GameToolsDotNet.Extensions;
using SharpDX;
using System;
using System.Linq;

namespace Mutation.Halo.TagGroups.Code.Rendering.model_animation_graph.Codecs
{
    public class _8byte_quantized_rotation_only_codec : IAnimationCodec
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
            // Clamp to the last frame, e.g. frame_count 10 and current frame 9.4 give frame1 = 9.
            int frame1 = Math.Max(0, (int)playbackData.animationCurrentFrame);
            if (frame1 > poolBlock.frame_count - 1)
                frame1 = poolBlock.frame_count - 1;

            // The next frame is clamped too, so at 9.4 with 10 frames it is also 9 and both frames
            // coincide.
            int frame2 = Math.Max(0, (int)playbackData.animationCurrentFrame + 1);
            if (frame2 > poolBlock.frame_count - 1)
                frame2 = poolBlock.frame_count - 1;

            // The fraction weighs frame2, e.g. 3.25 gives partial 0.25, so frame 3 counts 0.75 and
            // frame 4 counts 0.25.
            float partial = playbackData.animationCurrentFrame - (int)playbackData.animationCurrentFrame;
            float delta1 = (1.0f - partial);
                                                
            // The quaternions are blended component by component, not spherically, which is why
            // the result is normalized below.
            Quaternion q = poolBlock.animatedAnimationData.rotations[index][frame1].transformation.ToQuaternion() * delta1 +
                poolBlock.animatedAnimationData.rotations[index][frame2].transformation.ToQuaternion() * partial;
            // Equal frames happen at the end of the clip or in a one-frame clip: playback is
            // rewound to frame 0 and the first key replaces the blend.
            if (frame1 == frame2)
            {
                playbackData.animationCurrentTime = 0f;
                playbackData.animationCurrentFrame = 0;
                q = poolBlock.animatedAnimationData.rotations[index][0].transformation.ToQuaternion();
            }
            // A weighted sum of unit quaternions is generally shorter than unit length.
            q.Normalize();
            return q;
        }
        public Vector3 DecompressTranslation2(animation_pool_block poolBlock, AnimationPlaybackData playbackData, int index)
        {
            int frame1 = Math.Max(0, (int)playbackData.animationCurrentFrame);
            if (frame1 > poolBlock.frame_count - 1)
                frame1 = poolBlock.frame_count - 1;

            int frame2 = Math.Max(0, (int)playbackData.animationCurrentFrame + 1);
            if (frame2 > poolBlock.frame_count - 1)
                frame2 = poolBlock.frame_count - 1;

            float partial = playbackData.animationCurrentFrame - (int)playbackData.animationCurrentFrame;

            Vector3 t1 = poolBlock.animatedAnimationData.translations[index][frame1].transformation.ToVector3();
            Vector3 t2 = poolBlock.animatedAnimationData.translations[index][frame2].transformation.ToVector3();

            // t1 + (t2 - t1) * partial; with equal frames this returns that key and, unlike the
            // rotation path, never rewinds playback.
            return (t2 - t1) * partial + t1;
        }

        public float DecompressScale2(animation_pool_block poolBlock, AnimationPlaybackData playbackData, int index)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
