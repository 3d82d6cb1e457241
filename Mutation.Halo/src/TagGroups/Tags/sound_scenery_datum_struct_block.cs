/*
 * The sound scenery datum struct (#sc#) of a scenario sound scenery placement. No caller reads a
 * field of it.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  [TagBlockDefinition(28, 28, 28, 0, 4, 1)]
  public class sound_scenery_datum_struct_block
  {
    [Padding(PaddingType.Padding, 28)]
    public byte[] _padding0 = new byte[28];
  }
}
