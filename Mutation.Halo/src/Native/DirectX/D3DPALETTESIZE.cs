/*
 * Palette sizes with implicit values, from 0 for 256 entries to 3 for 32.
 */
namespace Mutation.Halo.Native.DirectX;

public enum D3DPALETTESIZE
{
	D3DPALETTE_256,
	D3DPALETTE_128,
	D3DPALETTE_64,
	D3DPALETTE_32
}
