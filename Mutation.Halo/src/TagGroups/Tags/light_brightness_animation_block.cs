/*
 * Declares a light block whose only content is one mapping function, created along with the block
 * so it is never null at construction.
 */
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(8, 8, 12, 0x0, 4, 1)]
	public class light_brightness_animation_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "function", "", "", "")]
		[TagStruct("MAPP")]
		public mapping_function_block function1 = new mapping_function_block();

        public light_brightness_animation_block() { }
    }
}
