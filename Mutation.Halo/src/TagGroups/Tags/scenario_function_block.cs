/*
 * Describes one scenario function: a flags word, a periodic curve with an optional wobble, shaping
 * settings (square-wave threshold, step count, mapping, sawtooth repeat, bounds) and four indices
 * linking it to other entries of this same block type. Enum-typed fields fix the stored width, 4
 * bytes for the uint-backed flags and 2 bytes for each short-backed enum. Padding arrays between
 * and after the fields keep each later field at its fixed place.
 */
using System;
using System.Linq;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0x78, 0x78, 0x78, 0, 0x04, 0x20)]
	public class scenario_function_block
	{
		/// <summary>
		/// Because of [Flags] the bits combine: invert plus always active is 0b1010, which is 10,
		/// and a value of 0 sets none of them, which is also the default of the flags field.
		/// </summary>
		[Flags]
		public enum b_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "scripted", "", "the level script will set this value; the other settings here will be ignored.")]
			scripted = 0b1,
			[EditorMarkUp(EditorMarkUpFlags.None, "invert", "", "result of function is one minus actual result")]
			invert = 0b10,
			[EditorMarkUp(EditorMarkUpFlags.None, "additive", "")]
			additive = 0b100,
			[EditorMarkUp(EditorMarkUpFlags.None, "always active", "", "function does not deactivate when at or below lower bound")]
			always_active = 0b1000,
		}
		/// <summary>
		/// Members take implicit values from 0: clip is 0, clip and normalize 1, scale to fit 2, so
		/// an unset bounds_mode means clip.
		/// </summary>
		public enum e_bounds_mode : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "clip", "")]
			clip,
			[EditorMarkUp(EditorMarkUpFlags.None, "clip and normalize", "")]
			clip_and_normalize,
			[EditorMarkUp(EditorMarkUpFlags.None, "scale to fit", "")]
			scale_to_fit
		}
		/// <summary>
		/// Implicit values run from one = 0 to spark = 11, so a newly constructed block has both
		/// function and wobble_function set to one.
		/// </summary>
		public enum e_function : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "one", "")]
			one,
			[EditorMarkUp(EditorMarkUpFlags.None, "zero", "")]
			zero,
			[EditorMarkUp(EditorMarkUpFlags.None, "cosine", "")]
			cosine,
			[EditorMarkUp(EditorMarkUpFlags.None, "cosine (variable period)", "")]
			cosine__variable_period,
			[EditorMarkUp(EditorMarkUpFlags.None, "diagonal wave", "")]
			diagonal_wave,
			[EditorMarkUp(EditorMarkUpFlags.None, "diagonal wave (variable period)", "")]
			diagonal_wave__variable_period,
			[EditorMarkUp(EditorMarkUpFlags.None, "slide", "")]
			slide,
			[EditorMarkUp(EditorMarkUpFlags.None, "slide (variable period)", "")]
			slide__variable_period,
			[EditorMarkUp(EditorMarkUpFlags.None, "noise", "")]
			noise,
			[EditorMarkUp(EditorMarkUpFlags.None, "jitter", "")]
			jitter,
			[EditorMarkUp(EditorMarkUpFlags.None, "wander", "")]
			wander,
			[EditorMarkUp(EditorMarkUpFlags.None, "spark", "")]
			spark
		}
		/// <summary>
		/// Values run from linear = 0 to zero = 7; the default 0 of map_to therefore means linear.
		/// </summary>
		public enum e_map_to : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "linear", "")]
			linear,
			[EditorMarkUp(EditorMarkUpFlags.None, "early", "")]
			early,
			[EditorMarkUp(EditorMarkUpFlags.None, "very early", "")]
			very_early,
			[EditorMarkUp(EditorMarkUpFlags.None, "late", "")]
			late,
			[EditorMarkUp(EditorMarkUpFlags.None, "very late", "")]
			very_late,
			[EditorMarkUp(EditorMarkUpFlags.None, "cosine", "")]
			cosine,
			[EditorMarkUp(EditorMarkUpFlags.None, "one", "")]
			one,
			[EditorMarkUp(EditorMarkUpFlags.None, "zero", "")]
			zero
		}
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "")]
		public b_flags flags;

		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "")]
		public String32 name;

		[EditorMarkUp(EditorMarkUpFlags.None, "period", "seconds", "this is the period for the above function (lower values make the function oscillate quickly, higher values make it oscillate slowly)")]
		public float period;

		/// <summary>
		/// function and wobble_function share e_function, so the main curve and the wobble curve
		/// can each pick any of the twelve shapes.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "function", "", "")]
		public e_function function;

		[EditorMarkUp(EditorMarkUpFlags.None, "wobble function", "", "the curve used for the wobble")]
		public e_function wobble_function;

		[EditorMarkUp(EditorMarkUpFlags.None, "wobble period", "seconds", "the length of time it takes for the magnitude of this function to complete a wobble")]
		public float wobble_period;

		[EditorMarkUp(EditorMarkUpFlags.None, "wobble magnitude", "percent", "the amount of random wobble in the magnitude")]
		public float wobble_magnitude;

		[EditorMarkUp(EditorMarkUpFlags.None, "square wave threshold", "", "if non-zero, all values above the square wave threshold are snapped to 1.0, and all values below it are snapped to 0.0 to create a square wave.")]
		public float square_wave_threshold;

		[EditorMarkUp(EditorMarkUpFlags.None, "step count", "", "the number of discrete values to snap to (e.g., a step count of 5 would snap the function to 0.00,0.25,0.50,0.75 or 1.00)")]
		public Int16 step_count;

		[EditorMarkUp(EditorMarkUpFlags.None, "map to", "", "")]
		public e_map_to map_to;

		[EditorMarkUp(EditorMarkUpFlags.None, "sawtooth count", "", "the number of times this function should repeat (e.g., a sawtooth count of 5 would give the function a value of 1.0 at each of 0.25,0.50,0.75 as well as at 1.0")]
		public Int16 sawtooth_count;

		[EditorMarkUp(EditorMarkUpFlags.None, "bounds mode", "", "controls how the bounds, below, are used")]
		public e_bounds_mode bounds_mode;

		[EditorMarkUp(EditorMarkUpFlags.None, "bounds", "", "")]
		public RealFractionBounds bounds;

		/// <summary>
		/// The three scale indices and turn_off_with all point back into scenario_function_block,
		/// so one function can depend on another entry of the same list; each starts at -1 rather
		/// than 0 so a new entry does not point at the first function.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "scale period by", "", "multiply this function by the above period")]
		[BlockIndex("scenario_function_block", null, null)]
		public Int16 scale_period_by = -1;

		[EditorMarkUp(EditorMarkUpFlags.None, "scale function by", "", "multiply this function by the result of the above function")]
		[BlockIndex("scenario_function_block", null, null)]
		public Int16 scale_function_by = -1;

		/// <summary>
		/// Two bytes of padding sit between scale_function_by and scale_result_by; removing them
		/// would shift every later field.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		[EditorMarkUp(EditorMarkUpFlags.None, "scale result by", "", "multiply this function (from a weapon, vehicle, etc.) final result of all of the above math")]
		[BlockIndex("scenario_function_block", null, null)]
		public Int16 scale_result_by = -1;

		/// <summary>
		/// Together with the next array this makes six bytes of padding before turn_off_with.
		/// </summary>
		[Padding(PaddingType.Padding, 0x4)]
		public byte[] _padding1 = new byte[4];

		[Padding(PaddingType.Padding, 0x2)]
		public byte[] _padding2 = new byte[2];

		[EditorMarkUp(EditorMarkUpFlags.None, "turn off with", "", "if the specified function is off, so is this function")]
		[BlockIndex("scenario_function_block", null, null)]
		public Int16 turn_off_with = -1;

		/// <summary>
		/// Two 16-byte padding arrays, 32 bytes in all, close the block; their order and sizes keep
		/// the layout intact.
		/// </summary>
		[Padding(PaddingType.Padding, 0x10)]
		public byte[] _padding3 = new byte[0x10];
		[Padding(PaddingType.Padding, 0x10)]
		public byte[] _padding4 = new byte[0x10];
	}
}
