/*
 * Describes one skeleton node: byte-sized model and joint flag sets, geometric values, a name, and
 * three Int16 indices into the same animation_graph_node_block list. Those indices link nodes into
 * a tree as first-child and next-sibling links plus a parent back-link, each starting at -1.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(32, 156, 32, 1, 4, 255)]
    public class animation_graph_node_block
    {
        /// <summary>
        /// Backed by a byte with six bits from 1 to 32 defined; the model_flags field that uses it
        /// is ReadOnly in the editor.
        /// </summary>
        [Flags()]
        public enum b_model_flags :
            byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "primary model", "", "", "")]
            primary_model = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "secondary model", "", "", "")]
            secondary_model = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "local root", "", "", "")]
            local_root = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "left hand", "", "", "")]
            left_hand = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "right hand", "", "", "")]
            right_hand = 16,
            [EditorMarkUp(EditorMarkUpFlags.None, "left arm member", "", "", "")]
            left_arm_member = 32,
        }

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "model flags", "", "", "")]
        public b_model_flags model_flags;

        /// <summary>
        /// Three joint kinds as bits 1, 2 and 4; since the enum is Flags a value can hold more than
        /// one, and unlike model_flags this field is editable.
        /// </summary>
        [Flags()]
        public enum b_node_joint_flags :
            byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "ball-socket", "", "", "")]
            ball_socket = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "hinge", "", "", "")]
            hinge = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "no movement", "", "", "")]
            no_movement = 4,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "node joint flags", "", "", "")]
        public b_node_joint_flags node_joint_flags;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "base vector", "", "", "")]
        public RealVector3d base_vector;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "vector range", "", "", "")]
        public Single vector_range;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "z_pos", "", "", "")]
        public Single z_pos;

        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
        public string_id name = (string_id)0;

        /// <summary>
        /// To visit a node's children, start at first_child_node_index and follow
        /// next_sibling_node_index from each child; parent_node_index leads back up. Each defaults
        /// to -1, which no zero-based position can equal.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "next sibling node index", "", "", "")]
        [BlockIndex("animation_graph_node_block")]
        public Int16 next_sibling_node_index = -1;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "first child node index", "", "", "")]
        [BlockIndex("animation_graph_node_block")]
        public Int16 first_child_node_index = -1;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "parent node index", "", "", "")]
        [BlockIndex("animation_graph_node_block")]
        public Int16 parent_node_index = -1;
    }
}
