/*
 * Declares a light color block holding a single mapping function, labelled function in the editor
 * and allocated when the block is constructed.
 */
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(8, 8, 12, 0x0, 4, 1)]
	public class light_color_animation_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "function", "", "", "")]
		[TagStruct("MAPP")]
		public mapping_function_block function1 = new mapping_function_block();

        public light_color_animation_block() { }
    }
}
