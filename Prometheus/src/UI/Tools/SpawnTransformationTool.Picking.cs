/*
 * Handles picking, selecting and dragging spawns in the viewport. HandleInput drives it each
 * frame. A press on the transformation gizmo snapshots each selected spawn's position and
 * rotation. Gizmo deltas are then applied to every selected spawn, and on release one undo record
 * is written for the spawns that moved. A click without dragging re-picks and selects through
 * DoPickingTest, which relies on HitTestAllSpawns to find the nearest hit across every spawn
 * category. While the button is up, a hover box is placed on the nearest unselected spawn not
 * hidden behind BSP geometry.
 */
using Mutation.Halo.Cache;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Code.Misc;
using Mutation.Halo.TagGroups.Code.Rendering.scenario;
using Mutation.Halo.TagGroups.Tags;
using Mutation.Halo.Utilities;
using GameToolsDotNet.Input;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Gizmos;
using GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons;
using ImGuiNET;
using SharpDX;
using SharpDX.Direct3D11;
using System;
using System.Collections.Generic;

namespace Prometheus.Rendering.UI.Tools
{
    public partial class SpawnTransformationTool : ToolBase
    {
        /// <summary>
        /// Notifications are always unregistered; they are registered again only when reinitialize
        /// is true.
        /// </summary>
        public override void Reset(PrometheusUIRenderer renderer, bool reinitialize)
        {
            DeselectAllSpawns();
            UnregisterTagBlockNotifications();

            if (reinitialize)
                RegisterTagBlockNotifications();
        }

        /// <summary>
        /// The manager must be a PrometheusRenderer or the cast throws. On a miss, distance stays
        /// float.MaxValue and the context stays null.
        /// </summary>
        public override bool DoPickingTest(RenderManager manager, Ray pickingRay, object context, out float distance, out object pickedObjectContext)
        {
            distance = float.MaxValue;
            pickedObjectContext = null;

            var activeScenario = ((Mutation.Halo.Rendering.PrometheusRenderer)manager).ActiveScenario;

            var clickedSpawn = HitTestAllSpawns(manager, activeScenario, pickingRay, out int clickedIndex);
            if (clickedIndex != -1)
            {
                // clickedIndex points into the array returned by HitTestAllSpawns and marks its
                // nearest hit.
                distance = clickedSpawn[clickedIndex].Distance;
                pickedObjectContext = clickedSpawn[clickedIndex];
            }

            return pickedObjectContext != null;
        }

        public override void SelectObject(RenderManager manager, object context)
        {
            // Clicking a spawn that is already selected does nothing, except that Ctrl with more
            // than one selection toggles it off; a sole selection is never removed this way.
            for (int i = 0; i < selectedSpawns.Count; i++)
                if (selectedSpawns[i].SpawnInstance == context)
                {
                    if (selectedSpawns.Count > 1 &&  manager.InputManager.KeyboardState[System.Windows.Forms.Keys.ControlKey])
                        DeselectObject(manager, context);

                    return;
                }

            var category = ScenarioSpawnInfo.GetScenarioSpawnCategory(context);
            AddSpawnToSelection(category, (ScenarioSpawn)context);
        }

        public override bool DeselectObject(RenderManager manager, object context)
        {
            // A null context clears the whole selection. Otherwise only the first matching entry
            // is removed, after its bounding box graphics are released.
            if (context != null)
            {
                for (int i = 0; i < selectedSpawns.Count; i++)
                    if (selectedSpawns[i].SpawnInstance == context)
                    {
                        selectedSpawns[i].BoundingBoxMesh.CleanupGraphics(manager, null);
                        selectedSpawns.RemoveAt(i);
                        break;
                    }
            }
            else
            {
                DeselectAllSpawns();
            }

            // The gizmo is hidden when nothing is left; otherwise it is repositioned for the
            // remaining spawns. Returns true only when the selection is now empty.
            if (selectedSpawns.Count == 0)
                drawTransformationGizmo = false;
            else
                SetPivotPoint(pivotPoint);

            return selectedSpawns.Count == 0;
        }

