/*
 * Holds a 4-bit mask over the R, G, B and A channels of a shader state, followed by 2 bytes of
 * padding.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(4, 4, 4, 0, 4, 1)]
	public class shader_state_channels_state_block
	{
		/// <summary>
		/// R = 1, G = 2, B = 4, A = 8; all four channels together are 15, and 0 leaves every
		/// channel unset.
		/// </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "R", "", "", "")]
			r = 1 << 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "G", "", "", "")]
			g = 1 << 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "B", "", "", "")]
			b = 1 << 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "A", "", "", "")]
			a = 1 << 3,
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
	}
}
