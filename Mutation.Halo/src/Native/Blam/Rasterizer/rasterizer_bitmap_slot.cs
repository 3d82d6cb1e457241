/*
 * Layout of one bitmap slot inside rasterizer_shader_state, which holds 68 of them; kSizeOf 0x40
 * is the stride of each slot within that array.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Tags;

namespace Mutation.Halo.Native.Blam.Rasterizer
{
	public class rasterizer_bitmap_slot
	{
		public const int kSizeOf = 0x40;

		public datum_index BitmapDatum;
		public int unk1;
		public int unk2;
		public int unk3;
		public int unk4;
		public float LogBitmapDimensions;
		public int BitmapIndex;
		public int unk5;
		public int unk6;
		public float unk7;
		public float unk8;
		public float unk9;
		public float unk10;
		public float unk11;
		public float unk12;
		public float unk13;
		/// <summary>
		/// A property rather than a field, held next to the raw slot values.
		/// </summary>
		public bitmap_data_block BitmapDataBlock { get; set; }
	}
}
