/*
 * Describes one campaign level entry for menus: campaign and map ids, a reference limited to
 * bitm-group tags, then two skipped byte runs.
 */
using System.Linq;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(2896, 2896, 2904, 0, 4, 20u)]
    public class global_ui_campaign_level_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "campaign id", "", "", "")]
        public int campaign_id;
        [EditorMarkUp(EditorMarkUpFlags.None, "map id", "", "", "")]
        public int map_id;
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "bitmap", "", "", "")]
        [TagReference("bitm")]
        public FieldTypes.TagReference bitmap = new FieldTypes.TagReference();
        /// <summary>
        /// The two Skip runs, 576 and 2304 bytes, cover 2880 bytes after the bitmap reference.
        /// </summary>
        [Padding(PaddingType.Skip, 576)]
        public byte[] _padding0 = new byte[576];
        [Padding(PaddingType.Skip, 2304)]
        public byte[] _padding1 = new byte[2304];
    }
}
