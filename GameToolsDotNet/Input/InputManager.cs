using System;
using GameToolsDotNet.Utilities;
using SharpDX;
using SharpDX.XInput;

namespace GameToolsDotNet.Input
{
  /// <summary>
  /// Keyboard, mouse and gamepad state per frame. The window procedure hands every message to ProcessWindowMessage;
  /// Update, once at the start of each frame, takes what the messages left as the frame's state and polls the gamepad.
  /// A button is pressed in the first frame it is down, held in the frames after that, and released in the first frame it is up again.
  /// </summary>
  public class InputManager
  {
    private const int KeyCount = 256;
    private const int MouseButtonCount = 8;
    private const int LeftThumbDeadZone = 7849;
    private const int RightThumbDeadZone = 8689;
    private const int TriggerThreshold = 30;

    private readonly bool[] keysDown = new bool[KeyCount];
    private readonly bool[] keys = new bool[KeyCount];
    private readonly bool[] previousKeys = new bool[KeyCount];
    private readonly bool[] mouseButtonsDown = new bool[MouseButtonCount];
    private readonly bool[] previousMouseButtons = new bool[MouseButtonCount];
    private readonly Controller controller = new Controller(UserIndex.One);
    private GamepadButtonFlags gamepadButtons;
    private GamepadButtonFlags previousGamepadButtons;
    private Vector2 cursorPosition;

    public InputManager()
    {
      KeyboardState = new KeyboardState(keys);
    }

    /// <summary>Keys down in this frame.</summary>
    public KeyboardState KeyboardState { get; }

    /// <summary>Mouse buttons down in this frame, indexed by MouseButton.</summary>
    public bool[] MouseButtonState { get; } = new bool[MouseButtonCount];

    /// <summary>The cursor in client coordinates in this frame.</summary>
    public Vector2 MousePosition { get; private set; }

    /// <summary>How far the cursor moved since the previous frame ([0] x, [1] y).</summary>
    public Vector2 MousePositionDelta { get; private set; }

    /// <summary>Where the cursor was when a mouse button last went down.</summary>
    public Vector2 MouseDownPosition { get; private set; }

    /// <summary>Where the cursor was when a mouse button last went up.</summary>
    public Vector2 MouseUpPosition { get; private set; }

    /// <summary>Left x, left y, right x, right y, -32768..32767, zero inside the dead zones.</summary>
    public short[] GamepadThumbSticks { get; } = new short[4];

    /// <summary>Left and right trigger, 0..255, zero below the threshold.</summary>
    public byte[] GamepadTriggers { get; } = new byte[2];

    /// <summary>Takes the key and mouse messages of the window (other messages are ignored).</summary>
    public void ProcessWindowMessage(WindowMessage message, IntPtr wParam, IntPtr lParam)
    {
      long w = wParam.ToInt64();
      long l = lParam.ToInt64();

      switch (message)
      {
        case WindowMessage.WM_KEYDOWN:
        case WindowMessage.WM_SYSKEYDOWN:
        case WindowMessage.WM_KEYUP:
        case WindowMessage.WM_SYSKEYUP:
          bool down = message == WindowMessage.WM_KEYDOWN || message == WindowMessage.WM_SYSKEYDOWN;
          int key = (int)(w & 0xFF);
          keysDown[key] = down;

          // The generic modifier keys also set their left or right key.
          if (key == (int)VkKeyCode.Shift)
            keysDown[((l >> 16) & 0xFF) == 0x36 ? (int)VkKeyCode.RightShift : (int)VkKeyCode.LeftShift] = down;
          else if (key == (int)VkKeyCode.Control)
            keysDown[(l & 0x1000000) != 0 ? (int)VkKeyCode.RightControl : (int)VkKeyCode.LeftControl] = down;
          else if (key == (int)VkKeyCode.Alt)
            keysDown[(l & 0x1000000) != 0 ? (int)VkKeyCode.RightAlt : (int)VkKeyCode.LeftAlt] = down;
          break;

        case WindowMessage.WM_MOUSEMOVE:
          cursorPosition = PositionFromLParam(l);
          break;

        case WindowMessage.WM_LBUTTONDOWN:
        case WindowMessage.WM_LBUTTONDBLCLK:
          SetMouseButton(MouseButton.LeftButton, true, l);
          break;
        case WindowMessage.WM_LBUTTONUP:
          SetMouseButton(MouseButton.LeftButton, false, l);
          break;
        case WindowMessage.WM_RBUTTONDOWN:
        case WindowMessage.WM_RBUTTONDBLCLK:
          SetMouseButton(MouseButton.RightButton, true, l);
          break;
        case WindowMessage.WM_RBUTTONUP:
          SetMouseButton(MouseButton.RightButton, false, l);
          break;
        case WindowMessage.WM_MBUTTONDOWN:
        case WindowMessage.WM_MBUTTONDBLCLK:
          SetMouseButton(MouseButton.MiddleButton, true, l);
          break;
        case WindowMessage.WM_MBUTTONUP:
          SetMouseButton(MouseButton.MiddleButton, false, l);
          break;
        case WindowMessage.WM_XBUTTONDOWN:
        case WindowMessage.WM_XBUTTONDBLCLK:
        case WindowMessage.WM_XBUTTONUP:
          MouseButton button = ((w >> 16) & 0xFFFF) == 2 ? MouseButton.Button2 : MouseButton.Button1;
          SetMouseButton(button, message != WindowMessage.WM_XBUTTONUP, l);
          break;

        case WindowMessage.WM_KILLFOCUS:
          Array.Clear(keysDown, 0, KeyCount);
          Array.Clear(mouseButtonsDown, 0, MouseButtonCount);
          break;
      }
    }

