/*
 * Holds per-channel sign flags and an ARGB border color for one texture stage, followed by 2 bytes
 * of padding.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(8, 8, 8, 0, 4, 1)]
	public class shader_texture_state_misc_state_block
	{
		/// <summary>
		/// One bit per channel, from R = 1 up to A = 8; marking R and A signed stores 9.
		/// </summary>
		[Flags]
		public enum b_component_sign_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "R signed", "", "", "")]
			r_signed = 1 << 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "G signed", "", "", "")]
			g_signed = 1 << 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "B signed", "", "", "")]
			b_signed = 1 << 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "A signed", "", "", "")]
			a_signed = 1 << 3,
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "component sign flags", "", "", "")]
		public b_component_sign_flags component_sign_flags;

    /// <summary>
    /// Typed ColorArgb, so it stores alpha along with RGB, unlike the ColorRgb colorkey color.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "border color", "", "", "")]
    public ColorArgb border_color;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
	}
}
