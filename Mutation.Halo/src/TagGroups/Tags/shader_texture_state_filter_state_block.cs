/*
 * Describes texture filtering for one stage: magnification, minification and mip filters, a float
 * mipmap bias, a maximum mip index and an anisotropy tap count, followed by 2 bytes of padding.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(16, 16, 16, 0, 4, 1)]
	public class shader_texture_state_filter_state_block
	{
		/// <summary>
		/// Shared by all three filter fields below; ordinals run none = 0, point_sampled = 1,
		/// linear = 2, anisotropic = 3, quincunx = 4, gaussian_cubic = 5.
		/// </summary>
		public enum e_mag_filter : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
			none,
			[EditorMarkUp(EditorMarkUpFlags.None, "point sampled", "", "", "")]
			point_sampled,
			[EditorMarkUp(EditorMarkUpFlags.None, "linear", "", "", "")]
			linear,
			[EditorMarkUp(EditorMarkUpFlags.None, "anisotropic", "", "", "")]
			anisotropic,
			[EditorMarkUp(EditorMarkUpFlags.None, "quincunx", "", "", "")]
			quincunx,
			[EditorMarkUp(EditorMarkUpFlags.None, "gaussian cubic", "", "", "")]
			gaussian_cubic
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "mag filter", "", "", "")]
		public e_mag_filter mag_filter;

		/// <summary>
		/// Typed with the magnification enum, so the min and mip filters take the same six values
		/// and change along with it.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "min filter", "", "", "")]
		public e_mag_filter min_filter;

		[EditorMarkUp(EditorMarkUpFlags.None, "mip filter", "", "", "")]
		public e_mag_filter mip_filter;

		[EditorMarkUp(EditorMarkUpFlags.None, "mipmap bias", "", "", "")]
		public float mipmap_bias;

		[EditorMarkUp(EditorMarkUpFlags.None, "max mipmap index", "", "0 means all mipmap levels are used", "")]
		public short max_mipmap_index;

		/// <summary>
		/// Names begin with an underscore because C# identifiers cannot start with a digit; stored
		/// values are 0 to 3, so 4-tap is 3.
		/// </summary>
		public enum e_anisotropy : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "non anisotropic", "", "", "")]
			non_anisotropic,
			[EditorMarkUp(EditorMarkUpFlags.None, "2-tap", "", "", "")]
			_2_tap,
			[EditorMarkUp(EditorMarkUpFlags.None, "3-tap", "", "", "")]
			_3_tap,
			[EditorMarkUp(EditorMarkUpFlags.None, "4-tap", "", "", "")]
			_4_tap
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "anisotropy", "", "", "")]
		public e_anisotropy anisotropy;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
	}
}
