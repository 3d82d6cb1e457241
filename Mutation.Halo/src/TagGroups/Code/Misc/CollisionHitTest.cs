using Mutation.Halo.TagGroups.Tags;
using Mutation.Halo.TagGroups.FieldTypes;
using System;
using System.Linq;
using SharpDX;
using Mutation.Halo.Utilities;
using GameToolsDotNet.Extensions;

namespace Mutation.Halo.TagGroups.Code.Misc
{
    public class CollisionHitTestResult
    {
        /// <summary>
        /// When we request a test, we write this with where the
        /// hit occured.
        /// </summary>
        public CollisionHitType HitType;

        /// <summary>
        /// This is the distance to the point that the collision
        /// hit, you compute the actual point like this
        /// Position = Ray-Origin + (Ray-Direction * HitDistance);
        /// </summary>
        public float HitDistance;

        /// <summary>
        /// This is the exact position on the face of the collision
        /// triangle or bsp.
        /// </summary>
        public Vector3 HitPosition;

        /// <summary>
        /// When we request a test, we write the plane that we hit.
        /// </summary>
        public Plane PlaneHit;

        /// <summary>
        /// If we hit a BSP instanced geometry collision surface, this is the index
        /// of the instanced geometry instance that we hit.
        /// </summary>
        public int BspInstanceGeometryInstanceIndex;

        /// <summary>
        /// If we hit an object like a biped, scenery, or vehicle, this is the datum
        /// field reference for the object we hit.
        /// </summary>
        public datum_index ObjectDatum;

        /// <summary>
        /// Index of the BSP leaf that the hit ray was interesected inside of.
        /// </summary>
        public int LeafIndex;

        /// <summary>
        /// Index of the surface in the collision_surfaces block that we hit.
        /// </summary>
        public int SurfaceIndex;

        /// <summary>
        /// Index of the plane that we hit, the index in the collision_bsp block
        /// is "PlaneIndex & 32767" and the negative bit is asserted if the face has
        /// been inverted.
        /// Which can mean that we hit the back of the collision face.
        /// </summary>
        public int PlaneIndex;

        /// <summary>
        /// This is a copy of the surface flags that were on the side of the
        /// collision surface that was hit. (we don't have to change the direction)
        /// of the ray/plane test to know which side of the face was hit, this
        /// is true unless we hit a bsp with a planar bsp type, however we don't
        /// care about those hits right now, they exist in some places.
        /// </summary>
        public byte SurfaceFlags;

        /// <summary>
        /// Did we hit a breakable surface.
        /// </summary>
        public byte BreakableSurface;

        /// <summary>
        /// Surface material type.
        /// </summary>
        public short SurfaceMaterial;
    }

    public static class CollisionHitTest
    {
        #region BSP Collision

