/*
 * Each render info row is 4 bytes: a 16-bit bitmap index, an 8-bit palette index and one padding
 * byte.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(4, 4, 4, 0, 4, 1024)]
    public class lightmap_geometry_render_info_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "bitmap index", "", "", "")]
        public short bitmap_index;

        [EditorMarkUp(EditorMarkUpFlags.None, "palette index", "", "", "")]
        public byte palette_index;

        /// <summary>
        /// Brings the row from 3 bytes to the 4 in the block attribute.
        /// </summary>
        [Padding(PaddingType.Padding, 1)]
        public byte[] _padding0 = new byte[1];
    }
}
