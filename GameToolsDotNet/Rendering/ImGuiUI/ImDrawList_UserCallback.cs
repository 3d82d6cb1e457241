using System;

namespace GameToolsDotNet.Rendering.ImGuiUI
{
  /// <summary>
  /// A callback put in a draw list with ImDrawListPtr.AddCallback(pointer to this delegate, userData); the renderer
  /// calls it with the command's user data in place of drawing that command.
  /// </summary>
  public delegate void ImDrawList_UserCallback(IntPtr userData);
}
