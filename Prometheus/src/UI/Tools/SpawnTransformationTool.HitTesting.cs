/*
 * Picks scenario spawns and BSP geometry under a ray. HitTestSpawnCategory walks one spawn block,
 * lets a per-category pre-check skip entries, and collects the picking result of each remaining
 * entry. Each collected result is tagged with its category and the block and index it came from.
 * The pre-check methods decide visibility from the scenario's draw flags, team or classification,
 * and active BSP. HitTestBspGeometry loops over the active BSP's unculled clusters and reports
 * which cluster held a triangle hit.
 */
using Mutation;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SharpDX;
using GameToolsDotNet.Rendering.DirectX;
using Mutation.Halo.TagGroups.Tags;
using Mutation.HEK;
using ImGuiNET;
using Mutation.Halo.TagGroups.Code.Rendering.scenario;

namespace Prometheus.Rendering.UI.Tools
{
    public partial class SpawnTransformationTool : ToolBase
    {
        /// <summary>
        /// Returns hits in block index order; an empty block or one whose entries all fail
        /// checkSpawnFunc yields an empty array. Each entry's own DoPickingTest does the ray test,
        /// and its context object must be a ScenarioSpawnHitTestResult or the cast throws.
        /// </summary>
        protected ScenarioSpawnHitTestResult[] HitTestSpawnCategory(scenario_block scenario, ScenarioSpawnCategoryInfo spawnCategoryInfo, dynamic spawnBlock, RenderManager manager, Ray pickingRay, Func<scenario_block, ScenarioSpawnCategoryInfo, object, int, bool> checkSpawnFunc)
        {
            float distance;
            object testResult;

            List<ScenarioSpawnHitTestResult> result = new List<ScenarioSpawnHitTestResult>();

            for (int index = 0; index < spawnBlock.Count; ++index)
            {
                // The pre-check runs before the picking test, so hidden or off-BSP entries never
                // reach the ray test.
                if (!checkSpawnFunc(scenario, spawnCategoryInfo, spawnBlock, index))
                    continue;

                if (spawnBlock[index].DoPickingTest(manager, pickingRay, scenario, out distance, out testResult))
                {
                    ScenarioSpawnHitTestResult newResult = (ScenarioSpawnHitTestResult)testResult;
                    newResult.SpawnCategory = spawnCategoryInfo;
                    // Records the owning block and index so the hit can later be mapped back to a
                    // tag field trail (see CreateFieldTrailEntryForSpawn).
                    newResult.SpawnBlockFieldTrail.Push((spawnBlock, index));
                    result.Add(newResult);
                }
            }

            return result.ToArray();
        }

        private bool ScenarioPaletteSpawnsPreHitTestCheck(scenario_block scenario, ScenarioSpawnCategoryInfo spawnCategoryInfo, dynamic spawnBlock, int index)
        {
            // Palette spawns are only pickable while their palette type's draw flag is set; the
            // scenario's own CheckPaletteSpawn then decides per entry.
            if (!scenario.DrawScenarioPaletteSpawnFlags[(int)spawnCategoryInfo.PaletteType])
                return false;

            return scenario.CheckPaletteSpawn(spawnBlock, index);
        }

        private bool ScenarioPlayerStartingLocationsPreHitTestCheck(scenario_block scenario, ScenarioSpawnCategoryInfo spawnCategoryInfo, dynamic spawnBlock, int index)
        {
            // Both conditions must hold: the entry's team must be drawn and it must belong to the
            // active BSP.
            return scenario.DrawPlayerStartingLocations[(int)scenario.player_starting_locations[index].team_designator] && spawnBlock[index].bsp_index == scenario.ActiveBspIndex;
        }

        private bool ScenarioNetgameEquipmentPreHitTestCheck(scenario_block scenario, ScenarioSpawnCategoryInfo spawnCategoryInfo, object spawnBlock, int index)
        {
            // The equipment's classification indexes the per-classification draw flags.
            return scenario.DrawNetgameEquipment[(int)scenario.netgame_equipment[index].classification];
        }

        private bool ScenarioAiStartingLocationsPreHitTestCheck(scenario_block scenario, ScenarioSpawnCategoryInfo spawnCategoryInfo, object spawnBlock, int index)
        {
            // Rejects every entry, so AI starting locations never produce picking hits.
            return false;
        }

        private bool ScenarioAiFiringPositionsPreHitTestCheck(scenario_block scenario, ScenarioSpawnCategoryInfo spawnCategoryInfo, object spawnBlock, int index)
        {
            // Rejects every entry, so AI firing positions never produce picking hits.
            return false;
        }

        private bool HitTestBspGeometry(out int clusterIndex, out Vector3 position, out Vector3 normal, bool nudgeZCoord)
        {
            clusterIndex = -1;
            position = Vector3.Zero;
            normal = Vector3.Zero;

            // Shared by reference across all triangle tests, starting at the largest float.
            float hitScalar = float.MaxValue;

            // Culled clusters are skipped entirely, so hidden geometry cannot be hit.
            for (int i = 0; i < this.Owner.ActiveBsp.clusters.Count; ++i)
            {
                structure_bsp_cluster_block cluster = this.Owner.ActiveBsp.clusters[i];

                if (cluster.culled)
                    continue;

                for (int j = 0; j < cluster.section_info.total_triangle_count; ++j)
                {
                    // Each triangle j reads three consecutive entries of the unpacked index list,
                    // starting at j * 3.
                    Vector3 point1 = cluster.render_data.mesh_vertices[(int)cluster.render_data.unpacked_indices[j * 3]];
                    Vector3 point2 = cluster.render_data.mesh_vertices[(int)cluster.render_data.unpacked_indices[j * 3 + 1]];
                    Vector3 point3 = cluster.render_data.mesh_vertices[(int)cluster.render_data.unpacked_indices[j * 3 + 2]];

                    // clusterIndex is overwritten whenever a triangle test reports a hit, so it
                    // holds the cluster of the last reported hit.
                    if (HitTestBspTriangle(point1, point2, point3, ref hitScalar, ref position, ref normal, nudgeZCoord))
                        clusterIndex = i;
                }

                for (int j = 0; j < cluster.instanced_geometry_indices.Count; ++j)
                {
                    // An index of -1 marks an empty slot and is skipped, as is an instance with no
                    // definition below.
                    if (cluster.instanced_geometry_indices[j].instanced_geometry_index == -1)
                        continue;

                    structure_bsp_instanced_geometry_instances_block instance = this.Owner.ActiveBsp.instanced_geometry_instances[cluster.instanced_geometry_indices[j].instanced_geometry_index];

                    if (instance.instance_definition == -1)
                        continue;

                    structure_bsp_instanced_geometry_definition_block definition = this.Owner.ActiveBsp.instanced_geometries_definitions[instance.instance_definition];
                }
            }

            return clusterIndex != -1;
        }
    }
}
