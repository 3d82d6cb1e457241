/*
 * Declares two fixed 4-byte records of read-only 16-bit values: the first holds a start index and
 * length pair, the second a single index padded to width.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(4, 4, 4, 0, 4, 200)]
	public class dialogue_data_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "start index (postprocess)")]
		public Int16 start_index__postprocess;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "length (postprocess)")]
		public Int16 length__postprocess;
	}

	[TagBlockDefinition(4, 4, 4, 0, 4, 100)]
	public class involuntary_data_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "involuntary vocalization index")]
		public Int16 involuntary_vocalization_index;
		/// <summary>
		/// Two pad bytes bring the 16-bit index up to 4 bytes; keep the attribute count and the
		/// array length equal.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public Byte[] _padding0 = new Byte[2];
	}
}
