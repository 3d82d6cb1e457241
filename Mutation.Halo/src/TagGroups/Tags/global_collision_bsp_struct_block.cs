/*
 * Holds a collision tree as eight lists, each a tag_block of its own element type. Each list
 * starts as a new tag_block when the object is built, so none is null unless reassigned. Each
 * list's EditorMarkUp attribute marks it read-only and gives the label the editor shows.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(0x40, 0x40, 0x60, 2, 4, 1)]
    public class global_collision_bsp_struct_block
    {
        /// <summary>
        /// On every field the three trailing strings stay empty; only the flag and the label
        /// differ.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bsp3d nodes", "", "", "")] 
        public tag_block<bsp3d_nodes_block> bsp3d_nodes = new tag_block<bsp3d_nodes_block>(); 
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "planes", "", "", "")] 
        public tag_block<planes_block> planes = new tag_block<planes_block>(); 
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "leaves", "", "", "")] 
        public tag_block<leaves_block> leaves = new tag_block<leaves_block>(); 
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bsp2d references", "", "", "")] 
        public tag_block<bsp2d_references_block> bsp2d_references = new tag_block<bsp2d_references_block>(); 
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bsp2d nodes", "", "", "")] 
        public tag_block<bsp2d_nodes_block> bsp2d_nodes = new tag_block<bsp2d_nodes_block>(); 
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "surfaces", "", "", "")] 
        public tag_block<surfaces_block> surfaces = new tag_block<surfaces_block>(); 
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "edges", "", "", "")] 
        public tag_block<edges_block> edges = new tag_block<edges_block>(); 
        /// <summary>
        /// Vertices is the last of the eight lists; each new list needs both the attribute and the
        /// initializer to match the others.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "vertices", "", "", "")] 
        public tag_block<vertices_block> vertices = new tag_block<vertices_block>();
    }
}
