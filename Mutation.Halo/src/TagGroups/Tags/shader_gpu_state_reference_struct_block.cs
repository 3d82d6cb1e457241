/*
 * The GPU state reference struct (GPUR) that shader definitions hold three times (constant,
 * volatile and default state). No caller reads a field of it.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  [TagBlockDefinition(14, 14, 14, 0, 4, 1)]
  public class shader_gpu_state_reference_struct_block
  {
    [Padding(PaddingType.Padding, 14)]
    public byte[] _padding0 = new byte[14];
  }
}
