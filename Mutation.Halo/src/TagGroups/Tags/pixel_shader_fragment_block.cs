/*
 * Declares one shader-fragment entry: a short switch parameter index followed by a nested index
 * struct, which the TagStruct attribute ties to the "shtb" struct type.
 */
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    #region Supporting Classes
    [TagBlockDefinition(4, 4, 4, 0, 4, 1024)]
    public class pixel_shader_fragment_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "switch parameter index", "", "", "")]
        public short switch_parameter_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "permutations index", "", "", "")]
        [TagStruct("shtb")]
        public tag_block_index_struct_block permutations_index = new tag_block_index_struct_block();
    }
    #endregion
}