        /// <summary>
        /// This function tries to test for collision against a scenario structure bsp tag file.
        /// All coordinates in the hit test are in relative to the base structure bsp collision
        /// model not the pathfinding data, which is what's used to build the positions on the
        /// tag so everything will appear to be aligned to that when rendering.
        /// 
        /// The ray cast is done in local instanced geometry space and converted back
        /// and forth, so if you hit an instanced geometry the hit distances are normalized,
        /// but if you hit one of those hallway things, that part may appear offset,
        /// because we don't have to move the hit position, we use the plane that was hit.
        /// </summary>
        /// <param name="structureBsp">scenario structure bsp to test.</param>
        /// <param name="point">ray start position</param>
        /// <param name="direction">ray direction</param>
        /// <returns>Collision result, check HitType == CollisionHitType.None for no collision.</returns>
        public static CollisionHitTestResult DoHitTest(CollisionTestFlags flags, scenario_structure_bsp_block structureBsp,
            Vector3 point, Vector3 direction)
        {
            // Create the hit test result structure
            CollisionHitTestResult result = new CollisionHitTestResult();
            result.HitType = CollisionHitType.None;

            // Check the default incase we haven't set anything
            if (!flags.HasFlag(CollisionTestFlags.FrontFacingSurfaces | CollisionTestFlags.BackFacingSurfaces))
                flags |= CollisionTestFlags.FrontFacingSurfaces | CollisionTestFlags.BackFacingSurfaces;

            // Convert these ones to CollideResult flags
            CollisionBspHitTestFlags bspFlags = ConvertHitTestFlags(flags);

            // first test the main structure collision, should we test this or not??
            if (flags.HasFlag(CollisionTestFlags.TestStructureBsp))
            {
                bsp_collision_test_result bspResult = new bsp_collision_test_result();
                if (structureBsp.collision_bsp[0].DoHitTest(
                    bspFlags, point, direction, float.MaxValue, bspResult))
                {
                    // This means that we hit the structure bsp, not an instanced piece of this
                    // structure bsp.
                    result.HitType = CollisionHitType.StructureBsp;

                    // this result was hit in the structure bsp
                    result.BspInstanceGeometryInstanceIndex = -1;
                    result.ObjectDatum = uint.MaxValue;

                    // update the result data.
                    UpdateCollisionResult(result, bspResult, null);
                }
            }

            // Test the instanced geometry things
            if (flags.HasFlag(CollisionTestFlags.TestInstancedGeometryInstances))
            {
                // Delegate to our ray class, so we don't have to math through the AABB
                Ray ray = new Ray(point, direction);
                for (int i = 0; i < structureBsp.instanced_geometry_instances.Count; i++)
                {
                    // if the user is pathfinding, and the instance geometry definition that we want
                    // does not have a pathfinding reference for this structure bsp, so the pathfinder
                    // will not even notice that it exists, even if it has collision data and a bounding
                    // sphere etc..
                    if (flags.HasFlag(CollisionTestFlags.RequireInstanceGeometryHasPathfindingReference) &&
                        !BspHasPathfindingInstanceGeometryReference(structureBsp, 
                        structureBsp.instanced_geometry_instances[i].instance_definition, i))
                    {
                        continue;
                    }

                    // Get the collision model instance
                    if (structureBsp.instanced_geometry_instances[i].instance_definition == -1)
                        continue;
                    structure_bsp_instanced_geometry_definition_block instanceGeometryDefinition =
                        structureBsp.instanced_geometries_definitions[structureBsp.instanced_geometry_instances[i].instance_definition];

                    // if there isn't collision information for this instance,
                    // why did we create an instance with no collision ???
                    if (instanceGeometryDefinition.collision_info.bsp3d_nodes.Count == 0)
                        continue;

                    // Ok find out if we cast a ray through the bounding sphere, it's so quick..
                    // No point to test the smaller collision bsp if we don't even get near the
                    // bounding sphere of the instanced geometry instance.
                    if (!(ray.Intersects(new BoundingSphere(
                        structureBsp.instanced_geometry_instances[i].bounding_sphere_origin.ToVector3(),
                        structureBsp.instanced_geometry_instances[i].bounding_sphere_radius))))
                        continue;

                    // transform the point and direction into local instanced geometry space
                    // so we can call collision without creating any bizarre twisty scaled
                    // collision models :)
                    Matrix localTransform = MatrixUtilities.FromVectors(
                        structureBsp.instanced_geometry_instances[i].forward.ToVector3(),
                        structureBsp.instanced_geometry_instances[i].left.ToVector3(),
                        structureBsp.instanced_geometry_instances[i].up.ToVector3(),
                        structureBsp.instanced_geometry_instances[i].position.ToVector3(),
                        structureBsp.instanced_geometry_instances[i].scale);

                    // invert so we go from world->local instance space
                    localTransform.Invert();
                    Vector3 localPoint = Vector3.TransformCoordinate(point, localTransform);
                    Vector3 localDirection = Vector3.TransformNormal(direction, localTransform);

                    // Ok, lets do the test now.
                    bsp_collision_test_result bspResult = new bsp_collision_test_result();
                    if (instanceGeometryDefinition.collision_info.DoHitTest(
                        bspFlags, localPoint, localDirection, result.HitType == CollisionHitType.None ? float.MaxValue : result.HitDistance, bspResult))
                    {
                        // This means that we hit an instanced geometry piece of the bsp.
                        result.HitType = CollisionHitType.BspInstancedGeometry;
                        
                        // this result was hit in the instance geometry.
                        result.BspInstanceGeometryInstanceIndex = i;
                        result.ObjectDatum = uint.MaxValue;

                        // update the result data
                        UpdateCollisionResult(result, bspResult, structureBsp.instanced_geometry_instances[i]);
                    }
                }
            }

            // return the result
            return result;
        }

