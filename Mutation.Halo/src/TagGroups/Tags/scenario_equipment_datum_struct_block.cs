/*
 * The equipment datum struct (seqt) of a scenario equipment placement. No caller reads a field of it.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  [TagBlockDefinition(4, 4, 4, 0, 4, 1)]
  public class scenario_equipment_datum_struct_block
  {
    [Padding(PaddingType.Padding, 4)]
    public byte[] _padding0 = new byte[4];
  }
}
