/*
 * Records a typed frame event: an Int16-backed type saying what kind of event it is, and the frame
 * it falls on. The nested enum is a plain sequence, not flags, so one event carries exactly one
 * type.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(4, 4, 4, 0, 4, 512)]
    public class animation_frame_event_block
    {
        /// <summary>
        /// Values run 0 through 10 without gaps, and each carries its own editor label, which can
        /// differ from the identifier in case and spacing, as transition_a is shown as transition
        /// A.
        /// </summary>
        public enum e_type :
            Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "primary_keyframe", "", "", "")]
            primary_keyframe = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "secondary_keyframe", "", "", "")]
            secondary_keyframe = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "left_foot", "", "", "")]
            left_foot = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "right_foot", "", "", "")]
            right_foot = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "allow_interruption", "", "", "")]
            allow_interruption = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "transition A", "", "", "")]
            transition_a = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "transition B", "", "", "")]
            transition_b = 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "transition C", "", "", "")]
            transition_c = 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "transition D", "", "", "")]
            transition_d = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "both-feet shuffle", "", "", "")]
            both_feet_shuffle = 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "body impact", "", "", "")]
            body_impact = 10,
        }

        /// <summary>
        /// Neither field has an initializer, so a new event starts as type 0, primary_keyframe, at
        /// frame 0.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
        public e_type type;

        [EditorMarkUp(EditorMarkUpFlags.None, "frame", "", "", "")]
        public Int16 frame;
    }
}
