/*
 * Describes pixel rejection for one texture stage: an alpha-kill flag, a colorkey mode and an RGB
 * colorkey color, followed by two 2-byte padding fields.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(12, 12, 12, 0, 4, 1)]
	public class shader_texture_state_kill_state_block
	{
		/// <summary>
		/// Only bit 0 is defined, so the only nonzero value is 1.
		/// </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "alpha kill", "", "", "")]
			alpha_kill = 1 << 0,
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;

		/// <summary>
		/// disabled = 0, zero_alpha = 1, zero_argb = 2, kill = 3; a newly constructed block
		/// therefore has the colorkey disabled.
		/// </summary>
		public enum e_colorkey_mode : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "disabled", "", "", "")]
			disabled,
			[EditorMarkUp(EditorMarkUpFlags.None, "zero alpha", "", "", "")]
			zero_alpha,
			[EditorMarkUp(EditorMarkUpFlags.None, "zero ARGB", "", "", "")]
			zero_argb,
			[EditorMarkUp(EditorMarkUpFlags.None, "kill", "", "", "")]
			kill
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "colorkey mode", "", "", "")]
		public e_colorkey_mode colorkey_mode;

		/// <summary>
		/// Typed ColorRgb, unlike the ColorArgb used for the border and blend colors in the other
		/// blocks.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "colorkey color", "", "", "")]
		public ColorRgb colorkey_color;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding1 = new byte[2];
	}
}