        public override bool HandleInput(RenderManager manager, object context)
        {
            var activeScenario = ((Mutation.Halo.Rendering.PrometheusRenderer)manager).ActiveScenario;

            // A new press only matters when it lands on the visible gizmo. The snapshot taken here
            // is the "before" state that the undo record compares against on release.
            if (manager.InputManager.ButtonPressed(MouseButton.Left))
            {
                if (!drawTransformationGizmo)
                    return false;

                if (transformationGizmo.DoPickingTest(manager, manager.MouseToWorldRay, context, out _, out _))
                {
                    for (int i = 0; i < selectedSpawns.Count; i++)
                    {
                        selectedSpawns[i].MouseDownPosition = selectedSpawns[i].SpawnInstance.Position;
                        selectedSpawns[i].MouseDownRotation = selectedSpawns[i].SpawnInstance.Rotation;
                    }

                    return transformationGizmo.HandleInput(manager, null);
                }
                return false;
            }
            else
            {
                bool transformReleased = false;

                // transformReleased holds the gizmo's return value and also gates the hover logic
                // and the method's result below.
                if (drawTransformationGizmo && (transformReleased = transformationGizmo.HandleInput(manager, null, out Vector3 deltaPosition, out Vector3 deltaAxis, out float deltaAngle, out _)))
                {
                    var axis = deltaAxis;
                    // In local space the gizmo reports its axis in its own frame, so the axis is
                    // rotated into world space first.
                    if (transformSpace == TransformSpace.Local)
                        axis = Vector3.Transform(deltaAxis, transformationGizmo.Rotation);

                    // Builds one matrix that rotates by deltaAngle about the gizmo position and
                    // then translates by deltaPosition; it is applied identically to every
                    // selected spawn.
                    var deltaRotation = Matrix.Transformation(Vector3.Zero, Quaternion.Identity, Vector3.One, transformationGizmo.Position, Quaternion.RotationAxis(axis, deltaAngle), deltaPosition);

                    for (int i = 0; i < selectedSpawns.Count; i++)
                    {
                        // A stored scale of 0 is treated as 1, since a zero scale matrix would
                        // collapse the transform and give Decompose nothing to recover.
                        float scale = selectedSpawns[i].SpawnInstance.Scale == 0f ? 1f : selectedSpawns[i].SpawnInstance.Scale;

                        // Rebuilds the spawn's world matrix from its Euler angles: rotation X
                        // drives Z, negated Y drives Y, and Z drives X, matching how the rotation
                        // is written back below.
                        var rot = Matrix.RotationZ(selectedSpawns[i].SpawnInstance.Rotation.X) * Matrix.RotationY(-selectedSpawns[i].SpawnInstance.Rotation.Y) * Matrix.RotationX(selectedSpawns[i].SpawnInstance.Rotation.Z);
                        var transform = Matrix.Scaling(scale) * rot * Matrix.Translation(selectedSpawns[i].SpawnInstance.Position);

                        // Right-multiplying applies the gizmo delta after the spawn's own
                        // transform; the scale is not written back.
                        var newTransform = transform * deltaRotation;
                        MatrixUtilities.Decompose(newTransform, out _, out _, out var newRotation, out var newPosition);
                        selectedSpawns[i].SpawnInstance.Position = newPosition;
                        selectedSpawns[i].SpawnInstance.Rotation = newRotation;

                        // Snapping runs after every delta, so the spawn is pulled back onto the
                        // BSP each frame while it is dragged.
                        SnapSpawnToBsp(selectedSpawns[i]);
                    }
                }

                if (manager.InputManager.ButtonReleased(MouseButton.Left))
                {
                    // Equal down and up positions mean a click rather than a drag, and that case
                    // goes to selection instead of undo recording.
                    if (manager.InputManager.MouseDownPosition != manager.InputManager.MouseUpPosition)
                    {
                        if (transformReleased && selectedSpawns.Count > 0)
                        {
                            // Snapping may have moved spawns away from where the gizmo left them,
                            // so the pivot is recomputed.
                            if (snapToBsp || snapToNormal)
                                SetPivotPoint(pivotPoint);

                            var changedSpawns = new List<SpawnTransformChangeInfo>();

                            // Only spawns whose position or rotation differs from the press
                            // snapshot are recorded, and nothing is added when none changed.
                            for (int i = 0; i < selectedSpawns.Count; i++)
                                if (selectedSpawns[i].MouseDownPosition != selectedSpawns[i].SpawnInstance.Position
                                    || selectedSpawns[i].MouseDownRotation != selectedSpawns[i].SpawnInstance.Rotation)
                                {
                                    changedSpawns.Add(new SpawnTransformChangeInfo(
                                        selectedSpawns[i].SpawnInstance,
                                        selectedSpawns[i].MouseDownPosition,
                                        selectedSpawns[i].SpawnInstance.Position,
                                        selectedSpawns[i].MouseDownRotation,
                                        selectedSpawns[i].SpawnInstance.Rotation));
                                }

                            if (changedSpawns.Count > 0)
                                scenarioChangeHistory.AddChange(new SpawnTransformChangeRecord(TagChangeSource.User, changedSpawns.ToArray())
                                {
                                    ChangeInfo = "Transformed spawns",
                                });
                        }
                    }
                    else
                    {
                        // Deselect all spawns if not holding down CTRL
                        if (!manager.InputManager.KeyboardState[System.Windows.Forms.Keys.ControlKey])
                            DeselectAllSpawns();

                        // A plain click deselects first, so it replaces the selection; with Ctrl
                        // held the picked spawn is added instead.
                        if (DoPickingTest(manager, manager.MouseToWorldRay, null, out _, out object spawn))
                        {
                            SelectObject(manager, ((ScenarioSpawnHitTestResult)spawn).SpawnBlockInstance);
                            return true;
                        }
                    }
                }

                drawHoveredBoundingBox = false;

                // Hover highlighting is skipped while dragging or on the frame a transform was
                // released.
                if (!transformReleased && !manager.InputManager.ButtonHeld(MouseButton.Left))
                {
                    bool bspHitTest = false;

                    // Large collidables are ignored, so only BSP surfaces can hide a spawn from
                    // hover.
                    var hitTestResult = CollisionHitTest.DoHitTest(CollisionTestFlags.TestBsp | CollisionTestFlags.IgnoreLargeCollidable | CollisionTestFlags.FillBspHitResult, Owner.ActiveBsp, manager.MouseToWorldRay.Position, manager.MouseToWorldRay.Direction);
                    if (hitTestResult.HitType != CollisionHitType.None)
                    {
                        bspHitTest = true;
                    }

                    if (DoPickingTest(manager, manager.MouseToWorldRay, null, out float distance, out object result))
                    {
                        float bspDistance = Vector3.Distance(manager.MouseToWorldRay.Position, hitTestResult.HitPosition);

                        // The spawn is highlighted when no BSP surface was hit or when the spawn
                        // is nearer than the BSP hit. For example, a spawn at 12 units behind a
                        // wall at 8 units is not highlighted.
                        if (!bspHitTest || distance < bspDistance)
                        {
                            var hit = (ScenarioSpawnHitTestResult)result;

                            var spawnInstance = (ScenarioSpawn)hit.SpawnBlockInstance;
                            int spawnIndex = selectedSpawns.FindIndex(s => s.SpawnInstance == spawnInstance);

                            // Selected spawns already draw their own box, so only unselected ones
                            // get the hover box.
                            if (spawnIndex == -1)
                            {
                                var boundingBox = spawnInstance.GetBoundingBox(Owner.ActiveScenario);

                                hoveredBoundingBox.Position = boundingBox.Center;
                                hoveredBoundingBox.SetMinMaxExtents(boundingBox.Minimum, boundingBox.Maximum);

                                hoveredBoundingBoxMesh.Position = spawnInstance.Position;
                                hoveredBoundingBoxMesh.Rotation = spawnInstance.GetRotationQuaternion();

                                drawHoveredBoundingBox = true;
                            }
                        }
                    }
                }
                return transformReleased;
            }
        }

