/*
 * Describes an alpha blend state as plain fields: a blend function, source and destination
 * factors, a constant ARGB blend color and four logic-op bits, followed by two 2-byte padding
 * fields. The enums are short-backed and labelled through EditorMarkUp, so the numbers stored for
 * them are their declaration-order ordinals.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(16, 16, 16, 0, 4, 1)]
	public class shader_state_alpha_blend_state_block
	{
		/// <summary>
		/// Ordinals run from add = 0 to logic_op = 7 in declaration order.
		/// </summary>
		public enum e_blend_function : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "add", "", "", "")]
			add,
			[EditorMarkUp(EditorMarkUpFlags.None, "subtract", "", "", "")]
			subtract,
			[EditorMarkUp(EditorMarkUpFlags.None, "reverse subtract", "", "", "")]
			reverse_subtract,
			[EditorMarkUp(EditorMarkUpFlags.None, "min", "", "", "")]
			min,
			[EditorMarkUp(EditorMarkUpFlags.None, "max", "", "", "")]
			max,
			[EditorMarkUp(EditorMarkUpFlags.None, "add signed", "", "", "")]
			add_signed,
			[EditorMarkUp(EditorMarkUpFlags.None, "reverse subtract signed", "", "", "")]
			reverse_subtract_signed,
			[EditorMarkUp(EditorMarkUpFlags.None, "logic-op", "", "", "")]
			logic_op
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "blend function", "", "", "")]
		public e_blend_function blend_function;

		/// <summary>
		/// Fifteen factors numbered 0 to 14, from zero = 0 to constant_alpha_inverse = 14.
		/// </summary>
		public enum e_blend_src_factor : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "zero", "", "", "")]
			zero,
			[EditorMarkUp(EditorMarkUpFlags.None, "one", "", "", "")]
			one,
			[EditorMarkUp(EditorMarkUpFlags.None, "srccolor", "", "", "")]
			srccolor,
			[EditorMarkUp(EditorMarkUpFlags.None, "srccolor inverse", "", "", "")]
			srccolor_inverse,
			[EditorMarkUp(EditorMarkUpFlags.None, "srcalpha", "", "", "")]
			srcalpha,
			[EditorMarkUp(EditorMarkUpFlags.None, "srcalpha inverse", "", "", "")]
			srcalpha_inverse,
			[EditorMarkUp(EditorMarkUpFlags.None, "dstcolor", "", "", "")]
			dstcolor,
			[EditorMarkUp(EditorMarkUpFlags.None, "dstcolor inverse", "", "", "")]
			dstcolor_inverse,
			[EditorMarkUp(EditorMarkUpFlags.None, "dstalpha", "", "", "")]
			dstalpha,
			[EditorMarkUp(EditorMarkUpFlags.None, "dstalpha inverse", "", "", "")]
			dstalpha_inverse,
			[EditorMarkUp(EditorMarkUpFlags.None, "srcalpha saturate", "", "", "")]
			srcalpha_saturate,
			[EditorMarkUp(EditorMarkUpFlags.None, "constant color", "", "", "")]
			constant_color,
			[EditorMarkUp(EditorMarkUpFlags.None, "constant color inverse", "", "", "")]
			constant_color_inverse,
			[EditorMarkUp(EditorMarkUpFlags.None, "constant alpha", "", "", "")]
			constant_alpha,
			[EditorMarkUp(EditorMarkUpFlags.None, "constant alpha inverse", "", "", "")]
			constant_alpha_inverse
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "blend src factor", "", "", "")]
		public e_blend_src_factor blend_src_factor;

		/// <summary>
		/// Reuses the source-factor enum, so both factors share one list of values and one
		/// numbering, and any change to that enum affects both fields.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "blend dst factor", "", "", "")]
		public e_blend_src_factor blend_dst_factor;

    [EditorMarkUp(EditorMarkUpFlags.None, "blend color", "", "", "")]
    public ColorArgb blend_color;

		/// <summary>
		/// Each of the four bits stands for one src/dst input pair named in its label, with values
		/// 1, 2, 4 and 8; setting src_0_dst_1 and src_1_dst_0 gives 6, and setting all four gives
		/// 15. [Flags] lets ToString print such combinations as comma-separated names.
		/// </summary>
		[Flags]
		public enum b_logic_op_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "src=0 dst=0", "", "", "")]
			src_0_dst_0 = 1 << 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "src=0 dst=1", "", "", "")]
			src_0_dst_1 = 1 << 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "src=1 dst=0", "", "", "")]
			src_1_dst_0 = 1 << 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "src=1 dst=1", "", "", "")]
			src_1_dst_1 = 1 << 3
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "logic-op flags", "", "", "")]
		public b_logic_op_flags logic_op_flags;

		/// <summary>
		/// Each padding array is created per instance with the 2-byte length named in its Padding
		/// attribute, so the field is never null on a new object.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding1 = new byte[2];
	}
}
