/*
 * Wraps a single mapping_function_block, embedded as a struct under the "MAPP" tag and shown in
 * the editor with the label function.
 */
using GameToolsDotNet.IO;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(8U, 8, 12U, 0, 4, 1U)]
	public class color_function_struct_block
	{
		public color_function_struct_block()
		{
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "function", "", "", "")]
		[TagStruct("MAPP")]
		public mapping_function_block function1 = new mapping_function_block();
	}
}
