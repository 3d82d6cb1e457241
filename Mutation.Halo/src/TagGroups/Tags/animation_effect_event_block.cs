/*
 * Records one effect event: the frame it fires on and an Int16 block index into
 * animation_graph_effect_reference_block, which starts at -1 rather than at the first entry.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(4, 4, 4, 1, 4, 512)]
    public class animation_effect_event_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "frame", "", "", "")]
        public Int16 frame;

        [EditorMarkUp(EditorMarkUpFlags.None, "effect", "", "", "")]
        [BlockIndex("animation_graph_effect_reference_block")]
        public Int16 effect = -1;
    }
}
