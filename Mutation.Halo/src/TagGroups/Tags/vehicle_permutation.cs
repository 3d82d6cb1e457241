/*
 * Declares one entry of a vehicle collection: a float weight, a reference marked with tag group
 * "vehi", and a variant name stored as a string_id.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(16, 140, 24, 0, 4, 32)]
	public class vehicle_permutation
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "weight", "", "relatively how likely this vehicle will be chosen", "")]
		public float weight;

		/// <summary>
		/// The only field here with the BlockName flag; the reference object is created in the
		/// initializer, so a new entry never holds null.
		/// </summary>
		[TagReference( "vehi")]
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "vehicle", "", "which vehicle to ", "")]
		public TagReference vehicle = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "variant name", "", "", "")]
		public string_id variant_name;
	}
}
