/*
 * Holds the upgrade chances used when placing a character as a fixed-layout tag block: three
 * upgrade tiers (few, normal and many), each with one float per difficulty (easy, normal, heroic,
 * legendary). The attributes supply the editor labels and the block's definition values, and the
 * class has no methods or checks.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags;

[TagBlockDefinition(0x34, 0x34, 0x34, 0, 0x4, 0x1)]
public class character_placement_block
{
    /// <summary>
    /// The twelve floats run tier by tier, each tier in difficulty order. The markup gives no unit
    /// or range for any of them.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "few upgrade chance (easy)", "", "", "")]
    public float few_upgrade_chance__easy;

    [EditorMarkUp(EditorMarkUpFlags.None, "few upgrade chance (normal)", "", "", "")]
    public float few_upgrade_chance__normal;

    [EditorMarkUp(EditorMarkUpFlags.None, "few upgrade chance (heroic)", "", "", "")]
    public float few_upgrade_chance__heroic;

    [EditorMarkUp(EditorMarkUpFlags.None, "few upgrade chance (legendary)", "", "", "")]
    public float few_upgrade_chance__legendary;

    [EditorMarkUp(EditorMarkUpFlags.None, "normal upgrade chance (easy)", "", "", "")]
    public float normal_upgrade_chance__easy;

    [EditorMarkUp(EditorMarkUpFlags.None, "normal upgrade chance (normal)", "", "", "")]
    public float normal_upgrade_chance__normal;

    [EditorMarkUp(EditorMarkUpFlags.None, "normal upgrade chance (heroic)", "", "", "")]
    public float normal_upgrade_chance__heroic;

    [EditorMarkUp(EditorMarkUpFlags.None, "normal upgrade chance (legendary)", "", "", "")]
    public float normal_upgrade_chance__legendary;

    [EditorMarkUp(EditorMarkUpFlags.None, "many upgrade chance (easy)", "", "", "")]
    public float many_upgrade_chance__easy;

    [EditorMarkUp(EditorMarkUpFlags.None, "many upgrade chance (normal)", "", "", "")]
    public float many_upgrade_chance__normal;

    [EditorMarkUp(EditorMarkUpFlags.None, "many upgrade chance (heroic)", "", "", "")]
    public float many_upgrade_chance__heroic;

    [EditorMarkUp(EditorMarkUpFlags.None, "many upgrade chance (legendary)", "", "", "")]
    public float many_upgrade_chance__legendary;

    /// <summary>
    /// Twelve 4-byte floats make 0x30 bytes, and these 4 bytes bring the total to 0x34, the value
    /// repeated in TagBlockDefinition. Adding, removing or resizing a field breaks that match.
    /// </summary>
    [Padding(PaddingType.Padding, 0x4)]
    public byte[] _padding0 = new byte[0x4];
}
