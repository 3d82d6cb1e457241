namespace GameToolsDotNet.Input
{
  /// <summary>Which keys are down in the current frame, by Windows Forms key code.</summary>
  public class KeyboardState
  {
    private readonly bool[] keys;

    internal KeyboardState(bool[] keys)
    {
      this.keys = keys;
    }

    public bool this[System.Windows.Forms.Keys key]
    {
      get
      {
        int code = (int)(key & System.Windows.Forms.Keys.KeyCode);
        return code < keys.Length && keys[code];
      }
    }
  }
}
