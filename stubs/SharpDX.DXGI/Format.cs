// Stand-in for SharpDX.DXGI's pixel formats and multisample description (no DXGI here); values as in DXGI.
namespace SharpDX.DXGI
{
  public enum Format
  {
    Unknown = 0,
    R32G32B32A32_Float = 2,
    R32G32B32_Float = 6,
    R32G32_Float = 16,
    D32_Float_S8X24_UInt = 20,
    R8G8B8A8_UNorm = 28,
    R32_Float = 41,
    R32_UInt = 42,
    D24_UNorm_S8_UInt = 45,
    R8G8_SNorm = 51,
    R16_UInt = 57,
    BC1_UNorm = 71,
    BC2_UNorm = 74,
    BC3_UNorm = 77,
    B5G6R5_UNorm = 85,
    B8G8R8A8_UNorm = 87,
    B8G8R8X8_UNorm = 88,
    B4G4R4A4_UNorm = 115
  }

  public struct SampleDescription
  {
    public int Count;
    public int Quality;

    public SampleDescription(int count, int quality)
    {
      Count = count;
      Quality = quality;
    }
  }
}
