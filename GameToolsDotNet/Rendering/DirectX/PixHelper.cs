using SharpDX.Mathematics.Interop;

namespace GameToolsDotNet.Rendering.DirectX
{
  /// <summary>
  /// Debug markers for graphics captures. No capture tool is attached to the device here, so the markers record nothing.
  /// </summary>
  public static class PixHelper
  {
    public static void BeginEvent(RawColorBGRA color, string name)
    {
    }

    public static void EndEvent()
    {
    }

    public static void SetMarker(RawColorBGRA color, string name)
    {
    }
  }
}
