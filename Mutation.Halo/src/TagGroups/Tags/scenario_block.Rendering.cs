/*
 * Draws the active scenario for one render layer per call: the structure bsp with its lightmap,
 * palette spawns, netgame flags and equipment, the sky, queued geometry actions, player starts and
 * AI debug data. On the logic_updates layer it drains queued tag block notifications, empties the
 * renderer's geometry queues, draws the bsp and spawns, and clears the back buffer for the sky.
 * Layers between logic_updates and water replay whatever the queues hold, and the water layer
 * draws a mirrored sky. A false result from any sub-draw is returned at once, while an
 * uninitialized scenario or no active bsp returns true.
 */
using GameToolsDotNet.Rendering.DirectX;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Newtonsoft.Json;
using System;
using System.Linq;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups.Code;
using SharpDX;
using GameToolsDotNet.Rendering.DirectX.Misc;
using Mutation.Halo.TagGroups.Code.Rendering;
using Mutation.Halo.TagGroups.Code.Rendering.scenario;
using GameToolsDotNet.Rendering.Interfaces;
using Mutation.Halo.Debugging;
using GameToolsDotNet.IO;

namespace Mutation.Halo.TagGroups.Tags
{
    public partial class scenario_block : TagInstance, IRenderable, IPickableObject
    {
        // IRenderable

