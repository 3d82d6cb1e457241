/*
 * Describes a HUD widget effect block and the function struct it embeds five times, each as a
 * class of public fields annotated for an editor. The outer block holds a short flag set and two
 * bytes of padding. After these come five hud_widget_effect_function_struct_block instances,
 * grouped under Explanation headings for scale, theta and offset. Each embedded struct pairs a
 * float period with two string_id names and a nested scalar_function_struct_block.
 */
using Mutation;
using Mutation.Halo;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

using System;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// As in the other block definitions, the third argument, 124, equals the Size note below.
	/// </summary>
	[TagBlockDefinition(104, 1344, 124, 0, 4, 1)]
	public class hud_widget_effect_block
	{
        #region flags
        /// <summary>
        /// These are short-backed flag bits: apply_scale is 1, apply_theta is 2 and apply_offset is
        /// 4, so all three together store 7.
        /// </summary>
        [Flags]
		public enum b_flags : short
		{
            [EditorMarkUp(EditorMarkUpFlags.None, "apply scale", "", "", "")]
            apply_scale = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "apply theta", "", "", "")]
            apply_theta = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "apply offset", "", "", "")]
            apply_offset = 1 << 2
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
        #endregion
        public Explanation _explanationField0 = new Explanation("WIDGET EFFECTS", "allow the scaling, rotation, and offsetting of widgets");
		/// <summary>
		/// The array length matches the attribute's count of 2, so changing either means changing
		/// the other.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		// horizontal and vertical scale
		public Explanation _explanationField1 = new Explanation("horizontal and vertical scale", "");

		/// <summary>
		/// The five your_mom fields are separate instances of one struct type, each created on
		/// construction so none starts null. Two sit under the scale heading, one under theta and
		/// two under offset.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "your mom", "", "", "")]
		[TagStruct("hwef")]
		public hud_widget_effect_function_struct_block your_mom = new hud_widget_effect_function_struct_block();
		
		[EditorMarkUp(EditorMarkUpFlags.None, "your mom", "", "", "")]
		[TagStruct("hwef")]
		public hud_widget_effect_function_struct_block your_mom1 = new hud_widget_effect_function_struct_block();
		// theta
		public Explanation _explanationField2 = new Explanation("theta", "");

		[EditorMarkUp(EditorMarkUpFlags.None, "your mom", "", "", "")]
		[TagStruct("hwef")]
		public hud_widget_effect_function_struct_block your_mom2 = new hud_widget_effect_function_struct_block();
		// horizontal and vertical offset
		public Explanation _explanationField3 = new Explanation("horizontal and vertical offset", "");

		[EditorMarkUp(EditorMarkUpFlags.None, "your mom", "", "", "")]
		[TagStruct("hwef")]
		public hud_widget_effect_function_struct_block your_mom3 = new hud_widget_effect_function_struct_block();
		
		[EditorMarkUp(EditorMarkUpFlags.None, "your mom", "", "", "")]
		[TagStruct("hwef")]
		public hud_widget_effect_function_struct_block your_mom4 = new hud_widget_effect_function_struct_block();
		// Size: 124
	}
	/// <summary>
	/// The third argument, 24, matches this struct's Size note.
	/// </summary>
	[TagBlockDefinition(20, 268, 24, 0, 4, 1)]
	public class hud_widget_effect_function_struct_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "time period in seconds", "", "", "")]
		public float time_period_in_seconds;
		
		[EditorMarkUp(EditorMarkUpFlags.None, "input name", "", "", "")]
		public string_id input_name = (string_id)0;
		
		[EditorMarkUp(EditorMarkUpFlags.None, "range name", "", "", "")]
		public string_id range_name = (string_id)0;
		
		/// <summary>
		/// The nested function struct is also allocated on construction, so a new instance starts
		/// with a non-null one.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "function", "", "", "")]
		[TagStruct("SCFN")]
		public scalar_function_struct_block function = new scalar_function_struct_block();
		// Size: 24
	}
}
