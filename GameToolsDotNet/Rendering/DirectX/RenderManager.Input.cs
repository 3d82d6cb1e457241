/*
 * Feeds Win32 window messages to the input manager and to ImGui. WndProcMessageUpdate records
 * focus changes first, then passes the raw message on to InputManager and, once an ImGui context
 * exists, to UpdateImGuiInput. UpdateImGuiInput decodes mouse, wheel, key, character and focus
 * messages into ImGui IO events. VirtualKeyToImGuiKey translates virtual-key codes for the key
 * events. The hasFocus flag set here is read by DrawFrame to decide whether selected objects and
 * the camera get input.
 */
using System;
using GameToolsDotNet.Input;
using GameToolsDotNet.Utilities;
using ImGuiNET;

namespace GameToolsDotNet.Rendering.DirectX
{
  public abstract partial class RenderManager
  {
    /// <summary>
    /// Win32 message identifiers; only these messages are decoded below, and any other message
    /// passes through unchanged.
    /// </summary>
    private const int WM_SETFOCUS = 0x0007;
    private const int WM_KILLFOCUS = 0x0008;
    private const int WM_KEYDOWN = 0x0100;
    private const int WM_KEYUP = 0x0101;
    private const int WM_CHAR = 0x0102;
    private const int WM_SYSKEYDOWN = 0x0104;
    private const int WM_SYSKEYUP = 0x0105;
    private const int WM_MOUSEMOVE = 0x0200;
    private const int WM_LBUTTONDOWN = 0x0201;
    private const int WM_LBUTTONUP = 0x0202;
    private const int WM_LBUTTONDBLCLK = 0x0203;
    private const int WM_RBUTTONDOWN = 0x0204;
    private const int WM_RBUTTONUP = 0x0205;
    private const int WM_RBUTTONDBLCLK = 0x0206;
    private const int WM_MBUTTONDOWN = 0x0207;
    private const int WM_MBUTTONUP = 0x0208;
    private const int WM_MBUTTONDBLCLK = 0x0209;
    private const int WM_MOUSEWHEEL = 0x020A;
    private const int WM_MOUSEHWHEEL = 0x020E;

    /// <summary>
    /// Passes a window message to the input manager and to ImGui. Safe before InitializeGraphics (the message is then
    /// only used for focus). Returns zero: the window's own handling always runs as well.
    /// </summary>
    public IntPtr WndProcMessageUpdate(IntPtr hWnd, WindowMessage msg, IntPtr wParam, IntPtr lParam)
    {
      int message = (int)msg;
      if (message == WM_SETFOCUS)
        hasFocus = true;
      else if (message == WM_KILLFOCUS)
        hasFocus = false;

      // InputManager and the ImGui context are both created by InitializeGraphics, so either check
      // can be false on early messages.
      if (InputManager != null)
        InputManager.ProcessWindowMessage(msg, wParam, lParam);

      if (imGuiContext != IntPtr.Zero)
      {
        // ImGui IO calls act on whichever context is current, so this one is made current before
        // any event is queued.
        ImGui.SetCurrentContext(imGuiContext);
        UpdateImGuiInput(message, wParam, lParam);
      }

      return IntPtr.Zero;
    }

