/*
 * Declares a named blend-screen entry that embeds one aiming-screen record, whose fields pair a
 * per-frame yaw or pitch step with a frame count for each of right, left, down and up. The aiming
 * struct is created at construction, so a new entry never holds a null one.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(28, 152, 28, 0, 4, 64)]
    public class animation_blend_screen_block
    {
        /// <summary>
        /// The explicit cast from 0 gives label its starting value; the BlockName markup picks it
        /// as the field that names each entry.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "label", "", "", "")]
        public string_id label = (string_id)0;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "aiming screen", "", "", "")]
        [TagStruct("aaim")]
        public animation_aiming_screen_struct_block aiming_screen = new animation_aiming_screen_struct_block();
    }

    [TagBlockDefinition(24, 24, 24, 0, 4, 1)]
    public class animation_aiming_screen_struct_block
    {
        /// <summary>
        /// Yaw comes as a float pair followed by an Int16 pair, and pitch repeats that pattern;
        /// each step goes with the count of the same direction, as right_yaw_per_frame with
        /// right_frame_count.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "right yaw per frame", "", "", "")]
        public Single right_yaw_per_frame;

        [EditorMarkUp(EditorMarkUpFlags.None, "left yaw per frame", "", "", "")]
        public Single left_yaw_per_frame;

        [EditorMarkUp(EditorMarkUpFlags.None, "right frame count", "", "", "")]
        public Int16 right_frame_count;

        [EditorMarkUp(EditorMarkUpFlags.None, "left frame count", "", "", "")]
        public Int16 left_frame_count;

        [EditorMarkUp(EditorMarkUpFlags.None, "down pitch per frame", "", "", "")]
        public Single down_pitch_per_frame;

        [EditorMarkUp(EditorMarkUpFlags.None, "up pitch per frame", "", "", "")]
        public Single up_pitch_per_frame;

        [EditorMarkUp(EditorMarkUpFlags.None, "down pitch frame count", "", "", "")]
        public Int16 down_pitch_frame_count;

        [EditorMarkUp(EditorMarkUpFlags.None, "up pitch frame count", "", "", "")]
        public Int16 up_pitch_frame_count;
    }
}
