/*
 * Declares a light gel block carrying two mapping functions, labelled dx and dy in the editor.
 */
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(16, 16, 24, 0x0, 4, 1)]
	public class light_gel_animation_block
	{
		/// <summary>
		/// Both functions are allocated with the block, so a fresh instance has neither one null.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "dx", "", "", "")]
		[TagStruct("MAPP")]
		public mapping_function_block dx1 = new mapping_function_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "dy", "", "", "")]
		[TagStruct("MAPP")]
		public mapping_function_block dy1 = new mapping_function_block();

        public light_gel_animation_block() { }
    }
}
