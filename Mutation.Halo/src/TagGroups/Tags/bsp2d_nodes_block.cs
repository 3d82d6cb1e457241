/*
 * Declares an entry type that pairs a RealPlane2d with two 16-bit child indices; all three fields
 * carry the ReadOnly editor flag rather than None, and the empty constructor leaves each at its
 * default.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    #region classes

    [TagBlockDefinition(0x10, 0x10, 0x10, 0, 0x10, 0x20000)]
    public class bsp2d_nodes_block
    {
        #region constructors

        public bsp2d_nodes_block()
        {
        }

        #endregion

        #region fields

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "plane", "", "", "")]
        public RealPlane2d plane;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "left child", "", "", "")]
        public Int16 left_child;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "right child", "", "", "")]
        public Int16 right_child;

        #endregion
    }

    #endregion
}
