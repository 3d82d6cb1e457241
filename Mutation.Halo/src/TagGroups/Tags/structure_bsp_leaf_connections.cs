/*
 * Describes leaf and leaf-connection geometry. Each map leaf holds a list of faces and a list of
 * int connection indices, and each face holds a node index and a list of 3D vertices. Separate
 * connection entries pair a plane index with back and front leaf indices, an area and their own
 * vertex list. The indices are plain ints, so nothing in these types checks that they stay in
 * range of the lists they refer to.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(16, 16, 24, 0, 4, 65536)]
    public class global_map_leaf_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"faces")]
        public tag_block<map_leaf_face_block> faces = new tag_block<map_leaf_face_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"connection indices")]
        public tag_block<map_leaf_connection_index_block> connection_indices = new tag_block<map_leaf_connection_index_block>();
    }

    [TagBlockDefinition(12, 12, 16, 0, 4, 512)]
    public class map_leaf_face_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"node index")]
        public int node_index;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"vertices")]
        public tag_block<map_leaf_face_vertex_block> vertices = new tag_block<map_leaf_face_vertex_block>();
    }

    /// <summary>
    /// Same layout as leaf_connection_vertex_block below, a single point, but kept as a distinct
    /// type.
    /// </summary>
    [TagBlockDefinition(12, 12, 12, 0, 4, 64)]
    public class map_leaf_face_vertex_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"vertex")]
        public RealPoint3d vertex;
    }

    /// <summary>
    /// Wraps one int so that a list of connection indices can be a tag block of its own.
    /// </summary>
    [TagBlockDefinition(4, 4, 4, 0, 4, 512)]
    public class map_leaf_connection_index_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"connection index")]
        public int connection_index;
    }

    [TagBlockDefinition(24, 24, 28, 0, 4, 524288)]
    public class global_leaf_connection_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"plane index")]
        public int plane_index;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"back leaf index")]
        public int back_leaf_index;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"front leaf index")]
        public int front_leaf_index;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"area")]
        public float area;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"vertices")]
        public tag_block<leaf_connection_vertex_block> vertices = new tag_block<leaf_connection_vertex_block>();
    }

    [TagBlockDefinition(12, 12, 12, 0, 4, 64)]
    public class leaf_connection_vertex_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"vertex")]
        public RealPoint3d vertex;
    }
}
