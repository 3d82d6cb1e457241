/*
 * Stores a single render state as a byte index paired with an int value; together they take five
 * bytes, the same number that opens the definition attribute.
 */
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    #region Supporting Classes
    [TagBlockDefinition(5, 5, 5, 0, 4, 1024)]
    public class render_state_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "state index", "", "", "")]
        public byte state_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "state value", "", "", "")]
        public int state_value;
    }
    #endregion
}
