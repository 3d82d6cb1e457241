/*
 * Pairs an Int16 node_index, read-only in the editor, with a set of component flags and an
 * orientation held as a nested quantized_orientation_struct_block created at construction.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(28, 28, 28, 0, 4, 255)]
    public class object_space_node_data_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node_index", "", "", "")]
        public Int16 node_index;

        /// <summary>
        /// Rotation, translation and scale are bits 1, 2 and 4, so any mix can be marked; all three
        /// set gives 7.
        /// </summary>
        [Flags()]
        public enum b_component_flags :
            Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "rotation", "", "", "")]
            rotation = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "translation", "", "", "")]
            translation = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "scale", "", "", "")]
            scale = 4,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "component flags", "", "", "")]
        public b_component_flags component_flags;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "orientation", "", "", "")]
        [TagStruct("qoSS")]
        public quantized_orientation_struct_block orientation = new quantized_orientation_struct_block();
    }
}
