/*
 * Drives a RenderManager from tests on a window handle taken from a WinForms Control that is never
 * shown. Create must initialize graphics before the renderer is used, and Dispose cleans the
 * renderer up before the control. Each overridden hook appends its name to Calls, so tests can
 * check which hooks ran and in what order. Send, MoveMouse and LeftButton feed raw window
 * messages, and the GUI layer records the button's presses and centre, so tests can aim clicks
 * through Project and ButtonCentre.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GameToolsDotNet.Input;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Utilities;
using ImGuiNET;
using SharpDX;

namespace Mutation.Halo.Tests.Rendering
{
  /// <summary>
  /// A renderer on a hidden window that records its hooks and moves the camera forward on W, as the editor's renderer
  /// does. Messages are handed in as the window procedure would hand them.
  /// </summary>
  internal class TestRenderer : RenderManager
  {
    /// <summary>
    /// Used both as the renderer's size and as the viewport in Project, so projected pixels match
    /// the mouse coordinates sent.
    /// </summary>
    public const int Width = 800;
    public const int Height = 600;

    private readonly System.Windows.Forms.Control window;

    public List<string> Calls { get; } = new List<string>();

    /// <summary>Clicks the test window's button took, and where the button was last drawn.</summary>
    public int ButtonPresses { get; private set; }

    public Vector2 ButtonCentre { get; private set; }

    private TestRenderer(System.Windows.Forms.Control window)
      : base(window.Handle, new Size(Width, Height), new RenderConfig { UpAxis = UpAxis.Z, RightHandPerspective = true, DrawDistanceMinimum = 0.01f })
    {
      this.window = window;
    }

    public static TestRenderer Create()
    {
      // Reading the control's Handle makes WinForms create the native window that the renderer
      // draws to.
      TestRenderer renderer = new TestRenderer(new System.Windows.Forms.Control());
      if (!renderer.InitializeGraphics())
        throw new InvalidOperationException("InitializeGraphics failed");
      return renderer;
    }

    public void Select(IPickableObject item)
    {
      // selectedObjects is the base class's selection collection.
      selectedObjects.Add(item);
    }

    public void Send(int message, int wParam = 0, int lParam = 0)
    {
      WndProcMessageUpdate(window.Handle, (WindowMessage)message, new IntPtr(wParam), new IntPtr(lParam));
    }

    private int mouseLParam = 0;

    public void MoveMouse(Vector2 pixel)
    {
      // WM_MOUSEMOVE packs x into the low word and y into the high word; (120.4, 45.6) rounds to
      // (120, 46), giving (46 << 16) | 120 = 3014776. The value is kept for later button messages.
      mouseLParam = ((int)Math.Round(pixel.Y) << 16) | ((int)Math.Round(pixel.X) & 0xFFFF);
      Send(0x0200, 0, mouseLParam);
    }

    /// <summary>A left button message at the mouse position, as Windows sends it.</summary>
    public void LeftButton(bool down)
    {
      // WM_LBUTTONDOWN or WM_LBUTTONUP at the last MoveMouse position; wParam 1 is the left-button
      // key-state flag, set only on the press. Call MoveMouse first.
      Send(down ? 0x0201 : 0x0202, down ? 1 : 0, mouseLParam);
    }

    /// <summary>The pixel a world point shows at.</summary>
    public Vector2 Project(Vector3 point)
    {
      // Uses the camera's view times the projection over an 800x600 viewport with depth 0 to 1.
      Vector3 screen = Vector3.Project(point, 0f, 0f, Width, Height, 0f, 1f, Camera.ViewMatrix * ProjectionMatrix);
      return new Vector2(screen.X, screen.Y);
    }

    public void Dispose()
    {
      Cleanup();
      window.Dispose();
    }

    protected override bool InitializeGameData()
    {
      Calls.Add("InitializeGameData");
      return base.InitializeGameData();
    }

    protected override unsafe void InitializeImGuiFont(ImGuiIOPtr io)
    {
      Calls.Add("InitializeImGuiFont");
      io.NativePtr->IniFilename = null; // no imgui.ini from the tests
      base.InitializeImGuiFont(io);
    }

    protected override void SetupCamera()
    {
      // Only records the call; the base camera setup is not run.
      Calls.Add("SetupCamera");
    }

    protected override void UpdateCameraInput()
    {
      Calls.Add("UpdateCameraInput");
      Vector3 position = Camera.Position;
      // Pressed or held, so the camera moves on the frame the key goes down as well; each frame
      // moves forward by speed times the frame's time delta.
      if (InputManager.ButtonPressed(VkKeyCode.W) || InputManager.ButtonHeld(VkKeyCode.W))
        position += Camera.CamForward * Camera.Speed * RenderTime.TimeDelta;
      Camera.UpdatePositionRotation(position, Camera.Rotation);
    }

    protected override void DrawFrameEarly(bool isFocused)
    {
      Calls.Add("DrawFrameEarly");
    }

    protected override void DrawFrameLate(bool isFocused)
    {
      Calls.Add("DrawFrameLate");
    }

    protected override void RenderGuiLayer(bool isFocused)
    {
      Calls.Add("RenderGuiLayer");
      ImGui.SetNextWindowPos(new System.Numerics.Vector2(10f, 10f));
      ImGui.Begin("Test window");
      ImGui.Image(CheckerboardTextureResource.NativePointer, new System.Numerics.Vector2(16f, 16f));
      if (ImGui.Button("Press"))
        ButtonPresses++;
      // The item rect belongs to the last item drawn, the button, so this is the point a test
      // clicks to press it.
      System.Numerics.Vector2 centre = (ImGui.GetItemRectMin() + ImGui.GetItemRectMax()) * 0.5f;
      ButtonCentre = new Vector2(centre.X, centre.Y);
      ImGui.End();
    }

    protected override void DrawFramePostUI(bool isFocused)
    {
      Calls.Add("DrawFramePostUI");
    }
  }
}
