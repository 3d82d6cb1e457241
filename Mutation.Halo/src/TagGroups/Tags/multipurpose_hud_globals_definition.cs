/*
 * Lays out bitmap grouping data. A named sequence gives a first bitmap index and a count and owns
 * a list of sprites. Each sprite names one bitmap index with left, right, top and bottom bounds
 * and a registration point. A separate native info record holds a size, a tile mode and a list of
 * mipmap info. Every marked field is flagged read-only.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(60, 60, 64, 0, 4, 256)]
	public class bitmap_group_sequence_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
		public String32 name;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "first bitmap index")]
		public Int16 first_bitmap_index;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bitmap count")]
		public Int16 bitmap_count;

		/// <summary>
		/// Sixteen pad bytes sit between the count and the sprite list; the attribute count and the
		/// array length must match so the layout stays aligned.
		/// </summary>
		[Padding(PaddingType.Padding, 16)]
		public Byte[] _padding0 = new Byte[16];
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sprites")]
		public tag_block<bitmap_group_sprite_block> sprites = new tag_block<bitmap_group_sprite_block>();
	}

	[TagBlockDefinition(32, 32, 32, 0, 4, 64)]
	public class bitmap_group_sprite_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bitmap index")]
		public Int16 bitmap_index;

		/// <summary>
		/// The two pads, 2 and 4 bytes, are kept as separate entries; together with the 2-byte
		/// index and four 4-byte floats they account for 24 of the block's bytes.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public Byte[] _padding0 = new Byte[2];
		[Padding(PaddingType.Padding, 4)]
		public Byte[] _padding1 = new Byte[4];

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "left")]
		public float left;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "right")]
		public float right;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "top")]
		public float top;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bottom")]
		public float bottom;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "registration point")]
		public RealPoint2d registration_point;
	}

	[TagBlockDefinition(20, 20, 24, 0, 4, 1)]
	public class bitmap_native_info_struct_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "native size")]
		public Int32 native_size;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "tile mode")]
		public Int32 tile_mode;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "native mipmap info")]
		public tag_block<bitmap_native_mipmap_info_block> native_mipmap_info = new tag_block<bitmap_native_mipmap_info_block>();

		/// <summary>
		/// Four trailing pad bytes end the record; as with every pad here, its attribute size and
		/// array length must agree.
		/// </summary>
		[Padding(PaddingType.Padding, 4)]
		public Byte[] _padding0 = new Byte[4];
	}
}
