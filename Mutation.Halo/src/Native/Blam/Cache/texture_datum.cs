/*
 * Record for a texture cache entry: address and lod fields followed by an embedded
 * D3DPixelContainer header.
 */
using Mutation.Halo.Native.DirectX;

namespace Mutation.Halo.Native.Blam.Cache
{
	public class texture_datum
	{
		public const int kSizeOf = 0x28;

		public short datum_index;
		public short unk1;
		public int lod;
		public int unk2;
		public int unk3;
		public uint bitmap_data_address;
		public D3DPixelContainer d3d_texture;
	}
}
