/*
 * Defines a block whose single entry is a String32 behavior name, marked in the editor as the
 * block name and read-only.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(0x20, 0x20, 0x20, 0x00, 0x04, 0xA0)]
    public class behavior_names_block
    {
        [EditorMarkUp(EditorMarkUpFlags.BlockName | EditorMarkUpFlags.ReadOnly, "behavior name", "", "", "")]
        public String32 behavior_name;
    }
}
