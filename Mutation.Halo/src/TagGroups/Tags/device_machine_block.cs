/*
 * The machine group: a device with no fields of its own here, so its sizes are those of
 * device_block.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  [TagGroupDefinition(0x11C, 0x198, 0x198, 0, "mach", "devi", "device_machine")]
  [TagBlockDefinition(0x11C, 0x198, 0x198, 0, 4, 1)]
  public class device_machine_block : device_block
  {
  }
}
