/*
 * Describes an environment object reference: a flags word, a sector range, and two child blocks
 * holding per-bsp references and node records. In the editor, everything except the flags is
 * read-only.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(28, 28, 36, 1, 4, 2000)] // size = 28, 4 bit align
    public class environment_object_refs
    {
                [EditorMarkUp(EditorMarkUpFlags.None, "flags")]
        public b_flags flags;
        /// <summary>
        /// Pads the 2-byte flags so first_sector starts 4 bytes in; the scalars total 2+2+4+4 = 12
        /// bytes, leaving 16 of the declared 28 for the two tag_block fields.
        /// </summary>
        [Padding(PaddingType.Padding, 2)] public byte[] _padding0 = new byte[2];
                [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "first sector")]
        public int first_sector;
                [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "last sector")]
        public int last_sector;
                [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bsps")]
        public tag_block<environment_object_bsp_refs> bsps = new tag_block<environment_object_bsp_refs>();
                [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "nodes")]
        public tag_block<environment_object_nodes> nodes = new tag_block<environment_object_nodes>();
        /// <summary>
        /// Only mobile (value 1) is defined on the 16-bit flags word; the other fifteen bits have
        /// no names.
        /// </summary>
        [System.Flags]
        public enum b_flags:short
        {
                        [EditorMarkUp(EditorMarkUpFlags.None, "mobile", "", "", "")]
            mobile = 1 << 0,
        }
    }
}
