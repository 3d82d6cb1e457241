/*
 * Describes one named device group: a name that labels the element, a starting value with the
 * range text [0,1], and option bits, each labelled for the editor by its EditorMarkUp attribute.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(40, 40, 40, 0, 4, 128)]
    public class device_group_block
    {
        #region Types
        [Flags]
        public enum b_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "can change only once", "", "", "")]
            can_change_only_once = 0x1u,
        }
        #endregion

        #region Fields
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
        public String32 name;
        [EditorMarkUp(EditorMarkUpFlags.None, "initial value", "[0,1]", "", "")]
        public float initial_value;
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;

        /// <summary>
        /// The array length matches the 12 in the Padding attribute; change both together.
        /// </summary>
        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding0 = new byte[12];
        #endregion
    }
}
