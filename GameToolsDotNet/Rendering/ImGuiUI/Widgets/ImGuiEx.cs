using System;
using ImGuiNET;

namespace GameToolsDotNet.Rendering.ImGuiUI.Widgets
{
  /// <summary>
  /// Drawing helpers for ImGui widgets.
  /// </summary>
  public static class ImGuiEx
  {
    /// <summary>
    /// Draws a border around the item just ended (a group, after EndGroup).
    /// </summary>
    /// <param name="fullWidth">true to stretch the border over the window's content width, false to fit the item.</param>
    public static void DrawGroupBorder(bool fullWidth)
    {
      var min = ImGui.GetItemRectMin();
      var max = ImGui.GetItemRectMax();
      if (fullWidth)
        max.X = min.X + (float)Math.Floor(ImGui.GetWindowContentRegionMax().X - ImGui.GetWindowContentRegionMin().X);

      ImGui.GetWindowDrawList().AddRect(min, max, ImGui.GetColorU32(ImGuiCol.Border), ImGui.GetFrameHeight() * 0.125f);
    }
  }
}