        public bool DrawFrame(RenderManager manager, params object[] args)
        {
            // SetActiveScenario initializes the scenario, on a worker: draw once it has
            if (RenderState.State != Rendering.RenderState.Initialized) return true;

            // Fetch the prometheus renderer and the active rendering layer
            PrometheusRenderer renderer = (PrometheusRenderer)manager;
            // args[0] must hold the layer, so every caller has to pass it as the first extra
            // argument.
            PrometheusRenderLayer layer = (PrometheusRenderLayer)args[0];

            // Do we have an active bsp?
            if (ActiveBspIndex == -1) return true;

            // Fetch the bsp tag and it's lightmaps
            // If the bsp is null we can't really do anything
            scenario_structure_bsp_block structureBsp = TagCacheOwner.GetTagInstance<scenario_structure_bsp_block>(structure_bsps[ActiveBspIndex].structure_bsp.Datum);
            // A bsp reference that does not resolve counts as a failed draw, unlike an index of
            // -1, which only skips the frame.
            if (structureBsp == null) { return false; }

            // The lightmap is not null-checked here; it is handed as is to every bsp DrawFrame
            // call below.
            scenario_structure_lightmap_block lightmap = TagCacheOwner.GetTagInstance<scenario_structure_lightmap_block>(structure_bsps[ActiveBspIndex].structure_lightmap.Datum);

            // On the logic layer process notifications, reset the geometry queues and update the spawns
            if (layer == PrometheusRenderLayer.logic_updates)
            {
                // Notifications are handled in arrival order and then cleared, so each one is
                // processed once, on the rendering side.
                for (int i = 0; i < tagBlockNotifications.Count; i++)
                {
                    var notification = tagBlockNotifications[i];
                    ProcessTagBlockNotification(manager, notification.Item1, notification.Item2, notification.Item3, notification.Item4);
                }

                tagBlockNotifications.Clear();

                // This lock and the replay further down lock the same dictionary, so clearing and
                // replaying cannot overlap. Only the queues are emptied; their keys stay.
                lock (renderer.GeometryRenderQueue)
                {
                    foreach (var queu in renderer.GeometryRenderQueue.Values)
                        queu.Clear();
                }

                // On this layer the bsp draws before any spawn. A failure here ends the frame
                // before spawns, flags and the sky are touched.
                if (!structureBsp.DrawFrame(manager, layer, lightmap))
                {
                    return false;
                }

                // Render special scenario spawns
                RenderPaletteSpawns(scenery, ScenarioSpawnPalette.scenery, "scenery", manager, layer);
                RenderPaletteSpawns(bipeds, ScenarioSpawnPalette.biped, "biped", manager, layer);
                RenderPaletteSpawns(vehicles, ScenarioSpawnPalette.vehicle, "vehicles", manager, layer);
                RenderPaletteSpawns(equipment, ScenarioSpawnPalette.equipment, "equipment", manager, layer);
                RenderPaletteSpawns(weapons, ScenarioSpawnPalette.weapon, "weapons", manager, layer);
                RenderPaletteSpawns(machines, ScenarioSpawnPalette.machine, "machines", manager, layer);
                RenderPaletteSpawns(controls, ScenarioSpawnPalette.control, "controls", manager, layer);
                RenderPaletteSpawns(crates, ScenarioSpawnPalette.crate, "crates", manager, layer);

                // Flags are drawn on the logic layer and again on the later layers below. The hill
                // markers inside RenderNetgameFlags only draw once the layer is past
                // logic_updates.
                RenderNetgameFlags(renderer, layer);

                for (int i = 0; i < netgame_equipment.Count; i++)
                {
                    // classification is cast to byte to index the visibility toggles for each
                    // classification. A hidden class is skipped, but a failing draw ends the frame
                    // with false.
                    if (DrawNetgameEquipment[(byte)netgame_equipment[i].classification])
                    {
                        if (!netgame_equipment[i].DrawFrame(manager, layer)) return false;
                    }
                }
            }

            // Determine the sky index we need based on the camera position
            int skyIndex = GetVisibleSkyIndex(renderer.Camera.Position);
            // -1 means no sky: the camera is in no cluster, or its cluster sees no sky and none
            // can be chosen. In that case the back buffer is not cleared here and no sky model is
            // drawn.
            if (skyIndex != -1)
            {
                sky_block sky = TagCacheOwner.GetTagInstance<sky_block>(skies[skyIndex].sky.Datum);
                if (sky != null)
                {
                    render_model_block skyRenderModel = sky.TagCacheOwner.GetTagInstance<render_model_block>(sky.render_model.Datum);
                    if (skyRenderModel != null)
                    {
                        Matrix skyInstanceTransform = Matrix.Identity;
                        // A scale of 0 leaves the identity transform, so a sky with scale 2 is
                        // drawn through Matrix.Scaling(2), and one with 0 at unit size.
                        if (sky.render_model_scale != 0)
                            skyInstanceTransform *= Matrix.Scaling(sky.render_model_scale);

                        if (layer == PrometheusRenderLayer.logic_updates)
                        {
                            // On the logic layer the sky is not drawn. The global back buffer is
                            // cleared to the sky's clear color with alpha 1 when use_clear_color
                            // is set, and to opaque black otherwise.
                            if (sky.flags.HasFlag(sky_block.b_flags.use_clear_color))
                            {
                                manager.Device.ImmediateContext.ClearRenderTargetView(
                                    renderer.GlobalBackBufferTarget,
                                    new SharpDX.Mathematics.Interop.RawColor4(sky.clear_color.r, sky.clear_color.g, sky.clear_color.b, 1));
                            }
                            else
                            {
                                manager.Device.ImmediateContext.ClearRenderTargetView(
                                    renderer.GlobalBackBufferTarget,
                                    new SharpDX.Mathematics.Interop.RawColor4(0, 0, 0, 1));
                            }
                        }
                        // Standard render model draw path
                        else if (layer < PrometheusRenderLayer.water)
                        {
                            // Every layer after logic_updates and before water draws the sky model
                            // with its scale transform and the current layer.
                            if (!skyRenderModel.DrawFrame(manager, skyInstanceTransform, layer)) return false;
                        }
                        // The underwater rendering features a weird mirrored sky effect in the 'water' layer
                        else if (layer == PrometheusRenderLayer.water)
                        {
                            // Calculate the sky instance transform needed to get the sky to render properly
                            skyInstanceTransform = renderer.Camera.ViewMatrix;
                            // The instance transform is replaced by the inverse view matrix, so
                            // the scale set above does not apply on this path.
                            skyInstanceTransform.Invert();

                            Matrix view = renderer.Camera.ViewMatrix;
                            // Multiplying every row by (1, 1, -1, 1) negates the third column,
                            // which is view-space z. In view * inverse(view), a point goes into
                            // view space, has its z flipped and comes back to world space. The sky
                            // therefore ends up mirrored in depth around the camera.
                            view.Row1 *= new Vector4(1, 1, -1, 1);
                            view.Row2 *= new Vector4(1, 1, -1, 1);
                            view.Row3 *= new Vector4(1, 1, -1, 1);
                            view.Row4 *= new Vector4(1, 1, -1, 1);

                            // The mirrored sky is drawn with the transparent layer, not water, so
                            // the model takes its transparent-pass path.
                            if (!skyRenderModel.DrawFrame(
                                manager, 
                                view * skyInstanceTransform, 
                                PrometheusRenderLayer.transparent)) return false;
                        }
                    }
                }
            }

            // Outside the logic updates and the later layers, run the queued geometry draw actions
            if (layer > PrometheusRenderLayer.logic_updates && layer < PrometheusRenderLayer.water)
            {
                lock (renderer.GeometryRenderQueue)
                {
                    // Each queue's actions are called with the renderer and this layer, one queue
                    // after another in the dictionary's value order.
                    foreach (var queu in renderer.GeometryRenderQueue.Values)
                    {
                        foreach (var action in queu)
                        {
                            action(renderer, layer);
                        }
                    }
                }

                RenderNetgameFlags(renderer, layer);
                for (int i = 0; i < player_starting_locations.Count; i++)
                {
                    // team_designator is cast to short to index the visibility toggles for each
                    // team. A hidden team is skipped, but a failing draw ends the frame.
                    if (!DrawPlayerStartingLocations[(short)player_starting_locations[i].team_designator])
                        continue;

                    if (!player_starting_locations[i].DrawFrame(manager, layer)) return false;
                }
            }

            // Draw bsp lines and translucent geometry
            if (!structureBsp.DrawFrame(manager, layer, lightmap))
            {
                return false;
            }

            // debug_geometry stops after the bsp draw, so AI data never draws on that layer.
            if (layer == PrometheusRenderLayer.debug_geometry) return true;

            // Debug ai spawns and data
            if (layer == PrometheusRenderLayer.miscellaneous)
            {
                if (!structureBsp.DrawFrame(manager, layer, lightmap))
                {
                    return false;
                }

                // AI squads and zones draw only on the miscellaneous layer and only when
                // DrawAiSpawns is on. DrawAiData then checks the separate squad and zone toggles.
                if (DrawAiSpawns)
                    DrawAiData(renderer);
            }

            return true;
        }