        /// <summary>
        /// Casts straight down (-Z) from a fixed height or the camera height at the spawn's X and
        /// Y. A miss leaves the spawn untouched, and surfaces above the ray origin cannot be found.
        /// </summary>
        private void SnapSpawnToBsp(SelectedSpawnInfo spawnInfo)
        {
            if (!snapToBsp && !snapToNormal)
                return;

            float raycastZ = raycastZHeight;

            if (useCameraHeightForZ)
                raycastZ = Owner.Camera.Position.Z;

            var spawnPosition = spawnInfo.SpawnInstance.Position;

            var rayOrigin      = new Vector3(spawnPosition.X, spawnPosition.Y, raycastZ);
            var direction      = new Vector3(0f, 0f, -1f);

            var result = CollisionHitTest.DoHitTest(CollisionTestFlags.IncludeAll | CollisionTestFlags.FillBspHitResult, Owner.ActiveBsp, rayOrigin, direction);
            if (result.HitType == CollisionHitType.None)
                return;

            if (snapToBsp)
            {
                // Raycast to find height on the BSP and snap the object to that height
                spawnInfo.SpawnInstance.Position = new Vector3(spawnPosition.X, spawnPosition.Y, result.HitPosition.Z);
            }

            if (snapToNormal)
            {
                // Rotate the object based on the BSP Poly's normal
                var quaternion = MathUtilities.RotationBetweenVectors(Vector3.UnitZ, result.PlaneHit.Normal);

                float roll = (float)Math.Atan2(2f * (quaternion.Y * quaternion.W + quaternion.X * quaternion.Z), 1f - 2f * (quaternion.X * quaternion.X + quaternion.Y * quaternion.Y));
                float pitch = (float)Math.Asin(2f * (quaternion.X * quaternion.W - quaternion.Y * quaternion.Z));
                float yaw = (float)Math.Atan2(2f * (quaternion.X * quaternion.Y + quaternion.Z * quaternion.W), 1f - 2f * (quaternion.X * quaternion.X + quaternion.Z * quaternion.Z));

                // Keeps the spawn's existing X rotation and writes the surface tilt into Y
                // (negated roll) and Z (pitch).
                spawnInfo.SpawnInstance.Rotation = new Vector3(spawnInfo.SpawnInstance.Rotation.X, -roll, pitch);
            }
        }