        /// <summary>
        /// Copy a hit test result from collison into our nicer hit test result format.
        /// </summary>
        /// <param name="result">Hit test result to write.</param>
        /// <param name="hitTestResult">Collision hit test result from collision bsp block.</param>
        private static void UpdateCollisionResult(CollisionHitTestResult result,
            bsp_collision_test_result hitTestResult, structure_bsp_instanced_geometry_instances_block geometryInstance)
        {
            if (geometryInstance == null)
            {
                result.PlaneHit = hitTestResult.plane_hit.plane.ToPlane();
                result.HitPosition = hitTestResult.hit_position;
            }
            else
            {
                // Transform the plane and point into the global instance space for ease of use.
                Matrix localTransform = MatrixUtilities.FromVectors(
                    geometryInstance.forward.ToVector3(),
                    geometryInstance.left.ToVector3(),
                    geometryInstance.up.ToVector3(),
                    geometryInstance.position.ToVector3(),
                    geometryInstance.scale);
                result.PlaneHit = Plane.Transform(hitTestResult.plane_hit.plane.ToPlane(), localTransform);
                result.HitPosition = Vector3.Transform(hitTestResult.hit_position, localTransform).ToVector3();
            }
            if ((hitTestResult.plane_index & 32768) != 0)
                result.PlaneHit *= -1;
            result.HitDistance = hitTestResult.distance;
            result.LeafIndex = hitTestResult.leaf_index;
            result.SurfaceIndex = hitTestResult.surface_index;
            result.SurfaceFlags = hitTestResult.surface_flags;
            result.PlaneIndex = hitTestResult.plane_index;
            result.BreakableSurface = hitTestResult.breakable_surface;
            result.SurfaceMaterial = hitTestResult.surface_material;
        }

        /// <summary>
        /// Does this instanced geometry have a pathfinding reference for this structure bsp tag file?
        /// Even if the definition is not -1 this structure bsp file may not.
        /// </summary>
        /// <param name="structureBsp">Structure bsp tag file to search.</param>
        /// <param name="instanceGeometryDefinitionIndex">Instance geometry definition index.</param>
        /// <returns>True if structure contains one, false if not.</returns>
        private static bool BspHasPathfindingInstanceGeometryReference(scenario_structure_bsp_block structureBsp,
            int instanceGeometryDefinitionIndex, int instanceGeometryInstanceIndex)
        {
            // if the definition is -1, we will just risk it and go against an
            // instanced geometry instance with no instanced geometry definition.
            if (instanceGeometryDefinitionIndex == -1)
                return false;

            // check that the instance definition has a collision model.
            int numberOfCollisionSurfaces = structureBsp.instanced_geometries_definitions[instanceGeometryDefinitionIndex].collision_info.surfaces.Count;
            if (numberOfCollisionSurfaces == 0 ||
                structureBsp.instanced_geometries_definitions[instanceGeometryDefinitionIndex].collision_info.surfaces[numberOfCollisionSurfaces - 1].flags.
                HasFlag(surfaces_block.b_flags.invalid))
            {
                return false;
            }

            // make sure there's a data reference between this tag file and the BSP
            if (structureBsp.pathfinding_data.Count == 0 || !(structureBsp.pathfinding_data[0].instanced_geometry_refs.Count > instanceGeometryInstanceIndex))
            {
                return false;
            }
            
            // make sure theres a valid instanced geometry reference.
            return !(structureBsp.pathfinding_data[0].instanced_geometry_refs[instanceGeometryInstanceIndex].pathfinding_object_index == -1);
        }

        /// <summary>
        /// Convert these flags over to the "bsp_collision" flags, to test.
        /// </summary>
        /// <param name="flags">Collision test flags to convert.</param>
        /// <returns>Converted collision bsp flags.</returns>
        private static CollisionBspHitTestFlags ConvertHitTestFlags(CollisionTestFlags flags)
        {
            CollisionBspHitTestFlags retn = 0;

            // Flags that we should mask the hit test result by.
            if (flags.HasFlag(CollisionTestFlags.FrontFacingSurfaces))
                retn |= CollisionBspHitTestFlags.FrontFacingSurfaces;
            if (flags.HasFlag(CollisionTestFlags.BackFacingSurfaces))
                retn |= CollisionBspHitTestFlags.BackFacingSurfaces;
            if (flags.HasFlag(CollisionTestFlags.IgnoreTwoSidedSurfacs))
                retn |= CollisionBspHitTestFlags.IgnoreTwoSidedSurfacs;
            if (flags.HasFlag(CollisionTestFlags.IgnoreInvisibleSurfaces))
                retn |= CollisionBspHitTestFlags.IgnoreInvisibleSurfaces;
            if (flags.HasFlag(CollisionTestFlags.IgnoreBreakableSurfaces))
                retn |= CollisionBspHitTestFlags.IgnoreBreakableSurfaces;
            if (flags.HasFlag(CollisionTestFlags.AllowEarlyOut))
                retn |= CollisionBspHitTestFlags.AllowEarlyOut;
            if (flags.HasFlag(CollisionTestFlags.IgnoreNullMaterialSurfaces))
                retn |= CollisionBspHitTestFlags.IgnoreNullMaterialSurfaces;

            return retn;
        }

        #endregion
    }
}
