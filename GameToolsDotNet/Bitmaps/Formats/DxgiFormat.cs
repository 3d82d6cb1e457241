namespace GameToolsDotNet.Bitmaps.Formats
{
  /// <summary>The pixel formats a DirectDrawSurface loads, numbered and named as the DXGI formats they are.</summary>
  public enum DxgiFormat
  {
    Unknown = 0,
    R8G8B8A8_UNorm = 28,
    BC1_UNorm = 71,
    BC2_UNorm = 74,
    BC3_UNorm = 77,
    B8G8R8A8_UNorm = 87,
    B8G8R8X8_UNorm = 88
  }
}
