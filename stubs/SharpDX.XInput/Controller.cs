// Stand-in for the XInput gamepad API: a controller slot that is never connected, so GetState always reports no state.
namespace SharpDX.XInput
{
  public enum UserIndex
  {
    One = 0
  }

  public struct Gamepad
  {
    public GamepadButtonFlags Buttons;
    public byte LeftTrigger;
    public byte RightTrigger;
    public short LeftThumbX;
    public short LeftThumbY;
    public short RightThumbX;
    public short RightThumbY;
  }

  public struct State
  {
    public Gamepad Gamepad;
  }

  public class Controller
  {
    private readonly UserIndex userIndex;

    public Controller(UserIndex userIndex)
    {
      this.userIndex = userIndex;
    }

    /// <summary>Reads the controller state; false (and an empty state) when no controller is connected, which is always the case here.</summary>
    public bool GetState(out State state)
    {
      state = default;
      return false;
    }
  }
}
