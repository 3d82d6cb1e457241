/*
 * Wraps a single mapping function struct tagged "MAPP", the same struct type the sound effect
 * function block nests, so this block is that one nested struct and nothing else.
 */
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    #region Supporting Classes
    [TagBlockDefinition(8, 8, 12, 0, 4, 1)]
    public class scalar_function_struct_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "function", "", "", "")]
        [TagStruct("MAPP")]
        public mapping_function_block function1 = new mapping_function_block();
    }
    #endregion
}
