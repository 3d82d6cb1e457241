/*
 * Declares the layout of the colony tag as an attributed class: a flags word, a radius range, an
 * ARGB debug colour, 18 bytes of padding split into runs of 2, 4 and 12, then two references
 * limited to the bitm group. Each padding array is allocated at the length its Padding attribute
 * gives, so both must be changed together. The two TagReference fields are created in their
 * initialisers, so a new instance never holds null references.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// The group is registered under tag coln with no parent and declares version 60 with an
	/// accepted range of 60 to 76, while the block allows at most one element per tag.
	/// </summary>
	[TagGroupDefinition(60, 60, 76, 0, "coln", "", "colony")]
	[TagBlockDefinition(60, 60, 76, 0, 4, 1)]
	public class colony_block : TagInstance
	{
		/// <summary>
		/// Unused
		/// </summary>
		[Flags]
		public enum b_flags : Int16
		{
			/// <summary>
			/// Bit value 1 is the only named flag; because the enum is backed by Int16, the flags
			/// field occupies two bytes and any other bits have no named meaning.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "unused")]
			unused = 1,
		}

		///<summary>Flags</summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "flags")]
		public colony_block.b_flags flags;

		///<summary>Radius</summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "radius")]
		public RealBounds radius;

		///<summary>Debug Color</summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "debug color")]
		public RealColorArgb debug_color;

		/// <summary>
		/// Padding
		/// </summary>
		[Padding(type: PaddingType.Padding, size: 2)]
		public byte[] _padding0 = new byte[2];

		/// <summary>
		/// Padding
		/// </summary>
		[Padding(type: PaddingType.Padding, size: 4)]
		public byte[] _padding1 = new byte[4];

		/// <summary>
		/// Padding
		/// </summary>
		[Padding(type: PaddingType.Padding, size: 12)]
		public byte[] _padding2 = new byte[12];

		///<summary>Base Map</summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "base map")]
		[TagReference("bitm")]
		public TagReference base_map = new TagReference();

		///<summary>Detail Map</summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "detail map")]
		[TagReference("bitm")]
		public TagReference detail_map = new TagReference();
	}
}