    private static void UpdateImGuiInput(int message, IntPtr wParam, IntPtr lParam)
    {
      ImGuiIOPtr io = ImGui.GetIO();
      long l = lParam.ToInt64();
      long w = wParam.ToInt64();

      switch (message)
      {
        case WM_MOUSEMOVE:
          // The client coordinates are the signed low and high words of lParam. For example,
          // 0x00C80064 gives (100, 200), and a low word of 0xFFF6 gives x = -10 for a point left
          // of the window.
          io.AddMousePosEvent((short)(l & 0xFFFF), (short)((l >> 16) & 0xFFFF));
          break;
        case WM_LBUTTONDOWN:
        case WM_LBUTTONDBLCLK:
        case WM_LBUTTONUP:
          // A double-click message arrives in place of the second down message, so it counts as a
          // press. Only the up message releases the button.
          io.AddMouseButtonEvent((int)ImGuiMouseButton.Left, message != WM_LBUTTONUP);
          break;
        case WM_RBUTTONDOWN:
        case WM_RBUTTONDBLCLK:
        case WM_RBUTTONUP:
          io.AddMouseButtonEvent((int)ImGuiMouseButton.Right, message != WM_RBUTTONUP);
          break;
        case WM_MBUTTONDOWN:
        case WM_MBUTTONDBLCLK:
        case WM_MBUTTONUP:
          io.AddMouseButtonEvent((int)ImGuiMouseButton.Middle, message != WM_MBUTTONUP);
          break;
        case WM_MOUSEWHEEL:
          // The wheel delta is the signed high word of wParam, in steps of 120 per notch. A high
          // word of 120 gives 1.0, and 0xFF88 (-120) gives -1.0.
          io.AddMouseWheelEvent(0f, (short)((w >> 16) & 0xFFFF) / 120f);
          break;
        case WM_MOUSEHWHEEL:
          io.AddMouseWheelEvent((short)((w >> 16) & 0xFFFF) / 120f, 0f);
          break;
        case WM_KEYDOWN:
        case WM_SYSKEYDOWN:
        case WM_KEYUP:
        case WM_SYSKEYUP:
          {
            bool down = message == WM_KEYDOWN || message == WM_SYSKEYDOWN;
            // Only the low byte of wParam is kept as the virtual-key code.
            int virtualKey = (int)(w & 0xFF);
            ImGuiKey key = VirtualKeyToImGuiKey(virtualKey);
            if (key != ImGuiKey.None)
              io.AddKeyEvent(key, down);
            // ImGui tracks modifiers as separate ImGuiMod keys, so the generic Shift, Control and
            // Alt codes also update that state.
            if (virtualKey == (int)VkKeyCode.Shift)
              io.AddKeyEvent(ImGuiKey.ImGuiMod_Shift, down);
            else if (virtualKey == (int)VkKeyCode.Control)
              io.AddKeyEvent(ImGuiKey.ImGuiMod_Ctrl, down);
            else if (virtualKey == (int)VkKeyCode.Alt)
              io.AddKeyEvent(ImGuiKey.ImGuiMod_Alt, down);
          }
          break;
        case WM_CHAR:
          // Zero and values that do not fit in 16 bits are dropped. Each UTF-16 unit, including a
          // surrogate half, is passed on by itself.
          if (w > 0 && w < 0x10000)
            io.AddInputCharacterUTF16((ushort)w);
          break;
        case WM_SETFOCUS:
        case WM_KILLFOCUS:
          io.AddFocusEvent(message == WM_SETFOCUS);
          break;
      }
    }

    /// <summary>
    /// The ImGui key for a Win32 virtual-key code (None for keys ImGui does not use).
    /// </summary>
    private static ImGuiKey VirtualKeyToImGuiKey(int virtualKey)
    {
      // These four ranges rely on the ImGuiKey members being consecutive. For example, 0x35 gives
      // _5, 0x43 gives C, 0x62 gives Keypad2 and 0x7B gives F12.
      if (virtualKey >= 0x30 && virtualKey <= 0x39)
        return ImGuiKey._0 + (virtualKey - 0x30);
      if (virtualKey >= 0x41 && virtualKey <= 0x5A)
        return ImGuiKey.A + (virtualKey - 0x41);
      if (virtualKey >= 0x60 && virtualKey <= 0x69)
        return ImGuiKey.Keypad0 + (virtualKey - 0x60);
      if (virtualKey >= 0x70 && virtualKey <= 0x7B)
        return ImGuiKey.F1 + (virtualKey - 0x70);

      switch (virtualKey)
      {
        case 0x08: return ImGuiKey.Backspace;
        case 0x09: return ImGuiKey.Tab;
        case 0x0D: return ImGuiKey.Enter;
        // The generic Shift, Control and Alt codes do not say which side was pressed, so they are
        // reported as the left-hand keys.
        case 0x10: return ImGuiKey.LeftShift;
        case 0x11: return ImGuiKey.LeftCtrl;
        case 0x12: return ImGuiKey.LeftAlt;
        case 0x1B: return ImGuiKey.Escape;
        case 0x20: return ImGuiKey.Space;
        case 0x21: return ImGuiKey.PageUp;
        case 0x22: return ImGuiKey.PageDown;
        case 0x23: return ImGuiKey.End;
        case 0x24: return ImGuiKey.Home;
        case 0x25: return ImGuiKey.LeftArrow;
        case 0x26: return ImGuiKey.UpArrow;
        case 0x27: return ImGuiKey.RightArrow;
        case 0x28: return ImGuiKey.DownArrow;
        case 0x2D: return ImGuiKey.Insert;
        case 0x2E: return ImGuiKey.Delete;
        case 0x6A: return ImGuiKey.KeypadMultiply;
        case 0x6B: return ImGuiKey.KeypadAdd;
        case 0x6D: return ImGuiKey.KeypadSubtract;
        case 0x6E: return ImGuiKey.KeypadDecimal;
        case 0x6F: return ImGuiKey.KeypadDivide;
        default: return ImGuiKey.None;
      }
    }
  }
}
