/*
 * Declares a block that pairs a controller type with a nested block of parameters, with padding
 * after each of the two.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(20, 20, 24, 0, 4, 4)]
	public class particle_controller
	{
		/// <summary>
		/// The members have no explicit values, so physics is 0 and wind is 3 in the short-backed
		/// enum.
		/// </summary>
		public enum e_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "physics", "", "", "")]
			physics,
			[EditorMarkUp(EditorMarkUpFlags.None, "collider", "", "", "")]
			collider,
			[EditorMarkUp(EditorMarkUpFlags.None, "swarm", "", "", "")]
			swarm,
			[EditorMarkUp(EditorMarkUpFlags.None, "wind", "", "", "")]
			wind
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
		public e_type type;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		/// <summary>
		/// Each entry of this nested block pairs an integer parameter id with a scalar property
		/// struct.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "parameters", "", "", "")]
		public tag_block<particle_controller_parameters> parameters = new tag_block<particle_controller_parameters>();

		[Padding(PaddingType.Padding, 8)]
		public byte[] _padding1 = new byte[8];
	}
}
