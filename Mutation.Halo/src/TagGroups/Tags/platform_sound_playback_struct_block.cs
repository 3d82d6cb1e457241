/*
 * The platform playback struct (plsn) of platform sound playbacks, sound platform parameters and
 * the gestalt custom playbacks. Callers copy it whole and read no field of it, so its content is
 * kept as unnamed fields whose sizes give the struct its size in each layout.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  [TagBlockDefinition(52, 52, 72, 0, 4, 1)]
  public class platform_sound_playback_struct_block
  {
    [TagReference("****")]
    public TagReference _noNameField0 = new TagReference();
    [TagReference("****")]
    public TagReference _noNameField1 = new TagReference();
    public tag_block<g_null_block> _noNameField2 = new tag_block<g_null_block>();
    [Padding(PaddingType.Padding, 28)]
    public byte[] _padding0 = new byte[28];
  }
}
