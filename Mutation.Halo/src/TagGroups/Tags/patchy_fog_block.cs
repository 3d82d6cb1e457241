/*
 * Defines the patchy fog tag group, whose root instance holds float and bounds settings for
 * movement, noise and wind. Most fields carry a unit or range label such as "[0,1]", "seconds" or
 * "world units per second". Several also carry the tooltip "0 defaults to 1", which marks zero as
 * a request for the default value. The tail of the class is laid out in order as explanation
 * headings, padding marked Useless and a bitmap reference for the noise map. That makes the order
 * of the fields after the wind constants part of the block's shape.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagGroupDefinition(80, 80, 88, 0, "fpch", "", "patchy_fog")]
	[TagBlockDefinition(80, 80, 88, 0, 4, 1)]
	public class patchy_fog_block : TagInstance
	{
		/// <summary>
		/// Unlike the other flag enums here, this one is short-backed, and padding of 2 bytes
		/// follows it.
		/// </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "separate layer depths", "", "", "")]
			separate_layer_depths = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "sort behind transparents", "", "", "")]
			sort_behind_transparents = 2
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		/// <summary>
		/// The rotation, strafing and zoom multipliers are each labeled with the range 0 to 1 as
		/// their unit text. No check in this type enforces that range.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "rotation multiplier", "[0,1]", "", "")]
		public float rotation_multiplier;

		[EditorMarkUp(EditorMarkUpFlags.None, "strafing multiplier", "[0,1]", "", "")]
		public float strafing_multiplier;

		[EditorMarkUp(EditorMarkUpFlags.None, "zoom multiplier", "[0,1]", "", "")]
		public float zoom_multiplier;

		/// <summary>
		/// The tooltip says that a value of zero is read as 1. So a noise map scale of 0 acts the
		/// same as a scale of 1.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "noise map scale", "", "0 defaults to 1", "")]
		public float noise_map_scale;

		[EditorMarkUp(EditorMarkUpFlags.None, "noise vertical scale forward", "", "0 defaults to 1", "")]
		public float noise_vertical_scale_forward;

		[EditorMarkUp(EditorMarkUpFlags.None, "noise vertical scale up", "", "0 defaults to 1", "")]
		public float noise_vertical_scale_up;

		[EditorMarkUp(EditorMarkUpFlags.None, "noise opacity scale up", "", "0 defaults to 1", "")]
		public float noise_opacity_scale_up;

		[EditorMarkUp(EditorMarkUpFlags.None, "animation period", "seconds", "", "")]
		public float animation_period;

		/// <summary>
		/// Wind velocity and wind period are bounds values, not single floats. Only the period
		/// carries the "0 defaults to 1" tooltip.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "wind velocity", "world units per second", "", "")]
		public RealBounds wind_velocity;

		[EditorMarkUp(EditorMarkUpFlags.None, "wind period", "seconds", "0 defaults to 1", "")]
		public RealBounds wind_period;

		[EditorMarkUp(EditorMarkUpFlags.None, "wind acceleration weight", "[0,1]", "", "")]
		public float wind_acceleration_weight;

		[EditorMarkUp(EditorMarkUpFlags.None, "wind perpendicular weight", "[0,1]", "", "")]
		public float wind_perpendicular_weight;

		/// <summary>
		/// The three wind constant velocity components are stored as separate floats, not as one
		/// vector value.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "wind constant velocity x", "world units per second", "", "")]
		public float wind_constant_velocity_x;

		[EditorMarkUp(EditorMarkUpFlags.None, "wind constant velocity y", "world units per second", "", "")]
		public float wind_constant_velocity_y;

		[EditorMarkUp(EditorMarkUpFlags.None, "wind constant velocity z", "world units per second", "", "")]
		public float wind_constant_velocity_z;

		/// <summary>
		/// This explanation stores the warning about separate layer depths as editor text. It does
		/// not change any flag value.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("PATCHY FOG", "Use the separate_layer_depths flag carefully, it's expensive!");

		/// <summary>
		/// The padding fields in the rest of this class use PaddingType.Useless, while the earlier
		/// field uses PaddingType.Padding.
		/// </summary>
		[Padding(PaddingType.Useless, 60)]
		public byte[] _padding1 = new byte[60];

		public Explanation _explanationField1 = new Explanation("MOVEMENT MODIFIERS", "");

		[Padding(PaddingType.Useless, 32)]
		public byte[] _padding2 = new byte[32];

		public Explanation _explanationField2 = new Explanation("NOISE MAP", "");

		/// <summary>
		/// The reference carries the group code "bitm", so only tags of that group fit here.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "noise map", "", "", "")]
		[TagReference("bitm")]
		public TagReference noise_map = new TagReference();

		[Padding(PaddingType.Useless, 20)]
		public byte[] _padding3 = new byte[20];

		public Explanation _explanationField3 = new Explanation("ANIMATION", "");

		[Padding(PaddingType.Useless, 4)]
		public byte[] _padding4 = new byte[4];

		/// <summary>
		/// Two Useless padding arrays of 4 and 20 bytes close the block, right after the animation
		/// heading.
		/// </summary>
		[Padding(PaddingType.Useless, 20)]
		public byte[] _padding5 = new byte[20];
	}
}
