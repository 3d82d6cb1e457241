/*
 * Describes one multiplayer color entry, which holds a single RealColorRgb color value.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags;

[TagBlockDefinition(12, 12, 12, 0, 4, 32)]
public class multiplayer_color_block
{
    [EditorMarkUp(EditorMarkUpFlags.None, "color", null, null, null)]
    public RealColorRgb color;
}
