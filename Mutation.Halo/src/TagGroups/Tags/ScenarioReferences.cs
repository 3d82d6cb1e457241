/*
 * The weapon and vehicle tags a scenario's tag cache holds, by full tag path; character tags keep
 * only the weapon and vehicle references found here when a map is compiled.
 */
using System.Collections.Generic;
using Mutation.Halo.Cache;

namespace Mutation.Halo.TagGroups.Tags
{
    public struct ScenarioReferences
    {
        public HashSet<string> weaponTags;
        public HashSet<string> vehicleTags;
    }

    public partial class scenario_block
    {
        private static void TagReference_GetWeaponAndVehicleReferences(TagCache cache, TagCacheEntry entry, ref ScenarioReferences refs)
        {
            if (entry.GroupTag == "weap")
                refs.weaponTags.Add(entry.GetFullTagPath());
            else if (entry.GroupTag == "vehi")
                refs.vehicleTags.Add(entry.GetFullTagPath());
        }
    }
}