        private ScenarioSpawnHitTestResult[] HitTestAllSpawns(RenderManager manager, scenario_block scenario, Ray pickingRay, out int closestHitIndex)
        {
            // Stays -1 when no category produces a hit.
            closestHitIndex = -1;

            var hitTestResults = new List<ScenarioSpawnHitTestResult>();
            float closestDistance = float.MaxValue;

            for (int i = 0; i < ScenarioSpawnInfo.SpawnCategories.Length; i++)
            {
                Func<scenario_block, ScenarioSpawnCategoryInfo, object, int, bool> preHitTest;

                // Each spawn category type maps to its visibility pre-check; an unknown type
                // throws instead of skipping the category.
                switch (ScenarioSpawnInfo.SpawnCategories[i].SpawnType)
                {
                    case ScenarioSpawnType.CratesSceneryWeaponsMachines:
                        preHitTest = ScenarioPaletteSpawnsPreHitTestCheck;
                        break;
                    case ScenarioSpawnType.PlayerStartingLocations:
                        preHitTest = ScenarioPlayerStartingLocationsPreHitTestCheck;
                        break;
                    case ScenarioSpawnType.NetgameEquipment:
                        preHitTest = ScenarioNetgameEquipmentPreHitTestCheck;
                        break;
                    case ScenarioSpawnType.AiStartingLocations:
                        preHitTest = ScenarioAiStartingLocationsPreHitTestCheck;
                        break;
                    case ScenarioSpawnType.AiFiringPositions:
                        preHitTest = ScenarioAiFiringPositionsPreHitTestCheck;
                        break;
                    default:
                        throw new Exception($"Unsupported spawn category type '{ScenarioSpawnInfo.SpawnCategories[i].SpawnType}'");
                }

                ScenarioSpawnHitTestResult[] categoryHits = HitTestSpawnCategory(scenario, ScenarioSpawnInfo.SpawnCategories[i], ScenarioSpawnInfo.GetScenarioSpawnBlock(scenario, ScenarioSpawnInfo.SpawnCategories[i].SpawnTypeDatum), manager, pickingRay, preHitTest);
                foreach (var hit in categoryHits)
                {
                    hitTestResults.Add(hit);

                    // The index refers to the flattened list across all categories. The strict
                    // comparison keeps the earlier hit on ties, so distances 7, 3, 3 give index 1.
                    if (hit.Distance < closestDistance)
                    {
                        closestDistance = hit.Distance;

                        // Update the closest index, which should be the last spawn added
                        closestHitIndex = hitTestResults.Count - 1;
                    }
                }
            }

            return hitTestResults.ToArray();
        }
    }
}
