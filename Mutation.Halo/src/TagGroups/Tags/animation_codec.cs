/*
 * Animation codec ids 0 to 8, each set explicitly; k_total_animation_codecs, at 9, equals their
 * count rather than naming a codec.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    public enum animation_codec
    {
        _no_compression_codec = 0,
        _uncompressed_static_data_codec = 1,
        _uncompressed_animated_data_codec = 2,
        _8byte_quantized_rotation_only_codec = 3,
        byte_keyframe_lightly_quantized = 4,
        word_keyframe_lightly_quantized = 5,
        reverse_byte_keyframe_lightly_quantized = 6,
        reverse_word_keyframe_lightly_quantized = 7,
        _blend_screen_codec = 8,
        k_total_animation_codecs = 9,
    };
}
