using SharpDX.XInput;

namespace GameToolsDotNet.Input
{
  /// <summary>Gamepad button values to compare button bindings with.</summary>
  public static class GamepadKeyCodes
  {
    /// <summary>No gamepad button bound.</summary>
    public const GamepadButtonFlags None = GamepadButtonFlags.None;
  }
}
