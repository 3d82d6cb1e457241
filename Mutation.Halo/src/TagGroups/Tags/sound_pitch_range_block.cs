/*
 * The editable pitch range and permutation lists of a sound. On compile they are packed into the
 * sound cache file gestalt, on decompile rebuilt from it (see sound_block).
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  [TagBlockDefinition(24, 148, 28, 0, 4, 9)]
  public class sound_pitch_range_block
  {
    /// <summary>
    /// The block name the editor shows for this range; it starts at string_id 0.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
    public string_id name = 0;
    /// <summary>
    /// Given in cents, the same unit as both bounds below, so the three values can be compared
    /// directly.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "natural pitch", "cents", "", "")]
    public short natural_pitch;
    [EditorMarkUp(EditorMarkUpFlags.None, "bend bounds", "cents", "", "")]
    public ShortBounds bend_bounds;
    [EditorMarkUp(EditorMarkUpFlags.None, "max gain pitch bounds", "cents", "", "")]
    public ShortBounds pitch_bounds;

    /// <summary>
    /// Two bytes of fixed padding that sit between the pitch bounds and the permutations list; the
    /// array length matches the count given in the attribute.
    /// </summary>
    [Padding(PaddingType.Padding, 2)]
    public byte[] _padding0 = new byte[2];

    /// <summary>
    /// Each element is one sound_permutations_block; a range with an empty list has nothing to
    /// play.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "permutations", "", "", "")]
    public tag_block<sound_permutations_block> permutations = new tag_block<sound_permutations_block>();
  }

  /// <summary>
  /// One playable variant within a pitch range; the read-only fields below are filled from the
  /// gestalt and are not edited by hand.
  /// </summary>
  [TagBlockDefinition(28, 152, 32, 0, 4, 32767)]
  public class sound_permutations_block
  {
    [EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
    public string_id name = 0;
    [EditorMarkUp(EditorMarkUpFlags.None, "skip fraction", "", "", "")]
    public float skip_fraction;
    [EditorMarkUp(EditorMarkUpFlags.None, "gain", "dB", "", "")]
    public float gain;
    /// <summary>
    /// Starts at -1 rather than 0, so a new permutation does not point at the first info entry
    /// before one is assigned.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "permutation info index", "", "", "")]
    public short permutation_info_index = -1;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "language neutral time", "ms", "", "")]
    public short language_neutral_time;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sample size", "", "", "")]
    public int sample_size;
    /// <summary>
    /// The sample data chunks of this permutation, read-only like the index, time and size above
    /// it.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "chunks", "", "", "")]
    public tag_block<sound_permutation_chunk_block> chunks = new tag_block<sound_permutation_chunk_block>();
  }

  /// <summary>
  /// Wraps the plsn playback struct as the only field of a block element, so it can be stored as an
  /// element of a tag block.
  /// </summary>
  [TagBlockDefinition(52, 52, 72, 0, 4, 1)]
  public class sound_platform_sound_playback_block
  {
    [EditorMarkUp(EditorMarkUpFlags.None, "playback definition", "", "", "")]
    [TagStruct("plsn")]
    public platform_sound_playback_struct_block playback_definition = new platform_sound_playback_struct_block();
  }
}
