/*
 * Holds an AI zone's firing positions and areas, prepares them for export, and draws and picks the
 * positions in the editor. PostprocessForCompilation sorts positions by area so each area owns one
 * contiguous run, and stores each run's start, count, centroid, radius and reference frame on the
 * area. InitializeGraphics must succeed before anything is drawn or picked. It gives each position
 * its graphics and builds one shared PolygonMesh from their planes. DrawFrame then draws both, and
 * DoPickingTest ray-tests each position's plane rectangle and reports the nearest hit. renderState
 * gates all three.
 */
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.Interfaces;
using Mutation.Halo.Debugging;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Code.Rendering.scenario;
using Mutation.Halo.TagGroups.FieldTypes;
using SharpDX;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(56, 56, 64, 1, 4, 128)]
    public class zone_block : IRenderable, IPickableObject
    {
        [Flags]
        public enum b_flags : UInt32
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "manual bsp index")]
            manual_bsp_index = 1u << 0,
        }

        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
        public String32 name;

        [EditorMarkUp(EditorMarkUpFlags.None, "flags")]
        public b_flags flags;

        /// <summary>
        /// Sorting first is what lets the area loop treat each area's positions as one contiguous
        /// run. Every area rescans the list from the start, so the cost grows with areas times
        /// positions.
        /// </summary>
        public void PostprocessForCompilation(int zoneIndex)
        {
            // ToArray materialises the sorted copy before Clear; a lazy query over
            // firing_positions would be read after the clear and come back empty. LINQ OrderBy is
            // stable, so positions sharing an area keep their previous relative order.
            firing_positions_block[] firingPositions = firing_positions.OrderBy(b => b.area).ToArray();
            firing_positions.Clear();
            firing_positions.AddRange(firingPositions);

            for (int areaIndex = 0; areaIndex < areas.Count; areaIndex++)
            {
                areas[areaIndex].runtime_starting_index = -1;
                areas[areaIndex].runtime_count = 0;

                // Example with sorted areas [0,0,1,3]: area 0 gets start 0, count 2; area 1 gets
                // start 2, count 1; area 2 keeps start -1, count 0; area 3 gets start 3, count 1.
                // Positions whose area is negative or not below areas.Count are counted in no
                // area.
                for (int fpIndex = 0; fpIndex < firing_positions.Count; fpIndex++)
                {
                    if (firing_positions[fpIndex].area < areaIndex)
                        continue;
                    else if (firing_positions[fpIndex].area > areaIndex)
                        break;

                    areas[areaIndex].runtime_count += 1;
                    if (areas[areaIndex].runtime_starting_index == -1)
                        areas[areaIndex].runtime_starting_index = (short)fpIndex;
                }

                // These reset values remain for an area with no positions: zero position, zero
                // radius, reference frame -1.
                areas[areaIndex].position = (RealPoint3d)(Vector3.Zero);
                areas[areaIndex].radius = 0;
                areas[areaIndex].reference_frame = -1;

                if (areas[areaIndex].runtime_count == 0)
                    continue;

                // The first position's reference frame becomes the area's frame. Positions in any
                // other frame are left out of both the centroid and the radius.
                var rf = firing_positions[areas[areaIndex].runtime_starting_index].reference_frame;

                var avg = Vector3.Zero;
                var radSum = 0f;

                int rfCount = 0;
                for (int i = 0; i < areas[areaIndex].runtime_count; i++)
                {
                    if (firing_positions[areas[areaIndex].runtime_starting_index + i].reference_frame != rf) continue;

                    var fp = firing_positions[areas[areaIndex].runtime_starting_index + i].position__local.ToVector3();
                    avg += fp;
                    rfCount++;
                }

                // rfCount is at least 1 here, because the first position in the run always matches
                // rf. That keeps the divisions below defined. The warning only reports that some
                // positions were excluded.
                if (rfCount != areas[areaIndex].runtime_count)
                {
                    DebugLog.WriteLine(DebugLogLevel.Warning, $"Zone {zoneIndex} area {areaIndex} ({areas[areaIndex].name.AsString()}) spans multiple reference frames");
                }

                // Centroid of the included positions: (0,0,0) and (2,0,0) give (1,0,0).
                areas[areaIndex].position = (RealPoint3d)(avg * (1.0f / rfCount));

                for (int i = 0; i < areas[areaIndex].runtime_count; i++)
                {
                    if (firing_positions[areas[areaIndex].runtime_starting_index + i].reference_frame != rf) continue;

                    var fp = firing_positions[areas[areaIndex].runtime_starting_index + i].position__local.ToVector3();
                    var diff = areas[areaIndex].position.ToVector3() - fp;
                    radSum += Vector3.Dot(diff, diff);
                }

                // The radius is the root mean square distance from the centroid, not the maximum.
                // For (0,0,0), (2,0,0) and (4,0,0) the centroid is (2,0,0), radSum is 4+0+4=8, and
                // the radius is sqrt(8/3)≈1.63. The outer positions therefore lie beyond it.
                areas[areaIndex].radius = (float)Math.Sqrt(radSum / rfCount);
                areas[areaIndex].reference_frame = (short)rf;
            }
        }

        /// <summary>
        /// Flagged NonTagField. It holds the shared mesh and the plane list built by
        /// InitializeGraphics.
        /// </summary>
        [TagFieldFlagsAttribute(TagFieldFlags.NonTagField)]
        private zone_block_rendering_data RenderingData = new zone_block_rendering_data();

        [TagFieldFlagsAttribute(TagFieldFlags.NonTagField)]
        private TagRenderState renderState = null;

        [EditorMarkUp(EditorMarkUpFlags.None, "manual bsp")]
        [BlockIndex("scenario_structure_bsp_reference_block", null, null)]
        public short manual_bsp = -1;

        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];

        [Padding(PaddingType.Useless, 24)]
        public byte[] _padding1 = new byte[24];

        [EditorMarkUp(EditorMarkUpFlags.None, "firing positions")]
        public tag_block<firing_positions_block> firing_positions = new tag_block<firing_positions_block>();

        [EditorMarkUp(EditorMarkUpFlags.None, "areas")]
        public tag_block<areas_block> areas = new tag_block<areas_block>();

        /// <summary>
        /// Field initializers have already run here. Every rendering and picking method
        /// dereferences renderState, so it must be set before any of them is called.
        /// </summary>
        public zone_block()
        {
            renderState = new TagRenderState(this);
        }

        private class zone_block_rendering_data
        {
            public PolygonMesh firingPositionMesh = null;
            public List<DirectionalPlane> firingPositionPlanes = new List<DirectionalPlane>();
        }

        /// <summary>
        /// Returns true without building anything when already initialized, when the calling thread
        /// does not own the immediate context, or when BeginInitialization declines. Only a mesh
        /// initialization failure ends with EndInitialization(false).
        /// </summary>
        public bool InitializeGraphics(RenderManager manager, params object[] args)
        {
            if (renderState.State == RenderState.Initialized) return true;
            if (!manager.CheckImmediateContextThreadOwnership()) return true;
            if (!renderState.BeginInitialization()) return true;

            for (int fpIndex = 0; fpIndex < firing_positions.Count; fpIndex++)
            {
                // Each position's InitializeGraphics runs before its FiringPositionPlane is read
                // and added to the shared list.
                firing_positions[fpIndex].InitializeGraphics(manager);
                RenderingData.firingPositionPlanes.Add(firing_positions[fpIndex].FiringPositionPlane);
            }
            // The mesh sits at the origin with identity rotation, so each plane is placed exactly
            // as its own position and rotation give.
            RenderingData.firingPositionMesh = new PolygonMesh(Vector3.Zero, Quaternion.Identity, RenderingData.firingPositionPlanes.ToArray());
            if (!RenderingData.firingPositionMesh.InitializeGraphics(manager))
                return renderState.EndInitialization(false);

            return renderState.EndInitialization(true);
        }

        /// <summary>
        /// Returns true even when resources are not ready; that frame simply draws nothing.
        /// </summary>
        public bool DrawFrame(RenderManager manager, params object[] args)
        {
            if (!renderState.EnsureResourcesAreInitialized(manager))
                return true;

            for (int fpIndex = 0; fpIndex < firing_positions.Count; fpIndex++)
            {
                firing_positions[fpIndex].DrawFrame(manager);
            }
            RenderingData.firingPositionMesh.DrawFrame(manager, false);

            return true;
        }

        /// <summary>
        /// Always throws, as do the clipping, properties UI and input handlers below.
        /// </summary>
        public void CleanupGraphics(RenderManager manager, object context = null)
        {
            throw new NotSupportedException();
        }

        public bool DoClippingTest(RenderManager manager, FastBoundingBox viewBox, object context = null)
        {
            throw new NotSupportedException();
        }

        public void DrawObjectPropertiesUI(RenderManager manager, object context = null)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns false with distance float.MaxValue when graphics are not initialized or nothing
        /// is hit. Otherwise it returns the closest hit's distance and a ScenarioSpawnHitTestResult
        /// for that position.
        /// </summary>
        public bool DoPickingTest(RenderManager manager, Ray pickingRay, object context, out float distance, out object pickedObjectContext)
        {
            distance = float.MaxValue;
            pickedObjectContext = null;
            if (renderState.State != RenderState.Initialized)
                return false;

            for (int fpIndex = 0; fpIndex < firing_positions.Count; fpIndex++)
            {
                var planeInvWorldMatrix = Matrix.Transformation(
                    Vector3.Zero,
                    Quaternion.Identity,
                    Vector3.One,
                    Vector3.Zero,
                    ((Polygon)firing_positions[fpIndex].FiringPositionPlane).Rotation,
                    ((Polygon)firing_positions[fpIndex].FiringPositionPlane).Position
                );
                // The matrix holds only rotation and translation. Its inverse moves the ray into
                // the plane's local frame without scaling it, so hit distances stay comparable
                // across positions.
                planeInvWorldMatrix.Invert();
                var rayInPlaneSpace = new Ray(
                    Vector3.TransformCoordinate(pickingRay.Position, planeInvWorldMatrix),
                    Vector3.TransformNormal(pickingRay.Direction, planeInvWorldMatrix));
                rayInPlaneSpace.Direction.Normalize();
                // Half extents of the plane rectangle. Width 2 at scale 1.5 gives sx 1.5, so the
                // box spans -1.5 to 1.5 on x.
                var sx = firing_positions[fpIndex].FiringPositionPlane.Width * firing_positions[fpIndex].FiringPositionPlane.Scale / 2.0f;
                var sy = firing_positions[fpIndex].FiringPositionPlane.Length * firing_positions[fpIndex].FiringPositionPlane.Scale / 2.0f;
                // The box is flat at local z = 0, so the test is against the plane's rectangle
                // only.
                var bbox = new BoundingBox(new Vector3(-sx, -sy, 0), new Vector3(sx, sy, 0));

                float intersectionDistance;
                if (rayInPlaneSpace.Intersects(ref bbox, out intersectionDistance))
                {
                    // A later position replaces the current pick only when strictly closer, so on
                    // an exact tie the earlier index is kept.
                    if (intersectionDistance < distance)
                    {
                        var hitTestResult = new ScenarioSpawnHitTestResult()
                        {
                            SpawnCategory = ScenarioSpawnInfo.AiFiringPositionsSpawnInfo,
                            SpawnBlockInstance = firing_positions[fpIndex],
                            Distance = intersectionDistance,
                        };
                        // Records the block and index that lead to the picked firing position.
                        hitTestResult.SpawnBlockFieldTrail.Push((firing_positions, fpIndex));

                        distance = intersectionDistance;
                        pickedObjectContext = hitTestResult;
                    }
                }
            }

            return pickedObjectContext != null;
        }

        public void SelectObject(RenderManager manager, object context)
        {
        }

        /// <summary>
        /// Selection keeps no state: SelectObject does nothing, and deselection always reports
        /// success.
        /// </summary>
        public bool DeselectObject(RenderManager manager, object context)
        {
            return true;
        }

        public bool HandleInput(RenderManager manager, object context)
        {
            throw new NotSupportedException();
        }
    }
}
