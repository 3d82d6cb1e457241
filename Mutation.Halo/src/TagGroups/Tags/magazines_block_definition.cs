/*
 * Describes the layout of a weapon magazine definition as plain public fields whose attributes
 * carry editor labels, units, padding sizes and the tag group each reference may point at. Each
 * magazines entry holds ammunition counts, reload and chamber timings, four effect references and
 * a nested list of magazine_objects. Each of those entries pairs a round count with an equipment
 * reference. Field initializers run at construction, so a new instance already has empty
 * references, an empty nested list and zero-filled padding arrays.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(92, 92, 128, 1, 4, 2)]
	public class magazines
	{
		/// <summary>
		/// Bit flags, so members combine: setting both gives 1 | 2 = 3 in the stored UInt32.
		/// </summary>
		[Flags]
		public enum b_flags : UInt32
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "wastes rounds when reloaded", "", "", "")]
			wastes_rounds_when_reloaded = 1 << 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "every round must be chambered", "", "", "")]
			every_round_must_be_chambered = 1 << 1
			};

		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		/// <summary>
		/// The markup gives the unit as per second; as a short the value cannot exceed 32767.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "rounds recharged", "per second", "", "")]
		public short rounds_recharged;
		[EditorMarkUp(EditorMarkUpFlags.None, "rounds total initial", "", "", "")]
		public short rounds_total_initial;
		[EditorMarkUp(EditorMarkUpFlags.None, "rounds total maximum", "", "", "")]
		public short rounds_total_maximum;
		[EditorMarkUp(EditorMarkUpFlags.None, "rounds loaded maximum", "", "", "")]
		public short rounds_loaded_maximum;
		/// <summary>
		/// Reload time is per magazine, while chamber_time below is per round.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "reload time", "seconds", "the length of time it takes to load a single magazine into the weapon", "")]
		public float reload_time;
		[EditorMarkUp(EditorMarkUpFlags.None, "rounds reloaded", "", "", "")]
		public short rounds_reloaded;
		[EditorMarkUp(EditorMarkUpFlags.None, "chamber time", "seconds", "the length of time it takes to chamber the next round", "")]
		public float chamber_time;
		/// <summary>
		/// Each padding array is created with the same length as the byte count in its Padding
		/// attribute; keep the two equal when changing either.
		/// </summary>
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];
		[Padding(PaddingType.Useless, 4)]
		public byte[] _padding1 = new byte[4];
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding2 = new byte[2];
		[Padding(PaddingType.Padding, 8)]
		public byte[] _padding3 = new byte[8];
		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding4 = new byte[16];
		/// <summary>
		/// Each reference limits its target to the group named in its TagReference attribute, and
		/// each effect and damage-effect pair names different groups.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "reloading effect", "", "", "")]
		[TagReference("****")]
		public TagReference reloading_effect = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "reloading damage effect", "", "", "")]
		[TagReference("jpt!")]
		public TagReference reloading_damage_effect = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "chambering effect", "", "", "")]
		[TagReference("****")]
		public TagReference chambering_effect = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "chambering damage effect", "", "", "")]
		[TagReference("jpt!")]
		public TagReference chambering_damage_effect = new TagReference();
		[Padding(PaddingType.Useless, 12)]
		public byte[] _padding5 = new byte[12];
		/// <summary>
		/// The trailing underscore keeps the field name apart from the enclosing class name
		/// magazines, since C# forbids a member named like its enclosing type.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "magazines", "", "", "")]
		public tag_block<magazine_objects> magazines_ = new tag_block<magazine_objects>();
	}

	/// <summary>
	/// One entry of the magazines list: a round count, two padding bytes, then an equipment
	/// reference, the only field here flagged BlockName.
	/// </summary>
	[TagBlockDefinition(12, 12, 20, 1, 4, 8)]
	public class magazine_objects
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "rounds", "", "", "")]
		public short rounds;
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "equipment", "", "", "")]
		[TagReference("eqip")]
		public TagReference equipment = new TagReference();
	}
}
