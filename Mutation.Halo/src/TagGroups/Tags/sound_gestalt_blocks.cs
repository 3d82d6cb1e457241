/*
 * The element blocks of the sound cache file gestalt. Sounds share playbacks, scales, names and
 * pitch range parameters through it; pitch ranges and permutations point at their first entry and
 * count, and a permutation at its first chunk (see sound_block's compile and decompile steps).
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  /// <summary>
  /// Declares the gestalt's element types, which refer to each other only through short indices and
  /// first-plus-count runs, not through nested blocks. A pitch range names its import name and
  /// parameters entries, a run of permutations and a starting flag byte. A permutation names its
  /// import name and a run of chunks. Every block here allows up to 32767 entries, the largest
  /// value a signed short index can hold, so each entry stays addressable.
  /// </summary>
  [TagBlockDefinition(56, 56, 56, 0, 4, 32767)]
  public class sound_gestalt_playback_block
  {
    [EditorMarkUp(EditorMarkUpFlags.None, "playback", "", "", "")]
    [TagStruct("snpl")]
    public sound_playback_parameters_struct_block playback = new sound_playback_parameters_struct_block();
  }

  [TagBlockDefinition(20, 20, 20, 0, 4, 32767)]
  public class sound_gestalt_scale_block
  {
    [EditorMarkUp(EditorMarkUpFlags.None, "scale", "", "", "")]
    [TagStruct("snsc")]
    public sound_scale_modifiers_struct_block scale = new sound_scale_modifiers_struct_block();
  }

  [TagBlockDefinition(4, 128, 4, 0, 4, 32767)]
  public class sound_gestalt_import_names_block
  {
    [EditorMarkUp(EditorMarkUpFlags.None, "import name", "", "", "")]
    public string_id import_name = 0;
  }

  [TagBlockDefinition(10, 10, 10, 0, 4, 32767)]
  public class sound_gestalt_pitch_range_parameters_block
  {
    /// <summary>
    /// Pitch fields are in cents, where 1200 cents make an octave.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "natural pitch", "cents", "", "")]
    public short natural_pitch;
    [EditorMarkUp(EditorMarkUpFlags.None, "bend bounds", "cents", "", "")]
    public ShortBounds bend_bounds;
    [EditorMarkUp(EditorMarkUpFlags.None, "max gain pitch bounds", "cents", "", "")]
    public ShortBounds max_gain_pitch_bounds;
  }

  [TagBlockDefinition(12, 12, 12, 0, 4, 32767)]
  public class sound_gestalt_pitch_ranges_block
  {
    /// <summary>
    /// This is an index into the gestalt's import_names block.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "name", "", "", "")]
    [BlockIndex("sound_gestalt_import_names_block")]
    public short name;
    [EditorMarkUp(EditorMarkUpFlags.None, "parameters", "", "", "")]
    [BlockIndex("sound_gestalt_pitch_range_parameters_block")]
    public short parameters;
    [EditorMarkUp(EditorMarkUpFlags.None, "encoded permutation data", "", "", "")]
    public short encoded_permutation_data;
    /// <summary>
    /// This is a byte index into runtime_permutation_flags. With the rounding in the summary of
    /// that block, a range of 10 permutations takes 2 bytes starting here.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "first runtime permutation flag index", "", "", "")]
    public short first_runtime_permutation_flag_index;
    /// <summary>
    /// The permutations run from first_permutation through first_permutation + permutation_count -
    /// 1, so a first of 10 and a count of 3 mean entries 10, 11 and 12.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "first permutation", "", "", "")]
    public short first_permutation;
    [EditorMarkUp(EditorMarkUpFlags.None, "permutation count", "", "", "")]
    public short permutation_count;
  }

  [TagBlockDefinition(16, 16, 16, 0, 4, 32767)]
  public class sound_gestalt_permutations_block
  {
    /// <summary>
    /// Permutations use the same import name list as pitch ranges.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "name", "", "", "")]
    [BlockIndex("sound_gestalt_import_names_block")]
    public short name;
    [EditorMarkUp(EditorMarkUpFlags.None, "encoded skip fraction", "", "", "")]
    public short encoded_skip_fraction;
    [EditorMarkUp(EditorMarkUpFlags.None, "encoded gain", "dB", "", "")]
    public byte encoded_gain;
    /// <summary>
    /// A single byte, so the values run from 0 to 255.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "permutation info index", "", "", "")]
    public byte permutation_info_index;
    [EditorMarkUp(EditorMarkUpFlags.None, "language neutral time", "ms", "", "")]
    public short language_neutral_time;
    /// <summary>
    /// Stored as a 32-bit int, unlike the short fields around it.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "sample size", "", "", "")]
    public int sample_size;
    /// <summary>
    /// The permutation's chunks are the consecutive run of chunk_count entries starting at
    /// first_chunk in the gestalt's chunks block, and a count of 0 leaves the permutation with no
    /// chunk.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "first chunk", "", "", "")]
    public short first_chunk;
    [EditorMarkUp(EditorMarkUpFlags.None, "chunk count", "", "", "")]
    public short chunk_count;
  }

  [TagBlockDefinition(52, 52, 72, 0, 4, 32767)]
  public class sound_gestalt_custom_playback_block
  {
    [EditorMarkUp(EditorMarkUpFlags.None, "playback definition", "", "", "")]
    [TagStruct("plsn")]
    public platform_sound_playback_struct_block playback_definition = new platform_sound_playback_struct_block();
  }

  /// <summary>
  /// One byte of runtime permutation flags; a pitch range takes its permutation count rounded
  /// up to a multiple of 8 bits.
  /// </summary>
  [TagBlockDefinition(1, 1, 1, 0, 4, 32767)]
  public class sound_gestalt_runtime_permutation_bit_vector_block
  {
    /// <summary>
    /// Each entry holds eight permutation bits.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "permutation flags", "", "", "")]
    public byte permutation_flags;
  }

  [TagBlockDefinition(28, 28, 36, 0, 4, 32767)]
  public class sound_gestalt_promotions_block
  {
    [EditorMarkUp(EditorMarkUpFlags.None, "promotion", "", "", "")]
    [TagStruct("snpr")]
    public sound_promotion_parameters_struct_block promotion = new sound_promotion_parameters_struct_block();
  }
}
