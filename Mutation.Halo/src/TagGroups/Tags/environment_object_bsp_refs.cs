/*
 * Describes one fixed-size record tying an environment object to a bsp and a sector range, laid
 * out as three ints and a short.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(16, 16, 16, 1, 4, 1024)] // size = 16, 4 bit align
    public class environment_object_bsp_refs
    {
                [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bsp reference")]
        public int bsp_reference;
                [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "first sector")]
        public int first_sector;
                [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "last sector")]
        public int last_sector;
                [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node_index")]
        public short node_index;
        /// <summary>
        /// Two padding bytes bring 4+4+4+2 = 14 bytes up to the declared size of 16; without them
        /// the fields would fall short by two bytes.
        /// </summary>
        [Padding(PaddingType.Padding, 2)] public byte[] _padding0 = new byte[2];
    }
}
