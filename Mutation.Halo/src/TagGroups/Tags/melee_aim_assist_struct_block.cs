/*
 * Declares a melee aim-assist block of five floats: two magnetism limits, an unlabelled throttle
 * magnitude and two throttle settings. It ends with twelve bytes held in two Useless padding
 * arrays.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(20, 20, 20, 1, 4, 1)]
	public class melee_aim_assist_struct_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "magnetism angle", "degrees", "the maximum angle that magnetism works at full strength", "")]
		public float magnetism_angle;

		[EditorMarkUp(EditorMarkUpFlags.None, "magnetism range", "world units", "the maximum distance that magnetism works at full strength", "")]
		public float magnetism_range;

		[EditorMarkUp(EditorMarkUpFlags.None, "throttle magnitude", "", "", "")]
		public float throttle_magnitude;

		[EditorMarkUp(EditorMarkUpFlags.None, "throttle minimum distance", "", "", "")]
		public float throttle_minimum_distance;

		[EditorMarkUp(EditorMarkUpFlags.None, "throttle maximum adjustment angle", "degrees", "", "")]
		public float throttle_maximum_adjustment_angle;

		/// <summary>
		/// The five floats take 20 bytes, and these two arrays add 8 and 4 more; each array is
		/// allocated at the length its attribute declares.
		/// </summary>
		[Padding(PaddingType.Useless, 8)]
		public byte[] _padding0 = new byte[8];

		[Padding(PaddingType.Useless, 4)]
		public byte[] _padding1 = new byte[4];
	}
}
