/*
 * Holds one spawn hit-test result: the spawn category, the hit block instance, the hit distance
 * and a stack of object/int pairs.
 */
using System.Collections.Generic;

namespace Mutation.Halo.TagGroups.Code.Rendering.scenario
{
    public class ScenarioSpawnHitTestResult
    {
        public Tags.ScenarioSpawnCategoryInfo SpawnCategory { get; set; }
        public object SpawnBlockInstance { get; set; }
        public float Distance { get; set; }

        public Stack<(object Block, int Index)> SpawnBlockFieldTrail { get; set; } = new Stack<(object Block, int Index)>();
    }
}
