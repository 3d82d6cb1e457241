/*
 * Tag block element for the definition's overlays block. It holds a float time period in seconds,
 * input and range string ids that both start at zero, and a scalar function struct created at
 * construction.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(20, 268, 24, 0, 4, 1024)]
	public class shader_postprocess_overlay_new_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "time period in seconds", "", "", "")]
		public float time_period_in_seconds;

		[EditorMarkUp(EditorMarkUpFlags.None, "input name", "", "", "")]
		public string_id input_name = (string_id)0;

		[EditorMarkUp(EditorMarkUpFlags.None, "range name", "", "", "")]
		public string_id range_name = (string_id)0;

		[EditorMarkUp(EditorMarkUpFlags.None, "function", "", "", "")]
		[TagStruct("SCFN")]
		public scalar_function_struct_block function = new scalar_function_struct_block();
	}
}
