/*
 * Describes one stored physics record: three read-only size and count short pairs, a run of
 * padding and skip regions, a datum_index that starts with all 32 bits set, and a mopp code data
 * buffer. Fields are declared in stored order, and each padding array is allocated at the length
 * its attribute gives. Moving, adding or resizing a field therefore shifts every field after it.
 */
using GameToolsDotNet.IO;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(112U, 112, 128U, 0, 16, 1024U)]
	public class collision_bsp_physics_block
	{
		/// <summary>
		/// Empty, because every default comes from the field initializers. A new instance already
		/// has zero-filled padding arrays and the all-ones datum_index.
		/// </summary>
		public collision_bsp_physics_block()
		{
		}

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "size", "", "", "")]
		public short size;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "count", "", "", "")]
		public short count;

		[TagFieldFlags(TagFieldFlags.HEKTagOnly)]
		public int _noNameField0;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "size", "", "", "")]
		public short size1;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "count", "", "", "")]
		public short count1;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "size", "", "", "")]
		public short size2;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "count", "", "", "")]
		public short count2;

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding1 = new byte[4];

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding2 = new byte[4];

		[Padding(PaddingType.Skip, 32)]
		public byte[] _padding3 = new byte[32];

		/// <summary>
		/// 4294967295U is 0xFFFFFFFF, the unsigned form of -1. This matches the -1 defaults given
		/// to the block index fields in the other records.
		/// </summary>
		[TagFieldFlags(TagFieldFlags.NonHEKField)]
		public datum_index _noNameField1 = (datum_index)4294967295U;

		[Padding(PaddingType.Padding, 12)]
		public byte[] _padding4 = new byte[12];

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding5 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding6 = new byte[4];

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding7 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding8 = new byte[4];

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding9 = new byte[4];

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding10 = new byte[4];

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding11 = new byte[4];

		/// <summary>
		/// Variable-length byte buffer tagged with the limit name k_maximum_mopp_codes_size. The
		/// new TagData() initializer means the field is never null on a new instance.
		/// </summary>
		[TagData(1048576, 16, "k_maximum_mopp_codes_size")]
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "mopp code data", "", "", "")]
		public TagData mopp_code_data = new TagData();

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding12 = new byte[4];

		[TagFieldFlags(TagFieldFlags.HEKTagOnly)]
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding13 = new byte[4];
	}
}
