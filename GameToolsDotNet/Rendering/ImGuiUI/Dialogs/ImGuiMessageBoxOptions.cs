namespace GameToolsDotNet.Rendering.ImGuiUI.Dialogs
{
  /// <summary>
  /// The buttons a message box shows. None shows no buttons (a status box that its owner drops).
  /// </summary>
  public enum ImGuiMessageBoxOptions
  {
    None,
    Ok,
    OK = Ok,
    OkCancel,
    YesNo,
    YesNoCancel
  }
}
