namespace GameToolsDotNet.Rendering.ImGuiUI.Dialogs
{
  /// <summary>
  /// The answer a dialog box closes with. None (also spelled Undefined) is the state of a dialog that has not closed yet.
  /// </summary>
  public enum ImGuiDialogBoxResult
  {
    None,
    Undefined = None,
    Ok,
    OK = Ok,
    Cancel,
    Yes,
    No,
    Accept,
    Abort
  }
}
