/*
 * Decodes one channel value at an index from a pool block and playback data, returning a SharpDX
 * Quaternion, Vector3 or float. Rotation, translation and scale each have two variants, suffixed 1
 * and 2, with identical parameters, so an implementer must supply all six.
 */
using Mutation.Halo.TagGroups.Tags;
using SharpDX;

namespace Mutation.Halo.TagGroups.Code.Rendering.model_animation_graph.Codecs;

public interface IAnimationCodec
{
	Quaternion DecompressRotation1(animation_pool_block poolBlock, AnimationPlaybackData playbackData, int index);

	Vector3 DecompressTranslation1(animation_pool_block poolBlock, AnimationPlaybackData playbackData, int index);

	float DecompressScale1(animation_pool_block poolBlock, AnimationPlaybackData playbackData, int index);

	Quaternion DecompressRotation2(animation_pool_block poolBlock, AnimationPlaybackData playbackData, int index);

	Vector3 DecompressTranslation2(animation_pool_block poolBlock, AnimationPlaybackData playbackData, int index);

	float DecompressScale2(animation_pool_block poolBlock, AnimationPlaybackData playbackData, int index);
}
