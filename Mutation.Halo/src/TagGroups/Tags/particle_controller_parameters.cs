/*
 * Declares the block type of a particle controller's parameter list. Each entry pairs an integer
 * id with a "PRPS" scalar property struct.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(20, 20, 24, 0, 4, 9)]
	public class particle_controller_parameters
	{
		/// <summary>
		/// The id is a plain int, and nothing in this type restricts its range.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "parameter id", "", "", "")]
		public int parameter_id;

		[EditorMarkUp(EditorMarkUpFlags.None, "property", "", "", "")]
		[TagStruct("PRPS")]
		public particle_property_scalar_struct_new_block property = new particle_property_scalar_struct_new_block();
	}
}
