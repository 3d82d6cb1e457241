/*
 * Builds small collision bsps by hand and runs the hit tests against them. The first test casts
 * rays at a single triangle. The second checks that a structure bsp's ray test walks its instanced
 * geometry, skipping an instance that has no collision definition. The third checks that a surface
 * finds its pathfinding sector. The triangle helper is shared: the first test uses it directly and
 * the second uses it as an instance definition's collision.
 */
using Mutation.Halo.TagGroups.Code.Misc;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Tags;
using SharpDX;
using Xunit;

namespace Mutation.Halo.Tests
{
  public class CollisionHitTests
  {
    /// <summary>
    /// The floor z = 0 with open space above it (leaf 0) and solid below; the triangle (0,0) (4,0) (0,4) on it is
    /// surface 0, cut out of the plane by a 2d bsp of its three edges.
    /// </summary>
    private static global_collision_bsp_block Triangle()
    {
      global_collision_bsp_block bsp = new global_collision_bsp_block();
      bsp.planes.Add(new planes_block { plane = new RealPlane3d(0, 0, 1, 0) });
      // The node splits on plane 0: its front child is leaf 0 and its back child is -1, each with
      // its own flags.
      bsp.bsp3d_nodes.Add(new bsp3d_nodes_block { plane = 0, front_child = 0, front_child_flags = 0x80, back_child = -1, back_child_flags = 0xFF });
      bsp.leaves.Add(new leaves_block { bsp2d_reference_count = 1, first_bsp2d_reference = 0 });
      // The leaf's only 2d reference pairs plane 0 with 2d node 0, where the edge tests of the
      // triangle start.
      bsp.bsp2d_references.Add(new bsp2d_references_block { plane = 0, bsp2d_node = 0 });
      // Each edge node sends a point on its right side on to the next edge and sends it to -1 on
      // its left side; (1,1) gives y=1 here, x=1 next and -1-1=-2 against -4 last, while (3,3)
      // gives -6 there and misses.
      bsp.bsp2d_nodes.Add(new bsp2d_nodes_block { plane = new RealPlane2d(0, 1, 0), right_child = 1, left_child = -1 });
      bsp.bsp2d_nodes.Add(new bsp2d_nodes_block { plane = new RealPlane2d(1, 0, 0), right_child = 2, left_child = -1 });
      // The value is written unchecked because 0x8000 is above short.MaxValue.
      bsp.bsp2d_nodes.Add(new bsp2d_nodes_block { plane = new RealPlane2d(-1, -1, -4), right_child = unchecked((short)0x8000), left_child = -1 });
      bsp.surfaces.Add(new surfaces_block { plane = 0, material = 3 });
      return bsp;
    }

    [Fact]
    public void RayThroughTriangleHitsItAndRayBesideItMisses()
    {
      global_collision_bsp_block bsp = Triangle();
      // Both facings are tested, so the downward ray counts whichever side of the floor it meets.
      CollisionBspHitTestFlags flags = CollisionBspHitTestFlags.FrontFacingSurfaces | CollisionBspHitTestFlags.BackFacingSurfaces;

      bsp_collision_test_result hit = new bsp_collision_test_result();
      // The ray starts at (1,1,10) and heads straight down, so it meets z = 0 after 10 units at
      // (1,1,0).
      Assert.True(bsp.DoHitTest(flags, new Vector3(1, 1, 10), new Vector3(0, 0, -1), float.MaxValue, hit));
      Assert.Equal(10f, hit.distance);
      Assert.Equal(new Vector3(1, 1, 0), hit.hit_position);
      Assert.Equal(0, hit.surface_index);
      Assert.Equal(0, hit.leaf_index);
      Assert.Equal(3, hit.surface_material);
      // The hit keeps a reference to the plane block itself, not a copy of its values.
      Assert.Same(bsp.planes[0], hit.plane_hit);

      // On the plane but outside the triangle
      Assert.False(bsp.DoHitTest(flags, new Vector3(3, 3, 10), new Vector3(0, 0, -1), float.MaxValue, new bsp_collision_test_result()));
      // Pointing away from the floor
      Assert.False(bsp.DoHitTest(flags, new Vector3(1, 1, 10), new Vector3(0, 0, 1), float.MaxValue, new bsp_collision_test_result()));
      // Stopping short of it
      Assert.False(bsp.DoHitTest(flags, new Vector3(1, 1, 10), new Vector3(0, 0, -1), 5f, new bsp_collision_test_result()));
    }

    [Fact]
    public void ARayThroughABspHitsTheInstanceWithCollisionWhenTheStructureMissesAndAnInstanceHasNone()
    {
      scenario_structure_bsp_block bsp = new scenario_structure_bsp_block();
      bsp.instanced_geometries_definitions.Add(new structure_bsp_instanced_geometry_definition_block { collision_info = Triangle() });
      // Instance 0 has definition -1 and so no collision; instance 1 uses the triangle, so the
      // expected hit index is 1.
      foreach (short definition in new short[] { -1, 0 })
        bsp.instanced_geometry_instances.Add(new structure_bsp_instanced_geometry_instances_block
        {
          instance_definition = definition, scale = 1,
          forward = new RealVector3d(1, 0, 0), left = new RealVector3d(0, 1, 0), up = new RealVector3d(0, 0, 1),
          position = new RealPoint3d(0, 0, 0), bounding_sphere_origin = new RealPoint3d(1, 1, 0), bounding_sphere_radius = 10,
        });

      // Only the instanced geometry flag is set, and the structure itself has no collision bsp to
      // test.
      CollisionHitTestResult result = CollisionHitTest.DoHitTest(CollisionTestFlags.TestInstancedGeometryInstances, bsp,
        new Vector3(1, 1, 10), new Vector3(0, 0, -1));
      Assert.Equal(CollisionHitType.BspInstancedGeometry, result.HitType);
      Assert.Equal(1, result.BspInstanceGeometryInstanceIndex);
      Assert.Equal(10f, result.HitDistance);
    }

    [Fact]
    public void ASurfaceAt45DegreesFindsItsPathfindingSector()
    {
      scenario_structure_bsp_block bsp = new scenario_structure_bsp_block();
      global_collision_bsp_block collision = new global_collision_bsp_block();
      // The unit normal is tilted 45 degrees between +x and +z, and the plane passes through the
      // origin.
      collision.planes.Add(new planes_block { plane = new RealPlane3d(0.70710677f, 0, 0.70710677f, 0) });
      collision.surfaces.Add(new surfaces_block { plane = 0, material = 0 });
      bsp.collision_bsp.Add(collision);
      pathfinding_data_block pathfinding = new pathfinding_data_block();
      pathfinding.refs.Add(new ref_block { node_ref_or_sector_ref = 7 });
      bsp.pathfinding_data.Add(pathfinding);
      // Surface 0 lies on that tilted plane, and the lookup is expected to return 7, the value of
      // the only pathfinding ref.
      Assert.Equal(7, bsp.CollisionSurfaceGetSector(0, -1, uint.MaxValue, -1, new Vector3(1, 1, 1)));
    }
  }
}
