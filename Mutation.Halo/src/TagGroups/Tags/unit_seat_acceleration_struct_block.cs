/*
 * The acceleration struct (usas) of a unit seat. No caller reads a field of it.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  [TagBlockDefinition(20, 20, 20, 0, 4, 1)]
  public class unit_seat_acceleration_struct_block
  {
    [Padding(PaddingType.Padding, 20)]
    public byte[] _padding0 = new byte[20];
  }
}
