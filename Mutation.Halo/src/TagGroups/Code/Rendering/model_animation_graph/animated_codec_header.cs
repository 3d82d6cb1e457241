/*
 * A 48-byte animated codec header made of four bytes (the compression type and node counts), two
 * floats and nine int offsets: 4 + 8 + 36 = 48, so adding any field changes the stored size.
 */
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Code.Rendering.model_animation_graph;

public struct animated_codec_header
{
	public const int kSizeOf = 48;

	public byte compression_type;
	public byte total_rotated_nodes;
	public byte total_translated_nodes;
	public byte total_scaled_nodes;

	public float error_percent;
	public float playback_rate;

	public int translation_frame_info_offset;
	public int scale_frame_info_offset;
	public int rotation_key_frame_data_offset;
	public int translation_key_frame_data_offset;
	public int scale_key_frame_data_offset;
	public int rotation_data_offset;
	public int translation_data_offset;
	public int scale_data_offset;
	public int unknown;
}
