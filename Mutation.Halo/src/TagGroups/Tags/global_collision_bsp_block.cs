/*
 * Answers point and ray queries against a collision BSP stored as flat tag blocks. Point queries
 * descend the 3D node tree by plane side to a leaf, or descend a leaf's 2D tree to a surface.
 * DoHitTest sweeps a ray front to back through the 3D tree and splits its parametric range at each
 * plane it crosses. When the ray moves between leaves, it may project the crossing point onto the
 * crossed plane, look up the surface there through the 2D tree, and optionally check that point
 * against the surface's edge loop. A shared args object carries the previous leaf and the last
 * crossed plane between recursive calls, and the result object holds the best distance found so
 * far.
 */
using Mutation.Halo.TagGroups.Attributes;
using SharpDX;
using System;
using System.Linq;
using static Mutation.Halo.TagGroups.Tags.surfaces_block;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// Mutable state threaded through one ray query; the recursion updates it in front-to-back
	/// order, and each public DoHitTest call builds a fresh one.
	/// </summary>
	public class bsp_collision_test_args
	{
		public CollisionBspHitTestFlags flags;

		public Vector3 point;

		public Vector3 direction;

		public bsp_collision_test_result result;

		/// <summary>
		/// Masked index of the node the ray left most recently; starts at -1, and after the -1 node
		/// it holds 0x7FFFFF.
		/// </summary>
		public int last_leaf_index;

		/// <summary>
		/// Kind of the previous node: 1 for a leaf without double-sided surfaces, 2 for a leaf with
		/// them, 3 for the -1 node, and 0 before any node is reached.
		/// </summary>
		public int last_leaf_flags;

		/// <summary>
		/// Plane the ray crossed to reach the current range start; -1 until the first crossing.
		/// </summary>
		public int last_plane_index;
	}
	public class bsp_collision_test_result
	{
		/// <summary>
		/// Parametric distance along direction; seeded with the maximum range and lowered to the
		/// hit distance, so it also bounds how far the traversal searches.
		/// </summary>
		public float distance;

		public int leaf_index;

		public int surface_index;

		public int plane_index;

		public byte surface_flags;

		public byte breakable_surface;

		public short surface_material;

		/// <summary>
		/// Number of slots used in leaf_nodes, capped at 256.
		/// </summary>
		public int leaf_nodes_hit;

		public Vector3 hit_position;

		public planes_block plane_hit = null;

		/// <summary>
		/// Leaves the ray passed through without a hit, in visit order; once the array is full,
		/// later leaves overwrite the last slot.
		/// </summary>
		public int[] leaf_nodes = new int[256];
	}
	[TagBlockDefinition(64, 64, 96, 2, 4, 1)]
	public class global_collision_bsp_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bsp3d nodes", "", "", "")]
		public FieldTypes.tag_block<bsp3d_nodes_block> bsp3d_nodes = new FieldTypes.tag_block<bsp3d_nodes_block>();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "planes", "", "", "")]
		public FieldTypes.tag_block<planes_block> planes = new FieldTypes.tag_block<planes_block>();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "leaves", "", "", "")]
		public FieldTypes.tag_block<leaves_block> leaves = new FieldTypes.tag_block<leaves_block>();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bsp2d references", "", "", "")]
		public FieldTypes.tag_block<bsp2d_references_block> bsp2d_references = new FieldTypes.tag_block<bsp2d_references_block>();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bsp2d nodes", "", "", "")]
		public FieldTypes.tag_block<bsp2d_nodes_block> bsp2d_nodes = new FieldTypes.tag_block<bsp2d_nodes_block>();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "surfaces", "", "", "")]
		public FieldTypes.tag_block<surfaces_block> surfaces = new FieldTypes.tag_block<surfaces_block>();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "edges", "", "", "")]
		public FieldTypes.tag_block<edges_block> edges = new FieldTypes.tag_block<edges_block>();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "vertices", "", "", "")]
		public FieldTypes.tag_block<vertices_block> vertices = new FieldTypes.tag_block<vertices_block>();

		/// <summary>
		/// Descends from rootIndex until an index has bit 0x800000 set, taking the front child when
		/// n·p − d ≥ 0. Each child index is rebuilt from its 16-bit child field plus its flags
		/// shifted into the upper bits. Returns the leaf index with the marker bit cleared. A -1
		/// also has the marker bit set, so it ends the loop and is returned unchanged.
		/// </summary>
		public int Find3dNodeFromPoint(int rootIndex, Vector3 point)
		{
			int currentNodeIndex = rootIndex;
			while ((currentNodeIndex & 8388608) == 0)
			{
				bsp3d_nodes_block bsp3DNode = bsp3d_nodes[currentNodeIndex];
				planes_block plane = planes[bsp3DNode.plane];
				float distance = plane.plane.i * point.X + plane.plane.j * point.Y + plane.plane.k * point.Z - plane.plane.d;
				if (distance >= 0f)
				{
					currentNodeIndex = (int)bsp3DNode.front_child | (int)bsp3DNode.front_child_flags << 16;
				}
				else
				{
					currentNodeIndex = (int)bsp3DNode.back_child | (int)bsp3DNode.back_child_flags << 16;
				}
			}
			if (currentNodeIndex != -1)
			{
				currentNodeIndex &= 0x7FFFFF;
			}
			return currentNodeIndex;
		}

		public int Find2dNodeFromPoint(int rootIndex, Vector2 point)
		{
			int index = Find2dNodeFromPointInternal(rootIndex, point);
			return index;
		}

		/// <summary>
		/// Same descent in 2D: bit 0x8000 marks a leaf, the right child is taken on the
		/// non-negative side, and a 15-bit surface index comes back. A -1 ends the loop and is
		/// returned as is.
		/// </summary>
		protected int Find2dNodeFromPointInternal(int rootIndex, Vector2 point)
		{
			int currentNodeIndex = rootIndex;
			while ((currentNodeIndex & 0x8000) == 0)
			{
				bsp2d_nodes_block bsp2DNode = bsp2d_nodes[currentNodeIndex];
				float distance = bsp2DNode.plane.i * point.X + bsp2DNode.plane.j * point.Y - bsp2DNode.plane.d;
				if (distance >= 0f)
				{
					currentNodeIndex = bsp2DNode.right_child;
				}
				else
				{
					currentNodeIndex = bsp2DNode.left_child;
				}
			}
			if (currentNodeIndex != -1)
			{
				currentNodeIndex &= 0x7FFF;
			}
			return currentNodeIndex;
		}

		public int FindNodeFromPointAndDirection(Vector3 point, Vector3 direction, int leafIndex, int planeIndex, float distance, bool testBreakableSurfaces, out Vector3 hitPosition)
		{
			int index = FindNodeFromPointAndDirectionInternal(point, direction, leafIndex, planeIndex, distance, testBreakableSurfaces, out hitPosition);
			return index;
		}

		/// <summary>
		/// Finds the surface of leafIndex that lies on planeIndex at the point distance units along
		/// the ray. It projects that point to 2D and walks the 2D tree of the matching bsp2d
		/// reference. Returns the first match, or -1 with hitPosition left at zero when no
		/// reference of the leaf uses the plane or every candidate fails the bounds check.
		/// </summary>
		protected int FindNodeFromPointAndDirectionInternal(Vector3 point, Vector3 direction, int leafIndex, int planeIndex, float distance, bool testBreakableSurfaces, out Vector3 hitPosition)
		{
			// Six triples of axis indices; the first two entries of triple (flip + 2 × dominant
			// axis) are the 3D axes kept by the projection. For dominant axis 2 and flip 1, the
			// triple starts at 15 and keeps X then Y.
			int[] permutations = new int[18]
			{
				2, 1, 0, 1, 2, 0, 0, 2, 1, 2,
				0, 1, 1, 0, 2, 0, 1, 2
			};
			hitPosition = Vector3.Zero;
			leaves_block leaf = leaves[leafIndex];
			for (int i = 0; i < leaf.bsp2d_reference_count; i++)
			{
				// Only the low 16 bits of first_bsp2d_reference are used as the start index.
				int planeReferenceIndex = (int)(leaf.first_bsp2d_reference & 0xFFFF) + i;
				bsp2d_references_block plane = bsp2d_references[planeReferenceIndex];
				// The low 15 bits of a reference name its plane; bit 0x8000 is read below as an
				// orientation flag.
				if ((plane.plane & 0x7FFF) != planeIndex)
				{
					continue;
				}
				planes_block planeObject = planes[planeIndex];
				float absI = Math.Abs(planeObject.plane.i);
				float absJ = Math.Abs(planeObject.plane.j);
				float absK = Math.Abs(planeObject.plane.k);
				// Dominant axis of the normal, which the projection drops; ties go to k first,
				// then to j.
				int largestComponent = 0;
				if (absK >= absJ && absK >= absI)
				{
					largestComponent = 2;
				}
				else if (absJ >= absI)
				{
					largestComponent = 1;
				}
				float[] normal = new float[3] { planeObject.plane.i, planeObject.plane.j, planeObject.plane.k };
				bool npositive = normal[largestComponent] > 0f;
				// Equals 1 when the sign of the dominant component disagrees with the reference's
				// 0x8000 bit, which selects the other axis order for that dominant axis.
				int boundsPlaneTestResult = (npositive != ((plane.plane & 0x8000) != 0)) ? 1 : 0;
				Vector3 newPoint = point + direction * distance;
				Vector2 newVector = new Vector2(newPoint[permutations[3 * (boundsPlaneTestResult + 2 * largestComponent)]], newPoint[permutations[1 + 3 * (boundsPlaneTestResult + 2 * largestComponent)]]);
				int surfaceIndex = Find2dNodeFromPoint(plane.bsp2d_node, newVector);
				// With the bounds check on, a point outside this surface's edge loop rejects this
				// reference, and the search moves on to the next one.
				if (testBreakableSurfaces && !IsPointInSurfaceBounds(surfaceIndex, largestComponent, boundsPlaneTestResult, newVector))
				{
					continue;
				}
				hitPosition = newPoint;
				return surfaceIndex;
			}
			return -1;
		}

		/// <summary>
		/// Walks the surface's edge ring from first_edge back around to it and returns false as
		/// soon as the projected point lies strictly right of a directed edge; points exactly on an
		/// edge count as inside. When this surface is an edge's right surface, the edge is reversed
		/// and followed via reverse_edge, so every edge runs in this surface's order. Example: edge
		/// (0,0)→(1,0) and point (0.5,−1) give d1 = 0 and d2 = −1, so d1 − d2 = 1 &gt; 0 and the
		/// test fails.
		/// </summary>
		public bool IsPointInSurfaceBounds(int nodeIndex, int largestComponent, int leafTestResult, Vector2 point)
		{
			// Same axis table as the ray search, so the edges are projected exactly like the
			// point.
			int[] permutations = new int[18]
			{
				2, 1, 0, 1, 2, 0, 0, 2, 1, 2,
				0, 1, 1, 0, 2, 0, 1, 2
			};
			int edgeIndex = surfaces[nodeIndex].first_edge;
			do
			{
				edges_block edge = edges[edgeIndex];
				Vector3 startWS = vertices[(edge.right_surface == nodeIndex) ? edge.end_vertex : edge.start_vertex].point.ToVector3();
				Vector3 endWS = vertices[(edge.right_surface == nodeIndex) ? edge.start_vertex : edge.end_vertex].point.ToVector3();
				Vector2 start = new Vector2(startWS[permutations[3 * (leafTestResult + 2 * largestComponent)]], startWS[permutations[3 * (leafTestResult + 2 * largestComponent) + 1]]);
				Vector2 end = new Vector2(endWS[permutations[3 * (leafTestResult + 2 * largestComponent)]], endWS[permutations[3 * (leafTestResult + 2 * largestComponent) + 1]]);
				float d1 = (end.Y - start.Y) * (point.X - start.X);
				float d2 = (end.X - start.X) * (point.Y - start.Y);
				if (d1 - d2 > 0f)
				{
					return false;
				}
				edgeIndex = ((edge.right_surface == nodeIndex) ? edge.reverse_edge : edge.forward_edge);
			}
			while (edgeIndex != surfaces[nodeIndex].first_edge);
			return true;
		}

		/// <summary>
		/// Casts a ray from point along direction over the parametric range 0 to maxDistance,
		/// starting at node 0, and fills result on a hit. result.distance is seeded with the range
		/// end because the traversal uses it to stop searching past the best hit.
		/// </summary>
		public bool DoHitTest(CollisionBspHitTestFlags flags, Vector3 point, Vector3 direction, float maxDistance, bsp_collision_test_result result)
		{
			// A last leaf kind of 0 matches none of the leaf transition cases, so the leaf
			// containing the ray start is never tested for a hit.
			bsp_collision_test_args args = new bsp_collision_test_args
			{
				flags = flags,
				point = point,
				direction = direction,
				result = result,
				last_leaf_index = -1,
				last_leaf_flags = 0,
				last_plane_index = -1
			};
			result.distance = Math.Max(0f, maxDistance);
			if (maxDistance < 0f)
			{
				maxDistance = Math.Min(1f, maxDistance);
			}
			return DoHitTest(args, 0, 0f, maxDistance);
		}

		protected bool DoHitTest(bsp_collision_test_args args, int nodeIndex, float distanceMin, float distanceMax)
		{
			return DoHitTestInternal(args, nodeIndex, distanceMin, distanceMax);
		}

		/// <summary>
		/// Clips the segment [distanceMin, distanceMax] against each node plane. distance is the
		/// origin's signed distance from the plane, and directionDistance is how fast that distance
		/// changes along the ray.
		/// </summary>
		protected bool DoHitTestInternal(bsp_collision_test_args args, int nodeIndex, float distanceMin, float distanceMax)
		{
			while ((nodeIndex & 8388608) == 0)
			{
				bsp3d_nodes_block bsp3DNode = bsp3d_nodes[nodeIndex & 0x7FFFFF];
				planes_block plane = planes[bsp3DNode.plane];
				float distance = args.point.X * plane.plane.i + args.point.Y * plane.plane.j + args.point.Z * plane.plane.k - plane.plane.d;
				float directionDistance = args.direction.X * plane.plane.i + args.direction.Y * plane.plane.j + args.direction.Z * plane.plane.k;
				bool distanceMinPositive = directionDistance * distanceMin + distance >= 0f;
				bool distanceMaxPositive = directionDistance * distanceMax + distance >= 0f;
				// The sides differ only when the segment crosses the plane, which means
				// directionDistance is non-zero, so the divisions below are defined. The crossing
				// lies at t = −distance / directionDistance; for example, distance −2 and rate 4
				// give t = 0.5.
				if (distanceMinPositive != distanceMaxPositive)
				{
					int newNode = 0;
					// The near child is the one holding distanceMin: with a positive rate the ray
					// starts behind the plane, so the back child comes first.
					if (directionDistance > 0f)
					{
						newNode = (int)bsp3DNode.back_child | (int)bsp3DNode.back_child_flags << 16;
					}
					else
					{
						newNode = (int)bsp3DNode.front_child | (int)bsp3DNode.front_child_flags << 16;
					}
					// Recurse into the near side over [distanceMin, crossing]; any hit there is
					// closer than anything beyond, so it ends the query.
					if (DoHitTest(args, newNode, distanceMin, 0f - distance / directionDistance))
					{
						return true;
					}
					// If the crossing lies at or past the current best distance, nothing on the
					// far side can be nearer.
					if (0f - distance / directionDistance >= args.result.distance)
					{
						return false;
					}
					// Continue on the far side from the crossing and remember this plane, which
					// the leaf test below uses as the surface plane.
					args.last_plane_index = bsp3DNode.plane;
					distanceMin = 0f - distance / directionDistance;
					distanceMinPositive = directionDistance > 0f;
				}
				if (!distanceMinPositive)
				{
					nodeIndex = (int)bsp3DNode.back_child | (int)bsp3DNode.back_child_flags << 16;
				}
				else
				{
					nodeIndex = (int)bsp3DNode.front_child | (int)bsp3DNode.front_child_flags << 16;
				}
			}
			// Node kinds: 3 for the -1 node, 1 for a leaf without double-sided surfaces, 2 for a
			// leaf with them.
			int leafFlags = 3;
			if (nodeIndex != -1)
			{
				leaves_block leaf = leaves[nodeIndex & 0x7FFFFF];
				leafFlags = (leaf.flags.HasFlag(leaves_block.b_flags.contains_double_sided_surfaces) ? 1 : 0) + 1;
			}
			// 0xFFFFFF means no leaf is tested at this transition.
			int leafIndex = 16777215;
			bool bTestBreakableSurfaces = false;
			// Leaving a leaf for the -1 node: test the leaf just left when front-facing hits are
			// requested.
			if (args.flags.HasFlag(CollisionBspHitTestFlags.FrontFacingSurfaces) && (args.last_leaf_flags == 1 || args.last_leaf_flags == 2) && leafFlags == 3)
			{
				leafIndex = args.last_leaf_index;
			}
			else if (args.flags.HasFlag(CollisionBspHitTestFlags.BackFacingSurfaces) && args.last_leaf_flags == 3 && (leafFlags == 1 || leafFlags == 2))
			{
				leafIndex = nodeIndex & 0x7FFFFF;
			}
			else if (!args.flags.HasFlag(CollisionBspHitTestFlags.IgnoreTwoSidedSurfacs) && args.last_leaf_flags == 2 && leafFlags == 2)
			{
				bTestBreakableSurfaces = true;
				if (!args.flags.HasFlag(CollisionBspHitTestFlags.FrontFacingSurfaces))
				{
					leafIndex = nodeIndex & 0x7FFFFF;
				}
				else
				{
					leafIndex = args.last_leaf_index;
				}
			}
			if (leafIndex != 16777215)
			{
				// The surface is searched at distanceMin, the point where the ray crossed
				// last_plane_index.
				int surfaceIndex = FindNodeFromPointAndDirection(args.point, args.direction, leafIndex, args.last_plane_index, distanceMin, bTestBreakableSurfaces, out var hitPosition);
				if (surfaceIndex != -1)
				{
					surfaces_block surface = surfaces[surfaceIndex];
					bool isInvisible = surface.flags.HasFlag(surfaces_block.b_flags.invisible);
					bool isBreakable = surface.flags.HasFlag(surfaces_block.b_flags.breakable);
					// Each ignore flag rejects only surfaces with the matching property; a
					// rejected surface lets the traversal continue.
					if ((!isInvisible || !args.flags.HasFlag(CollisionBspHitTestFlags.IgnoreInvisibleSurfaces)) && (!isBreakable || !args.flags.HasFlag(CollisionBspHitTestFlags.IgnoreBreakableSurfaces)) && (surface.material != -1 || !args.flags.HasFlag(CollisionBspHitTestFlags.IgnoreNullMaterialSurfaces)))
					{
						args.result.hit_position = hitPosition;
						// Lowering distance here also tightens the cutoff checked after each
						// recursive call.
						args.result.distance = distanceMin;
						args.result.plane_hit = planes[args.last_plane_index];
						args.result.leaf_index = leafIndex;
						args.result.surface_index = surfaceIndex;
						args.result.plane_index = surface.plane;
						args.result.surface_flags = (byte)surface.flags;
						args.result.breakable_surface = surface.breakable_surface;
						args.result.surface_material = surface.material;
						return true;
					}
				}
			}
			// The -1 node is not recorded in the leaf list.
			if (nodeIndex != -1)
			{
				if (args.result.leaf_nodes_hit < 256)
				{
					args.result.leaf_nodes[args.result.leaf_nodes_hit++] = nodeIndex & 0x7FFFFF;
				}
				else
				{
					args.result.leaf_nodes[255] = nodeIndex & 0x7FFFFF;
				}
			}
			// Store this node as the previous one for the next transition; the traversal order
			// makes it the node the ray just left.
			args.last_leaf_index = nodeIndex & 0x7FFFFF;
			args.last_leaf_flags = leafFlags;
			return false;
		}
	
	}
}
