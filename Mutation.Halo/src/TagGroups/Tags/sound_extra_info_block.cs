/*
 * Extra sound data kept in the tag and not in the gestalt: the per-language permutation sound
 * data the importer chunks, the encoded dialogue section and the raw geometry block info.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  [TagBlockDefinition(52, 60, 64, 0, 4, 1)]
  public class sound_extra_info_block
  {
    [EditorMarkUp(EditorMarkUpFlags.None, "language permutation info", "", "", "")]
    public tag_block<sound_definition_language_permutation_info_block> language_permutation_info = new tag_block<sound_definition_language_permutation_info_block>();
    [EditorMarkUp(EditorMarkUpFlags.None, "encoded permutation section", "", "", "")]
    public tag_block<sound_encoded_dialogue_section_block> encoded_permutation_section = new tag_block<sound_encoded_dialogue_section_block>();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "geometry block info", "", "", "")]
    [TagStruct("BLOK")]
    public global_geometry_block_info_struct_block geometry_block_info = new global_geometry_block_info_struct_block();
  }

  [TagBlockDefinition(8, 8, 12, 0, 4, 32767)]
  public class sound_definition_language_permutation_info_block
  {
    [EditorMarkUp(EditorMarkUpFlags.None, "raw info block", "", "", "")]
    public tag_block<sound_permutation_raw_info_block> raw_info_block_v3 = new tag_block<sound_permutation_raw_info_block>();
  }

  /// <summary>
  /// The sound data of one permutation as imported, with its compression and size once
  /// decompressed. Mouth and lipsync data are dropped when the data is chunked.
  /// </summary>
  [TagBlockDefinition(32, 32, 68, 0, 4, 1)]
  public class sound_permutation_raw_info_block
  {
    public enum e_compression : short
    {
      [EditorMarkUp(EditorMarkUpFlags.None, "none (big endian)")]
      none__big_endian = 0,
      [EditorMarkUp(EditorMarkUpFlags.None, "xbox adpcm")]
      xbox_adpcm = 1,
      [EditorMarkUp(EditorMarkUpFlags.None, "ima adpcm")]
      ima_adpcm = 2,
      [EditorMarkUp(EditorMarkUpFlags.None, "none (little endian)")]
      none__little_endian = 3,
      [EditorMarkUp(EditorMarkUpFlags.None, "wma")]
      wma = 4,
      [EditorMarkUp(EditorMarkUpFlags.None, "opus")]
      opus = 5,
    }

    [EditorMarkUp(EditorMarkUpFlags.None, "compression", "", "", "")]
    public e_compression compression;

    [Padding(PaddingType.Padding, 2)]
    public byte[] _padding0 = new byte[2];

    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "uncompressed sample size", "", "", "")]
    public int uncompressed_sample_size;
    [EditorMarkUp(EditorMarkUpFlags.None, "sound data", "", "", "")]
    public TagData sound_data = new TagData();
    [EditorMarkUp(EditorMarkUpFlags.None, "mouth data", "", "", "")]
    public TagData mouth_data = new TagData();
    [EditorMarkUp(EditorMarkUpFlags.None, "lipsync data", "", "", "")]
    public TagData lipsync_data = new TagData();
  }
}
