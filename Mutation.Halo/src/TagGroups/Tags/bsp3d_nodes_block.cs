/*
 * Declares an entry type with a plane short and, for each of a back and a front child, a short
 * paired with a byte of flags. All five fields carry ReadOnly, and since no constructor is
 * written, C# supplies a parameterless one that leaves each field at 0.
 */
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    #region classes

    [TagBlockDefinition(0x8, 0x8, 0x8, 0, 0x8, 0x20000)]
    public class bsp3d_nodes_block
    {
        #region fields

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "plane", "", "", "")]
        public short plane;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "back child", "", "", "")]
        public short back_child;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "back child flags", "", "", "")]
        public byte back_child_flags;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "front child", "", "", "")]
        public short front_child;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "front child flags", "", "", "")]
        public byte front_child_flags;
        #endregion
    }

    #endregion
}
