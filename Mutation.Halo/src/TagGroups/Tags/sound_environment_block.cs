/*
 * Holds the reverb settings of a sound environment tag as one flat class with no nested blocks: a
 * short priority, then a run of float parameters, then padding around a single string_id. The
 * units and valid ranges appear only in labels, markup and tooltips. Each field is a plain float
 * or short that this class neither checks nor clamps. Padding arrays and field flag attributes
 * keep the layout fixed, so field order and array lengths must stay as declared.
 */
using System;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// As in the other tag groups, the TagBlockDefinition repeats the sizes and version given in
	/// TagGroupDefinition.
	/// </summary>
	[global::Mutation.Halo.TagGroups.Attributes.TagGroupDefinition(72, 72, 72, 1, "snde", "", "sound_environment")]
	[global::Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(72, 72, 72, 1, 4, 1)]
	public class sound_environment_block : TagInstance
	{
		/// <summary>
		/// A signed short, so priorities run from -32768 to 32767. Comparisons between environments
		/// use this value as stored.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "priority", "", "when multiple listeners are in different sound environments in split screen, the combined environment will be the one with the highest priority.")]
		public short priority;

		/// <summary>
		/// Intensities are floats in decibels, as the markup states. No limits are set for these
		/// two, while the reflections and reverb intensities below carry their ranges in their
		/// markup.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "room intensity", "dB", "intensity of the room effect")]
		public float room_intensity;

		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "room intensity hf", "dB", "intensity of the room effect above the reference high frequency")]
		public float room_intensity_hf;

		/// <summary>
		/// The range 0 to 10 appears only in the label and tooltip. A stored value such as 12.5 is
		/// kept exactly as it is by this class.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "room rolloff (0 to 10)", "", "how quickly the room effect rolls off, from 0.0 to 10.0")]
		public float room_rolloff__0_to_10;

		/// <summary>
		/// The range of 0.1 to 20 seconds comes from the label alone. Neither this field nor
		/// decay_hf_ratio is bounded in code.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "decay time (.1 to 20)", "seconds")]
		public float decay_time___1_to_20;

		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "decay hf ratio (.1 to 2)")]
		public float decay_hf_ratio___1_to_2;

		/// <summary>
		/// This field carries its range in the markup string rather than in the label, as -100 to
		/// 10 dB. The reverb intensity below does the same with -100 to 20.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "reflections intensity", "dB[-100,10]")]
		public float reflections_intensity;

		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "reflections delay (0 to .3)", "seconds")]
		public float reflections_delay__0_to__3;

		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "reverb intensity", "dB[-100,20]")]
		public float reverb_intensity;

		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "reverb delay (0 to .1)", "seconds")]
		public float reverb_delay__0_to__1;

		/// <summary>
		/// Diffusion and density have no unit or range in their markup, so nothing here says what
		/// values are expected.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "diffusion")]
		public float diffusion;

		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "density")]
		public float density;

		/// <summary>
		/// In hertz, with the range of 20 to 20,000 stated only in the label and tooltip.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "hf reference(20 to 20,000)", "Hz", "for hf values, what frequency defines hf, from 20 to 20,000")]
		public float hf_reference_20_to_20_000;

		/// <summary>
		/// Two padding runs of 4 and 2 bytes, kept as separate arrays, each sized to match its
		/// PaddingSize.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.Padding(global::Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];

		[global::Mutation.Halo.TagGroups.Attributes.Padding(global::Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 2)]
		public byte[] _padding1 = new byte[2];

		/// <summary>
		/// The only data field here flagged HEKTagOnly. It is the single string_id in this tag.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "reflection type", "", "for creating reflection sounds")]
		[global::Mutation.Halo.TagGroups.Attributes.TagFieldFlagsAttribute(global::Mutation.Halo.TagGroups.Attributes.TagFieldFlags.HEKTagOnly)]
		public global::Mutation.Halo.TagGroups.FieldTypes.string_id reflection_type = (global::Mutation.Halo.TagGroups.FieldTypes.string_id)0;

		/// <summary>
		/// Four bytes of padding flagged NonHEKField, placed right after the HEKTagOnly string_id.
		/// The last 12-byte array follows it.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.Padding(global::Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 4)]
		[global::Mutation.Halo.TagGroups.Attributes.TagFieldFlagsAttribute(global::Mutation.Halo.TagGroups.Attributes.TagFieldFlags.NonHEKField)]
		public byte[] _padding2 = new byte[4];

		[global::Mutation.Halo.TagGroups.Attributes.Padding(global::Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 12)]
		public byte[] _padding3 = new byte[12];

		/// <summary>
		/// All defaults come from the field initializers: the floats start at 0 and the padding
		/// arrays start zero-filled.
		/// </summary>
		public sound_environment_block()
		{
		}
	}
}
