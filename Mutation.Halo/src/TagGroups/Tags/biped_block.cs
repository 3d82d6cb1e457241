/*
 * The biped group: a unit with no fields of its own here. Callers read only what it inherits
 * (model, default model variant), so its sizes are those of unit_block.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  [TagGroupDefinition(492, 1236, 652, 0, "bipd", "unit", "biped")]
  [TagBlockDefinition(492, 1236, 652, 0, 4, 1)]
  public class biped_block : unit_block
  {
  }
}
