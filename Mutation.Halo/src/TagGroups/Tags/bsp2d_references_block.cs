/*
 * Declares an entry type of two 16-bit values, labelled plane and bsp2d node, both marked with the
 * ReadOnly editor flag; the empty constructor leaves each at 0.
 */
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    #region classes

    [TagBlockDefinition(0x4, 0x4, 0x4, 0, 0x4, 0x20000)]
    public class bsp2d_references_block
    {
        #region constructors

        public bsp2d_references_block()
        {
        }

        #endregion

        #region fields

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "plane", "", "", "")]
        public short plane;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bsp2d node", "", "", "")]
        public short bsp2d_node;

        #endregion
    }

    #endregion
}
