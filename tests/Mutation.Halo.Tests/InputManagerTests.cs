/*
 * Feeds Win32 window messages into an InputManager and checks what its per-frame queries report.
 * The messages only record state, and Update turns that state into pressed, held and released, so
 * each check follows an Update. One test takes a key through its press, repeat and release frames.
 * The other covers the extended-key flag, mouse positions and buttons, and the clearing of state
 * on focus loss.
 */
using System;
using GameToolsDotNet.Input;
using GameToolsDotNet.Utilities;
using Mutation.Halo.Rendering;
using SharpDX;
using Xunit;

namespace Mutation.Halo.Tests
{
  public class InputManagerTests
  {
    /// <summary>
    /// Packs a point into an lParam the way mouse messages carry it, with x in the low word and y
    /// in the high word; (16, 12) becomes 0xC0010.
    /// </summary>
    private static IntPtr MousePoint(int x, int y) => new IntPtr((y << 16) | x);

    [Fact]
    public void KeyDownThenUpIsPressedThenHeldThenReleasedFrameByFrame()
    {
      var input = new InputManager();
      // The key comes from the default bindings, but the messages below send 'W', so the
      // assertions hold only while MoveForward is bound to that key.
      VkKeyCode forward = InputActionMapping.BuildDefaultKeyBindings()[(int)InputAction.MoveForward].KeyCode;

      input.ProcessWindowMessage(WindowMessage.WM_KEYDOWN, new IntPtr('W'), IntPtr.Zero);
      input.Update();
      Assert.True(input.ButtonPressed(forward));
      Assert.False(input.ButtonHeld(forward));

      // Bit 30 of lParam marks the key as already down, as in an auto-repeat, so this second
      // key-down reads as held rather than as a second press.
      input.ProcessWindowMessage(WindowMessage.WM_KEYDOWN, new IntPtr('W'), new IntPtr(0x40000000));
      input.Update();
      Assert.False(input.ButtonPressed(forward));
      Assert.True(input.ButtonHeld(forward));

      input.ProcessWindowMessage(WindowMessage.WM_KEYUP, new IntPtr('W'), IntPtr.Zero);
      input.Update();
      Assert.True(input.ButtonReleased(forward));
      Assert.False(input.ButtonHeld(forward));

      // No message arrives after the release, so one more Update clears all three states.
      input.Update();
      Assert.False(input.ButtonReleased(forward) || input.ButtonPressed(forward) || input.ButtonHeld(forward));
    }

    [Fact]
    public void ModifierAndMouseMessagesSetTheirKeysButtonsAndPositions()
    {
      var input = new InputManager();

      // VK 0x11 is the generic control key, and bit 24 of lParam is the extended-key flag; the
      // checks below expect this to map to the right control key only.
      input.ProcessWindowMessage(WindowMessage.WM_KEYDOWN, new IntPtr(0x11), new IntPtr(0x01000000));
      input.ProcessWindowMessage(WindowMessage.WM_MOUSEMOVE, IntPtr.Zero, MousePoint(10, 20));
      input.ProcessWindowMessage(WindowMessage.WM_LBUTTONDOWN, new IntPtr(1), MousePoint(10, 20));
      input.Update();
      // This move is measured against the (10, 20) of the previous frame, which gives the delta
      // (6, -8).
      input.ProcessWindowMessage(WindowMessage.WM_MOUSEMOVE, new IntPtr(1), MousePoint(16, 12));
      // The high word of wParam names the X button; 1 selects the first, which is reported as
      // MouseButton.Button1.
      input.ProcessWindowMessage(WindowMessage.WM_XBUTTONDOWN, new IntPtr(1 << 16), MousePoint(16, 12));
      input.Update();

      Assert.True(input.KeyboardState[System.Windows.Forms.Keys.ControlKey]);
      Assert.True(input.ButtonHeld(VkKeyCode.RightControl));
      Assert.False(input.ButtonHeld(VkKeyCode.LeftControl));
      Assert.True(input.ButtonHeld(MouseButton.Left));
      Assert.True(input.MouseButtonState[0]);
      Assert.True(input.ButtonPressed(MouseButton.Button1));
      Assert.Equal(new Vector2(16, 12), input.MousePosition);
      Assert.Equal(new Vector2(6, -8), input.MousePositionDelta);
      // The down position is the (16, 12) of the X-button press, the latest button-down, not the
      // (10, 20) of the left press.
      Assert.Equal(new Vector2(16, 12), input.MouseDownPosition);

      // Losing focus releases whatever was down: on the next Update the left button reads as
      // released and the control key as up.
      input.ProcessWindowMessage(WindowMessage.WM_KILLFOCUS, IntPtr.Zero, IntPtr.Zero);
      input.Update();
      Assert.True(input.ButtonReleased(MouseButton.Left));
      Assert.False(input.KeyboardState[System.Windows.Forms.Keys.ControlKey]);
    }
  }
}
