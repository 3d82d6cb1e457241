/*
 * Names one texture-state constant and the string_id parameter that supplies it, followed by 2
 * bytes of padding.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(8, 132, 8, 0, 4, 10)]
	public class shader_texture_state_constant_block
	{
		/// <summary>
		/// Ten members numbered 0 to 9; the four bumpenv mat entries take 4 through 7 in the
		/// row-major order of their labels, from [0][0] = 4 up to [1][1] = 7.
		/// </summary>
		public enum e_constant : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "mipmap bias (value)", "", "", "")]
			mipmap_bias__value,
			[EditorMarkUp(EditorMarkUpFlags.None, "colorkey color", "", "", "")]
			colorkey_color,
			[EditorMarkUp(EditorMarkUpFlags.None, "border color", "", "", "")]
			border_color,
			[EditorMarkUp(EditorMarkUpFlags.None, "border alpha (value)", "", "", "")]
			border_alpha__value,
			[EditorMarkUp(EditorMarkUpFlags.None, "bumpenv mat[0][0]", "", "", "")]
			bumpenv_mat_0__0,
			[EditorMarkUp(EditorMarkUpFlags.None, "bumpenv mat[0][1]", "", "", "")]
			bumpenv_mat_0__1,
			[EditorMarkUp(EditorMarkUpFlags.None, "bumpenv mat[1][0]", "", "", "")]
			bumpenv_mat_1__0,
			[EditorMarkUp(EditorMarkUpFlags.None, "bumpenv mat[1][1]", "", "", "")]
			bumpenv_mat_1__1,
			[EditorMarkUp(EditorMarkUpFlags.None, "bumpenv lum scale (value)", "", "", "")]
			bumpenv_lum_scale__value,
			[EditorMarkUp(EditorMarkUpFlags.None, "bumpenv lum offset (value)", "", "", "")]
			bumpenv_lum_offset__value
		}

		/// <summary>
		/// Unlike the other fields in these blocks, this one is marked BlockName rather than None
		/// in its EditorMarkUp.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "constant", "", "", "")]
		public e_constant constant;

    /// <summary>
    /// Initialized from the integer 0, which relies on an implicit conversion to string_id.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "source parameter", "", "", "")]
    public string_id source_parameter = 0;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
	}
}
