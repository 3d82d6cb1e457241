/*
 * Describes the pathfinding data stored per structure BSP: sectors, links, 2D BSP nodes, vertices,
 * object references and hints, with helpers over them. One helper casts a short collision ray to
 * find the AI sector under a point. Another walks the 2D node tree down to a leaf. A small struct
 * unpacks an index and count from one 16-bit value.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Tags;
using Mutation.Halo.TagGroups.Code;
using Mutation.Halo.TagGroups.Code.Misc;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(0x74, 0x74, 0x9C, 0, 4, 0x10)]
    public class pathfinding_data_block
    {
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "structure checksum", "", "", "")]
		public int structure_checksum;

		[EditorMarkUp(EditorMarkUpFlags.None, "sectors", "", "", "")]
		public tag_block<sector_block> sectors = new tag_block<sector_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "links", "", "", "")]
		public tag_block<sector_link_block> links = new tag_block<sector_link_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "refs", "", "", "")]
		public tag_block<ref_block> refs = new tag_block<ref_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "bsp2d nodes", "", "", "")]
		public tag_block<sector_bsp2d_nodes_block> bsp2d_nodes = new tag_block<sector_bsp2d_nodes_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "surface flags", "", "", "")]
		public tag_block<surface_flags_block> surface_flags = new tag_block<surface_flags_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "vertices", "", "", "")]
		public tag_block<sector_vertex_block> vertices = new tag_block<sector_vertex_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "object refs", "", "", "")]
		public tag_block<environment_object_refs> object_refs = new tag_block<environment_object_refs>();
		[EditorMarkUp(EditorMarkUpFlags.None, "pathfinding hints", "", "", "")]
		public tag_block<pathfinding_hints_block> pathfinding_hints = new tag_block<pathfinding_hints_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "instanced geometry refs", "", "", "")]
		public tag_block<instanced_geometry_reference_block> instanced_geometry_refs = new tag_block<instanced_geometry_reference_block>();
		[Padding(PaddingType.Padding, 0x20)]
		public byte[] _padding0 = new byte[0x20];
        [EditorMarkUp(EditorMarkUpFlags.None, "user-placed hints", "", "", "")]
        public tag_block<user_hint_block> user_placed_hints = new tag_block<user_hint_block>();

		/// <summary>
		/// Starts the ray half a unit along the normal and sweeps 4 units against it, ending 3.5
		/// units behind the surface. It tests BSP and instanced geometry. On a hit, the surface,
		/// instance and object are mapped to a sector, passing the same start point. With no hit it
		/// returns -1, and hitTestResult is still set either way.
		/// </summary>
		public int CalculateAiSectorIndex(scenario_structure_bsp_block bsp, SharpDX.Vector3 position, SharpDX.Vector3 normal, out CollisionHitTestResult hitTestResult)
		{
			hitTestResult = CollisionHitTest.DoHitTest(CollisionTestFlags.BspCollision | CollisionTestFlags.InstancedGeometryCollision | CollisionTestFlags.EvaluateBinarySTPlaneTests,
				bsp, position + normal * 0.5f, normal * -4.0f);

			if (hitTestResult.HitType != CollisionHitType.None)
				return bsp.CollisionSurfaceGetSector(hitTestResult.SurfaceIndex, hitTestResult.BspInstanceGeometryInstanceIndex, hitTestResult.ObjectDatum, -1, position + normal * 0.5f);

			return -1;
		}

		/// <summary>
		/// Does the same walk as the internal method and also writes the start node, the point and
		/// the resulting node to debug output.
		/// </summary>
		public int Find2dNodeFromPoint(int nodeIndex, SharpDX.Vector2 point)
		{
			int node = Find2dNodeFromPointInternal(nodeIndex, point);

			System.Diagnostics.Debug.WriteLine($"AiPathfindingFind2dNodeFromPoint: nodeIndex: {nodeIndex} point: {{ {point.X}, {point.Y} }} -> {node}");

			return node;
		}

		/// <summary>
		/// A start of -1 returns -1 at once.
		/// </summary>
		protected int Find2dNodeFromPointInternal(int nodeIndex, SharpDX.Vector2 point)
		{
			if (nodeIndex == -1)
				return -1;

			// Negative values other than -1 mark interior nodes. The walk ends on a non-negative
			// leaf value or on -1.
			while (nodeIndex < 0 && nodeIndex != -1)
			{
				// in theory, should never get beyond the bounds of the bsp2d_nodes block.
				var node = bsp2d_nodes[nodeIndex & 0x7FFFFFFF];
				// This is the signed distance from the node's 2D plane. A point on the plane, or
				// on its negative side, goes to the right child.
				float planeValue = node.plane.i * point.X + node.plane.j * point.Y - node.plane.d;

				if (planeValue <= 0)
					nodeIndex = node.right_child;
				else
					nodeIndex = node.left_child;
			}

			return nodeIndex;
		}
	}

	[TagBlockDefinition(2, 2, 2, 0, 4, 1)]
	public class tag_block_index_struct_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "block index data", "", "", "")]
		public short block_index_data;

		public int GetIndex()
		{
			// The low 9 bits give an index from 0 to 511. For example, 0x0A05 gives 5.
			return block_index_data & 0x1ff;
		}

		public int GetCount()
		{
			// Bits 9 to 15 give a count from 0 to 127. The mask drops sign extension, so 0x0A05
			// gives 5.
			return (block_index_data >> 0x9) & 0x7F;
		}
	}
}