        public void CleanupGraphics(RenderManager manager, object context = null)
        {
        }

        public bool DoClippingTest(RenderManager manager, FastBoundingBox viewBox, object context = null)
        {
            // Clipping tests are not supported for the scenario as a whole, so any call throws.
            throw new NotSupportedException();
        }

        public void DrawObjectPropertiesUI(RenderManager manager, object context = null)
        {
            // Only machine spawns add property UI, and each receives this scenario as its context.
            for (int i = 0; i < machines.Count; i++)
                machines[i].DrawObjectPropertiesUI(manager, this);
        }

        public bool DoPickingTest(RenderManager manager, Ray pickingRay, object context, out float distance, out object pickedObjectContext)
        {
            // The scenario itself is never picked: the distance stays at float.MaxValue and no
            // context is returned.
            distance = float.MaxValue;
            pickedObjectContext = null;
            return false;
        }

        public void SelectObject(RenderManager manager, object context)
        {
        }

        public bool DeselectObject(RenderManager manager, object context)
        {
            return false;
        }

        public bool HandleInput(RenderManager manager, object context)
        {
            return false;
        }

        private void RenderNetgameFlags(PrometheusRenderer renderer, PrometheusRenderLayer layer)
        {
            for (int i = 0; i < netgame_flags.Count; i++)
            {
                // Types from king_hill_0 upward are hills. These are drawn from netgameHills in
                // the loop below, not from the flag entries.
                if (netgame_flags[i].type >= scenario_netpoints_block.e_type.king_hill_0)
                    continue;

                // The lookup maps a flag type to a category in DrawNetgameFlags. -1 means the type
                // has no category, so it is never drawn.
                int categoryIndex = scenario_netpoints_block.NetgameFlagCategoryLookupTable[(short)netgame_flags[i].type];
                if (categoryIndex == -1 || !DrawNetgameFlags[categoryIndex])
                    continue;

                netgame_flags[i].DrawFrame(renderer, layer);
            }

            if (layer > PrometheusRenderLayer.logic_updates)
            {
                for (int i = 0; i < netgameHills.Length; i++)
                {
                    // Hill i reads the table entry at king_hill_0 + i, so hill 0 uses the
                    // king_hill_0 entry and hill 2 uses the entry two past it.
                    int categoryIndex = scenario_netpoints_block.NetgameFlagCategoryLookupTable[(int)scenario_netpoints_block.e_type.king_hill_0 + i];
                    if (categoryIndex == -1 || !DrawNetgameFlags[categoryIndex])
                        continue;

                    netgameHills[i].DrawFrame(renderer, layer);
                }
            }
        }

