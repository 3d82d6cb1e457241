namespace GameToolsDotNet.Rendering.ImGuiUI
{
  /// <summary>
  /// Shared ImGui drawing helpers, imported with "using static"; the callers use none of them yet.
  /// </summary>
  public static class ImGuiDrawingHelper
  {
  }
}
