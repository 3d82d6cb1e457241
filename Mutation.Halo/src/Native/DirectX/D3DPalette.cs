/*
 * A palette of the console's Direct3D 8 as it lies in memory (12 bytes): Common, Data (physical
 * address of the colours) and Lock. Bits 30-31 of Common hold its D3DPALETTESIZE; each colour is
 * 4 bytes.
 */
namespace Mutation.Halo.Native.DirectX
{
  public class D3DPalette
  {
    public int Common;
    public uint Data;
    public int Lock;

    public byte[] ColorData { get; set; }

    public int SizeInBytes => (256 >> (int)(D3DPALETTESIZE)(((uint)Common >> 30) & 3)) * 4;

    public uint GetCPUAddress()
    {
      return Data | 0x80000000;
    }
  }
}
