/*
 * Draws a squad's AI starting locations in a 3D view and lets the user pick them with a ray.
 * InitializeGraphics sets up each starting location, builds a single PolygonMesh from their planes
 * and subscribes to the block's change notifications. Those notifications are only queued when
 * they arrive. The next DrawFrame processes the queue, rebuilds the mesh once and then draws.
 * DoPickingTest moves the ray into each plane's local space to find the nearest hit.
 * CleanupGraphics unsubscribes, drops any queued changes and releases the mesh.
 */
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.Interfaces;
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
    [TagBlockDefinition(116, 240, 120, 2, 4, 335)]
    public partial class squads_block : IRenderable, IPickableObject
    {
        /// <summary>
        /// Holds one polygon per starting location; it stays null until InitializeGraphics runs and
        /// is set back to null by CleanupGraphics.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public PolygonMesh StartingPositionsMesh;

        /// <summary>
        /// Queue of (block, notification, args) entries that the subscriber callback fills.
        /// DrawFrame empties it in arrival order, so all graphics work happens there and none
        /// happens in the callback.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        private List<(tag_block<actor_starting_locations_block>, TagBlockNotification, object[])> tagBlockNotifications = new List<(tag_block<actor_starting_locations_block>, TagBlockNotification, object[])>();

        [TagFieldFlags(TagFieldFlags.NonTagField)]
        private TagRenderState renderState = null;

        public squads_block()
        {
            renderState = new TagRenderState(this);
        }

        /// <summary>
        /// Returns true in three early cases without building anything: the object is already
        /// initialized, the manager does not own the immediate context thread, or
        /// BeginInitialization declines. So a true result does not mean the mesh exists.
        /// </summary>
        public bool InitializeGraphics(RenderManager manager, params object[] args)
        {
            if (renderState.State == RenderState.Initialized)
                return true;
            else if (!manager.CheckImmediateContextThreadOwnership())
                return true;
            else if (!renderState.BeginInitialization())
                return true;

            for (int i = 0; i < starting_locations.Count; i++)
            {
                starting_locations[i].InitializeGraphics(manager);
            }

            // The mesh sits at the origin with no rotation, and its polygons follow the block's
            // entry order.
            StartingPositionsMesh = new PolygonMesh(
                Vector3.Zero,
                Quaternion.Identity,
                starting_locations.Select(b => (Polygon)b.StartingPositionPlane).ToArray()
                );

            if (!StartingPositionsMesh.InitializeGraphics(manager))
                return renderState.EndInitialization(false);

            // The subscription is made only after the mesh is built, so block changes made before
            // this point are never queued.
            starting_locations.RegisterSubscriber(ReceiveTagBlockChangeNotification);

            return renderState.EndInitialization(true);
        }

        /// <summary>
        /// Returns true without drawing when the resources cannot be ensured. Returns false only
        /// when the mesh rebuild after queued changes fails; by then the queue has already been
        /// cleared.
        /// </summary>
        public bool DrawFrame(RenderManager manager, params object[] args)
        {
            if (!renderState.EnsureResourcesAreInitialized(manager))
                return true;

            // process any recorded tagblock changes
            if(tagBlockNotifications.Count > 0)
            {
                for (int i = 0; i < tagBlockNotifications.Count; i++)
                    ProcessTagBlockChangeEvent(manager, tagBlockNotifications[i].Item1, tagBlockNotifications[i].Item2, tagBlockNotifications[i].Item3);

                // The queue is cleared before the rebuild, so a batch is never processed twice. If
                // ProcessTagBlockChangeEvent throws, the exception leaves this method before this
                // line runs.
                tagBlockNotifications.Clear();

                if (!StartingPositionsMesh.RebuildMesh(manager, starting_locations.Select(b => (Polygon)b.StartingPositionPlane).ToArray()))
                    return false;
            }

            // The optional first argument selects a gizmo. DrawFrame(manager) gives -1, and
            // DrawFrame(manager, 2) passes 2 to every starting location.
            int selectedGizmoIdx = args.Length <= 0 ? -1 : (int)args[0];

            // render the gizmos
            for (int i = 0; i < starting_locations.Count; i++)
            {
                starting_locations[i].DrawFrame(manager, selectedGizmoIdx);
            }

            StartingPositionsMesh.DrawFrame(manager, false);

            return true;
        }

        public void CleanupGraphics(RenderManager manager, object context = null)
        {
            // Unsubscribing first stops new entries from reaching the queue before it is cleared.
            starting_locations.UnregisterSubscriber(ReceiveTagBlockChangeNotification);

            tagBlockNotifications.Clear();

            if (StartingPositionsMesh != null)
            {
                StartingPositionsMesh.CleanupGraphics(manager);
                StartingPositionsMesh = null;
            }
        }

        /// <summary>
        /// Not supported; calling it throws.
        /// </summary>
        public bool DoClippingTest(RenderManager manager, FastBoundingBox viewBox, object context = null)
        {
            throw new NotSupportedException();
        }

        public void DrawObjectPropertiesUI(RenderManager manager, object context = null)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Keeps the nearest hit over all starting locations. If nothing is hit, distance stays
        /// float.MaxValue and the context stays null.
        /// </summary>
        public bool DoPickingTest(RenderManager manager, Ray pickingRay, object context, out float distance, out object pickedObjectContext)
        {
            distance = float.MaxValue;
            pickedObjectContext = null;

            if (renderState.State != RenderState.Initialized)
                return false;

            for (int i = 0; i < starting_locations.Count; i++)
            {
                // Uses a scale of one, so the transform is rigid; after inversion it maps world
                // space into the plane's local space.
                Matrix wvp = Matrix.Transformation(Vector3.Zero, Quaternion.Identity, Vector3.One, Vector3.Zero, ((Polygon)starting_locations[i].StartingPositionPlane).Rotation, ((Polygon)starting_locations[i].StartingPositionPlane).Position);
                wvp.Invert();

                // TransformCoordinate applies translation to the origin point, while
                // TransformNormal leaves it out for the direction.
                Ray adjPickingRay = new Ray(Vector3.TransformCoordinate(pickingRay.Position, wvp), Vector3.TransformNormal(pickingRay.Direction, wvp));
                // Because the transform is rigid and the direction is normalized, a local hit
                // distance equals the world distance, so hits on different planes can be compared.
                adjPickingRay.Direction.Normalize();

                // For example, Width 4 and Scale 1.5 give a halfWidth of 3, so the box spans -3 to
                // 3 on local X.
                float halfWidth = starting_locations[i].StartingPositionPlane.Width * starting_locations[i].StartingPositionPlane.Scale / 2;
                float halfHeight = starting_locations[i].StartingPositionPlane.Length * starting_locations[i].StartingPositionPlane.Scale / 2;
                // The box has zero thickness and lies at local z = 0, so it acts as a flat
                // rectangle.
                BoundingBox bb = new BoundingBox(new Vector3(-halfWidth, -halfHeight, 0), new Vector3(halfWidth, halfHeight, 0));

                if (adjPickingRay.Intersects(ref bb, out float dist))
                {
                    // The comparison is strict, so when two planes are equally distant the earlier
                    // index wins.
                    if (dist < distance)
                    {
                        ScenarioSpawnHitTestResult hitTestResult = new ScenarioSpawnHitTestResult()
                        {
                            SpawnCategory = ScenarioSpawnInfo.AiStartingLocationsSpawnInfo,
                            SpawnBlockInstance = starting_locations[i],
                            Distance = dist
                        };

                        // The trail records which block and index the hit came from.
                        hitTestResult.SpawnBlockFieldTrail.Push((starting_locations, i));

                        distance = dist;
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
        /// Always reports success and does nothing else.
        /// </summary>
        public bool DeselectObject(RenderManager manager, object context)
        {
            return true;
        }

        public bool HandleInput(RenderManager manager, object context)
        {
            throw new NotSupportedException();
        }

        private void ReceiveTagBlockChangeNotification(tag_block<actor_starting_locations_block> tagBlock, TagBlockNotification notification, object[] args)
        {
            tagBlockNotifications.Add((tagBlock, notification, args));
        }

        /// <summary>
        /// Argument layouts differ by case: for added or inserted, args holds the new entry and its
        /// index; for changed, it holds the old entry, the new entry and the index.
        /// </summary>
        private bool ProcessTagBlockChangeEvent(RenderManager manager, tag_block<actor_starting_locations_block> tagBlock, TagBlockNotification notification, object[] args)
        {
            switch (notification)
            {
                case TagBlockNotification.BlockAdded:
                case TagBlockNotification.BlockInserted:
                    {
                        actor_starting_locations_block sdataPoint = (actor_starting_locations_block)args[0];
                        int index = (int)args[1];

                        if (!sdataPoint.InitializeGraphics(manager))
                            return false;

                        return true;
                    }
                case TagBlockNotification.BlockChanged:
                    {
                        actor_starting_locations_block oldDataPoint = (actor_starting_locations_block)args[0];
                        actor_starting_locations_block newDataPoint = (actor_starting_locations_block)args[1];
                        int index = (int)args[2];

                        if (!newDataPoint.InitializeGraphics(manager))
                            return false;

                        return true;
                    }
                case TagBlockNotification.BlockRemoved:
                    {
                        // No work is needed for a single entry here, because DrawFrame rebuilds
                        // the mesh from the block's current contents after the batch.
                        return true;
                    }
                default:
                    // Any other notification type throws, and since DrawFrame calls this method,
                    // the exception propagates out of DrawFrame.
                    throw new Exception($"Tag block notification type '{notification}' not supported");
            }
        }
    }
}
