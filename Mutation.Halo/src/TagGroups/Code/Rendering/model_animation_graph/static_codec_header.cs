/*
 * A 32-byte static codec header made of four bytes, two floats and five ints: 4 + 8 + 20 = 32. Any
 * added field changes the stored size.
 */
namespace Mutation.Halo.TagGroups.Code.Rendering.model_animation_graph;

public struct static_codec_header
{
	public const int kSizeOf = 32;

	public byte compression_type;
	public byte total_rotated_nodes;
	public byte total_translated_nodes;
	public byte total_scaled_nodes;

	public float error_percent;
	public float playback_rate;

	public int translation_data_offset;
	public int scale_data_offset;
	public int rotation_frame_size;
	public int translation_frame_size;
	public int scale_frame_size;
};