        private void DrawAiData(PrometheusRenderer renderer)
        {
            if (DrawAiSquads)
            {
                for (int i = 0; i < squads.Count; i++)
                {
                    // Each squad is drawn with its own index in the squads block.
                    squads[i].DrawFrame(renderer, i);
                }
            }

            if (DrawAiZones)
            {
                for (int i = 0; i < zones.Count; i++)
                {
                    // Only zones whose manual_bsp matches the active bsp are drawn.
                    if (zones[i].manual_bsp != ActiveBspIndex)
                        continue;

                    zones[i].DrawFrame(renderer);
                }
            }
        }

        /// <summary>
        /// Returns the scenario sky index for the bsp cluster that holds the camera, or -1. A
        /// stored value of 255 means no sky; in that case sky 0 is used only when always_draw_sky
        /// is set and at least one sky exists. ActiveBspIndex must be a valid index into
        /// structure_bsps.
        /// </summary>
        public int GetVisibleSkyIndex(Vector3 cameraPosition)
        {
            scenario_structure_bsp_block structureBsp = TagCacheOwner.GetTagInstance<scenario_structure_bsp_block>(structure_bsps[ActiveBspIndex].structure_bsp.Datum);
            if (structureBsp == null) return -1;

            int clusterIndex = structureBsp.GetClusterIndexFromPosition(cameraPosition);

            // A camera outside every cluster always gets -1, even when always_draw_sky is set.
            if (clusterIndex != -1)
            {
                if (structureBsp.clusters[clusterIndex].scenario_visible_sky_index != 255)
                {
                    // An index past the skies block is repaired in the bsp tag itself. With 3
                    // skies, an index of 5 becomes 0; with no skies it becomes 255 and -1 is
                    // returned.
                    if (structureBsp.clusters[clusterIndex].scenario_visible_sky_index >= skies.Count)
                    {
                        DebugLog.WriteLine(DebugLogLevel.Error, $"bsp '{structureBsp.GetFullTagPath()}' cluster {clusterIndex} references invalid scenario sky index, resetting to default");
                        structureBsp.clusters[clusterIndex].scenario_visible_sky_index = (byte)(skies.Count > 0 ? 0 : 255);

                        if (structureBsp.clusters[clusterIndex].scenario_visible_sky_index == 255)
                            return -1;
                    }

                    return structureBsp.clusters[clusterIndex].scenario_visible_sky_index;
                }
                else
                {
                    if (flags.HasFlag(b_flags.always_draw_sky) && skies.Count > 0)
                        return 0;
                }
            }

            return -1;
        }

        public void SetInitialCameraPosition(RenderManager manager)
        {
            // Places the camera at the first player start in the active bsp, raised 0.5 along z,
            // with rotation (facing, 0). If no start matches, the camera is left unchanged.
            for (int i = 0; i < player_starting_locations.Count; i++)
            {
                if (player_starting_locations[i].bsp_index != ActiveBspIndex)
                    continue;

                manager.Camera.Position = player_starting_locations[i].position.ToVector3() + new Vector3(0, 0, 0.5f);
                manager.Camera.Rotation = new Vector2(player_starting_locations[i].facing, 0);
                return;
            }
        }
    }
}
