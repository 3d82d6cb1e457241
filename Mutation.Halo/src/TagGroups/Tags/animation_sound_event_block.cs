/*
 * Records one sound event: the frame it occurs on, an Int16 index into
 * animation_graph_sound_reference_block that starts at -1, and a marker name string_id set from an
 * explicit cast of 0.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(8, 132, 8, 0, 4, 512)]
    public class animation_sound_event_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "frame", "", "", "")]
        public Int16 frame;

        [EditorMarkUp(EditorMarkUpFlags.None, "sound", "", "", "")]
        [BlockIndex("animation_graph_sound_reference_block")]
        public Int16 sound = -1;

        [EditorMarkUp(EditorMarkUpFlags.None, "marker name", "", "", "")]
        public string_id marker_name = (string_id)0;
    }
}
