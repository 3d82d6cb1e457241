using GameToolsDotNet.Rendering.DirectX;
using Mutation.Halo.Cache;
using Mutation.Halo.Debugging;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Tags;
using Newtonsoft.Json.Linq;
using SharpDX;

namespace Prometheus.Rendering.UI.Tools
{
    public partial class SpawnTransformationTool : ToolBase
    {
        private void AddNewPaletteSpawn(scenario_block scenario, ScenarioSpawnCategoryInfo spawnCategoryInfo)
        {
            /*
             *	Project the spawn position 5 meters from the origin of the mouse ray
             */
            var mouseRayOrigin = Owner.MouseToWorldRay.Position;
            var mouseRayDirection = Owner.MouseToWorldRay.Direction;
            var projectedSpawnPosition = mouseRayOrigin + (mouseRayDirection * 5.0f);

            /* Create the new block in the scenario palette and set it's type */
            dynamic spawnBlock = ScenarioSpawnInfo.GetScenarioSpawnBlock(scenario, spawnCategoryInfo.SpawnTypeDatum);
            spawnBlock.AddNewBlock();
            spawnBlock[spawnBlock.Count - 1].type = (short)lastSpawnedPaletteIndex;
            spawnBlock[spawnBlock.Count - 1].name = (short)-1;

            /* Set the new spawn block's safe defaults */
            spawnBlock[spawnBlock.Count - 1].object_data.object_id.origin_bsp_index = (short)scenario.ActiveBspIndex;
            spawnBlock[spawnBlock.Count - 1].object_data.position = projectedSpawnPosition;

            /* Add the new scenario tag block entry to the change history*/
            var spawnTagBlockChangeRecord = new TagBlockChangeRecord(
                typeof(TagBlockChangeRecord),
                TagChangeSource.Tool,
                TagChangeType.Add,
                spawnBlock,
                spawnBlock[spawnBlock.Count - 1])
            {
                ChangeInfo = "Added spawn to scenario",
                BlockIndex = spawnBlock.Count - 1
            };
            
            scenarioChangeHistory.AddChange(spawnTagBlockChangeRecord);

            /* Attempt to load rendering resources for the new palette element */
            if (spawnBlock[spawnBlock.Count - 1].InitializeGraphics(Owner, scenario) == false)
            {
                DebugLog.WriteLine(DebugLogLevel.Error, $"Failed to initialize rendering resources for '{lastSpawnedTagPath}'");
            }

            /* Deselect everything then select the new spawn */
            DeselectAllSpawns();
            AddSpawnToSelection(spawnCategoryInfo, spawnBlock[spawnBlock.Count - 1]);
            scenario.DrawScenarioPaletteSpawnFlags[(int)spawnCategoryInfo.PaletteType] = true;
        }
    }
}
