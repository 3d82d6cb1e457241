/*
 * Describes a secondary zone set entry: an area type, two padding bytes, and a zone index and an
 * area index, both marked as block names and both starting at -1.
 */
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags;

[TagBlockDefinition(8, 8, 8, 1, 4, 32)]
public class secondary_zone_set_block
{
    public enum e_area_type : short
    {
        /// <summary>
        /// The spelling deault matches its editor label; as value 0, it is the default area type.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "deault", null, null, null)]
        deault,
        [EditorMarkUp(EditorMarkUpFlags.None, "search", null, null, null)]
        search,
        [EditorMarkUp(EditorMarkUpFlags.None, "goal", null, null, null)]
        goal
    }

    [EditorMarkUp(EditorMarkUpFlags.None, "area type", null, null, null)]
    public e_area_type area_type;

    [Padding(PaddingType.Padding, 2)]
    public byte[] _padding0 = new byte[2];

    [EditorMarkUp(EditorMarkUpFlags.BlockName, "zone", null, null, null)]
    [BlockIndex("zone_block", null, null)]
    public short zone = -1;

    /// <summary>
    /// Unlike zone, this index names no target block directly; it resolves the block through
    /// zone_set_block's AreaBlockIndexGetBlock.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.BlockName, "area", null, null, null)]
    [BlockIndex("", "Mutation.Halo.TagGroups.Tags.zone_set_block::AreaBlockIndexGetBlock", "Mutation.Halo.TagGroups.Attributes.BlockIndexAttribute::IsValidSourceBlockNotImplemented")]
    public short area = -1;
}
