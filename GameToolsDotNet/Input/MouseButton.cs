namespace GameToolsDotNet.Input
{
  /// <summary>Mouse buttons, numbered as the indices of InputManager.MouseButtonState. Button1 and Button2 are the two side (X) buttons.</summary>
  public enum MouseButton
  {
    None = -1,
    LeftButton = 0,
    RightButton = 1,
    MiddleButton = 2,
    Button1 = 3,
    Button2 = 4,
    Button3 = 5,
    Button4 = 6,
    Button5 = 7,
    Left = LeftButton
  }
}