    /// <summary>Starts a new frame: the state the messages left becomes this frame's, the previous one is kept to compare with.</summary>
    public void Update()
    {
      Array.Copy(keys, previousKeys, KeyCount);
      Array.Copy(keysDown, keys, KeyCount);
      Array.Copy(MouseButtonState, previousMouseButtons, MouseButtonCount);
      Array.Copy(mouseButtonsDown, MouseButtonState, MouseButtonCount);

      MousePositionDelta = cursorPosition - MousePosition;
      MousePosition = cursorPosition;

      previousGamepadButtons = gamepadButtons;
      Gamepad gamepad = controller.GetState(out State state) ? state.Gamepad : default;
      gamepadButtons = gamepad.Buttons;
      GamepadThumbSticks[0] = DeadZone(gamepad.LeftThumbX, LeftThumbDeadZone);
      GamepadThumbSticks[1] = DeadZone(gamepad.LeftThumbY, LeftThumbDeadZone);
      GamepadThumbSticks[2] = DeadZone(gamepad.RightThumbX, RightThumbDeadZone);
      GamepadThumbSticks[3] = DeadZone(gamepad.RightThumbY, RightThumbDeadZone);
      GamepadTriggers[0] = gamepad.LeftTrigger > TriggerThreshold ? gamepad.LeftTrigger : (byte)0;
      GamepadTriggers[1] = gamepad.RightTrigger > TriggerThreshold ? gamepad.RightTrigger : (byte)0;
    }

    public bool ButtonPressed(VkKeyCode key) => keys[(int)key] && !previousKeys[(int)key];
    public bool ButtonHeld(VkKeyCode key) => keys[(int)key] && previousKeys[(int)key];
    public bool ButtonReleased(VkKeyCode key) => !keys[(int)key] && previousKeys[(int)key];

    public bool ButtonPressed(MouseButton button) => MouseButtonState[(int)button] && !previousMouseButtons[(int)button];
    public bool ButtonHeld(MouseButton button) => MouseButtonState[(int)button] && previousMouseButtons[(int)button];
    public bool ButtonReleased(MouseButton button) => !MouseButtonState[(int)button] && previousMouseButtons[(int)button];

    public bool ButtonPressed(GamepadButtonFlags button) => (gamepadButtons & button) == button && (previousGamepadButtons & button) != button;
    public bool ButtonHeld(GamepadButtonFlags button) => (gamepadButtons & button) == button && (previousGamepadButtons & button) == button;
    public bool ButtonReleased(GamepadButtonFlags button) => (gamepadButtons & button) != button && (previousGamepadButtons & button) == button;

    private void SetMouseButton(MouseButton button, bool down, long lParam)
    {
      mouseButtonsDown[(int)button] = down;
      cursorPosition = PositionFromLParam(lParam);

      if (down)
        MouseDownPosition = cursorPosition;
      else
        MouseUpPosition = cursorPosition;
    }

    private static Vector2 PositionFromLParam(long lParam)
    {
      return new Vector2((short)(lParam & 0xFFFF), (short)((lParam >> 16) & 0xFFFF));
    }

    private static short DeadZone(short value, int deadZone)
    {
      return Math.Abs((int)value) > deadZone ? value : (short)0;
    }
  }
}
