/*
 * A lightmap data entry of a structure BSP whose only field is a reference to a bitm bitmap tag.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(8, 8, 16, 0, 4, 128)]
    public class structure_bsp_lightmap_data_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None,"bitmap group"), TagReference("bitm")]
        public TagReference bitmap_group = new TagReference();
    }
}
