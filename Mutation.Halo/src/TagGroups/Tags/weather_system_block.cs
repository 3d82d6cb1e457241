/*
 * The weather system group: its particle systems, each with the block info of the raw geometry the
 * cache map builder writes for it.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  [TagGroupDefinition(8, 8, 12, 0, "weat", "", "weather_system")]
  [TagBlockDefinition(8, 8, 12, 0, 4, 1)]
  public class weather_system_block : TagInstance
  {
    [EditorMarkUp(EditorMarkUpFlags.None, "particle system", "", "", "")]
    public tag_block<weather_particle_system_block> particle_system = new tag_block<weather_particle_system_block>();
  }

  [TagBlockDefinition(36, 44, 40, 0, 4, 1)]
  public class weather_particle_system_block
  {
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "geometry block info", "", "", "")]
    [TagStruct("BLOK")]
    public global_geometry_block_info_struct_block geometry_block_info = new global_geometry_block_info_struct_block();
  }
}
