/*
 * What a structure bsp's postprocess step gathers for one bsp of a scenario: the bsp's index, the
 * scenario, and each placed object with its type, unique id, object tag and world-space box.
 */
using System.Collections.Generic;
using Mutation.Halo.TagGroups.FieldTypes;
using SharpDX;

namespace Mutation.Halo.TagGroups.Tags
{
  public class sbsp_family_block
  {
    public int bspIndex;
    public scenario_block scenario;
    public List<(scenario_object_id_struct_block.e_type Type, int UniqueId, datum_index Object, BoundingBox SpawnBox)> scenarioObjectSpawns;
  }
}
