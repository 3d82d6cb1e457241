/*
 * The projectile group: an object with no fields of its own here, so its sizes are those of
 * object_block.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  [TagGroupDefinition(188, 312, 256, 0, "proj", "obje", "projectile")]
  [TagBlockDefinition(188, 312, 256, 0, 4, 1)]
  public class projectile_block : object_block
  {
  }
}
