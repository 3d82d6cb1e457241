/*
 * Each row holds one palette as a raw 1024-byte array. The Skip padding attribute covers 1024
 * bytes, which matches both the array length and the first three numbers on the block attribute.
 */
using System.Linq;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(1024, 1024, 1024, 0, 64, 128)]
    public class structure_lightmap_palette_color_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "pallet colors", "", "", "")]
        [Padding(PaddingType.Skip, 1024)]
        public byte[] pallet_colors = new byte[1024];
    }
}
