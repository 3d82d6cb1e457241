/*
 * Describes one dialogue response: flags, a response type, two read-only indices labelled as
 * coming from post-processing and import, and a vocalization name held as a string id.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    #region Supporting Classes
    [TagBlockDefinition(12, 136, 12, 0, 4, 20)]
    public class response_block
    {
        /// <summary>
        /// The flags combine bitwise: 0x01 is nonexclusive and 0x02 is trigger response, so a value
        /// of 3 sets both.
        /// </summary>
        [System.Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "nonexclusive", "", "", "")]
            nonexclusive = 0x01,
            [EditorMarkUp(EditorMarkUpFlags.None, "trigger response", "", "", "")]
            trigger_response = 0x02,
        }

        /// <summary>
        /// No explicit values are given, so they count up from 0: friend is 0, enemy 1, listener 2,
        /// joint 3 and peer 4.
        /// </summary>
        public enum e_response_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "friend", "", "", "")]
            friend,
            [EditorMarkUp(EditorMarkUpFlags.None, "enemy", "", "", "")]
            enemy,
            [EditorMarkUp(EditorMarkUpFlags.None, "listener", "", "", "")]
            listener,
            [EditorMarkUp(EditorMarkUpFlags.None, "joint", "", "", "")]
            joint,
            [EditorMarkUp(EditorMarkUpFlags.None, "peer", "", "", "")]
            peer,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        /// <summary>
        /// Read-only in the editor, and its label marks it as set during post-processing rather
        /// than typed in.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "vocalization index (post process)", "", "", "")]
        public short vocalization_index__post_process;
        [EditorMarkUp(EditorMarkUpFlags.None, "response type", "", "", "")]
        public e_response_type response_type;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "dialogue index (import)", "", "", "")]
        public short dialogue_index__import;
        /// <summary>
        /// Initialized by an explicit cast from the integer 0 to string_id.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "vocalization name", "", "", "")]
        public string_id vocalization_name = (string_id)0;
    }
    #endregion
}
