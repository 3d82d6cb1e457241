/*
 * The reflection parameters struct (srpr) of a sound tag file. No caller reads a field of it.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  [TagBlockDefinition(12, 12, 12, 0, 4, 1)]
  public class sound_reflection_parameters_struct_block
  {
    [Padding(PaddingType.Padding, 12)]
    public byte[] _padding0 = new byte[12];
  }
}
