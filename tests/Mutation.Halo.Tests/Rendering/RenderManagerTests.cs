/*
 * Exercises the frame loop of a renderer: the order of its setup and per-frame hooks, the resizing
 * of its buffers, camera input held back by focus loss and by the interface, mouse ray picking,
 * and camera movement over a frame's time. TestRenderer records each hook it reaches in Calls, so
 * tests clear that list just before the frame they inspect. Each test disposes the renderer in its
 * finally block.
 */
using System;
using GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons;
using SharpDX;
using SharpDX.Direct3D11;
using Xunit;

namespace Mutation.Halo.Tests.Rendering
{
  public class RenderManagerTests
  {
    /// <summary>
    /// These are Win32 message numbers, passed to Send.
    /// </summary>
    private const int WM_KILLFOCUS = 0x0008;
    private const int WM_KEYDOWN = 0x0100;

    [Fact]
    public void InitializeThenOneFrameCallsTheHooksInOrder()
    {
      TestRenderer renderer = TestRenderer.Create();
      try
      {
        // Creating the renderer runs the setup hooks, which are checked and then cleared so that
        // the frame's list starts empty.
        Assert.Equal(new[] { "SetupCamera", "InitializeImGuiFont", "InitializeGameData" }, renderer.Calls);
        renderer.Calls.Clear();

        renderer.DrawFrame();

        // Camera input comes first, then the early and late draw stages, the interface, and the
        // post-interface stage.
        Assert.Equal(new[] { "UpdateCameraInput", "DrawFrameEarly", "DrawFrameLate", "RenderGuiLayer", "DrawFramePostUI" }, renderer.Calls);
      }
      finally
      {
        renderer.Dispose();
      }
    }

    [Fact]
    public void ResizingGivesTheBackBufferAndDepthBufferTheNewSize()
    {
      TestRenderer renderer = TestRenderer.Create();
      try
      {
        renderer.ResizeView(new System.Drawing.Size(1024, 512));
        // A frame is drawn before the checks, and the back buffer and depth buffer must both match
        // the 1024x512 view.
        renderer.DrawFrame();

        Assert.Equal(new System.Drawing.Size(1024, 512), renderer.ViewSize);
        Texture2D backBuffer = (Texture2D)renderer.RenderView.Resource;
        Texture2D depthBuffer = (Texture2D)renderer.DepthStencilView.Resource;
        Assert.Equal(1024, backBuffer.Description.Width);
        Assert.Equal(512, backBuffer.Description.Height);
        Assert.Equal(1024, depthBuffer.Description.Width);
        Assert.Equal(512, depthBuffer.Description.Height);
      }
      finally
      {
        renderer.Dispose();
      }
    }

    [Fact]
    public void CameraIsNotMovedWhileTheWindowHasNoFocus()
    {
      TestRenderer renderer = TestRenderer.Create();
      try
      {
        // After focus loss, the next frame must skip camera input.
        renderer.Send(WM_KILLFOCUS);
        renderer.Calls.Clear();

        renderer.DrawFrame();

        Assert.DoesNotContain("UpdateCameraInput", renderer.Calls);
      }
      finally
      {
        renderer.Dispose();
      }
    }

    [Fact]
    public void AClickOnTheInterfaceReachesItsButtonAndNotTheCamera()
    {
      TestRenderer renderer = TestRenderer.Create();
      try
      {
        renderer.DrawFrame();
        renderer.DrawFrame(); // a new window shows from its second frame
        // The mouse moves onto the button one frame before the press.
        renderer.MoveMouse(renderer.ButtonCentre);
        renderer.DrawFrame();
        renderer.LeftButton(true);
        // Calls is cleared only for the press and release frames, the ones in which the camera
        // must get no input.
        renderer.Calls.Clear();
        renderer.DrawFrame();
        renderer.LeftButton(false);
        renderer.DrawFrame();

        // The press and the release together count as one button press.
        Assert.Equal(1, renderer.ButtonPresses);
        Assert.DoesNotContain("UpdateCameraInput", renderer.Calls);
      }
      finally
      {
        renderer.Dispose();
      }
    }

    [Fact]
    public void RayFromTheViewCentreHitsWhatIsInFrontAndMissesWhatIsBehind()
    {
      TestRenderer renderer = TestRenderer.Create();
      try
      {
        // A yaw of pi/2 turns the view from +X to +Y, and the camera sits at z 2, the height of
        // both boxes.
        renderer.Camera.UpdatePositionRotation(new Vector3(0f, 0f, 2f), new Vector2(MathUtil.PiOverTwo, 0f)); // looking along +Y
        // With the mouse at the centre of the view, MouseToWorldRay runs along the view axis.
        renderer.MoveMouse(new Vector2(TestRenderer.Width / 2, TestRenderer.Height / 2));
        renderer.DrawFrame();

        Box inFront = new Box(1f, 1f, 1f, new Vector3(0f, 10f, 2f), Quaternion.Identity);
        Box behind = new Box(1f, 1f, 1f, new Vector3(0f, -10f, 2f), Quaternion.Identity);

        Assert.True(inFront.DoPickingTest(renderer, renderer.MouseToWorldRay, null, out float distance, out object hit));
        // The box spans y 9.5 to 10.5, so the ray from y 0 enters it at distance 9.5, and the hit
        // object is that entry point.
        Assert.Equal(9.5f, distance, 2);
        Assert.Equal(9.5f, ((Vector3)hit).Y, 2);
        Assert.False(behind.DoPickingTest(renderer, renderer.MouseToWorldRay, null, out _, out _));
      }
      finally
      {
        renderer.Dispose();
      }
    }

    [Fact]
    public void HoldingForwardMovesTheCameraBySpeedTimesTheFrameTime()
    {
      TestRenderer renderer = TestRenderer.Create();
      try
      {
        Vector3 start = new Vector3(1f, 2f, 3f);
        renderer.Camera.UpdatePositionRotation(start, new Vector2(MathUtil.PiOverTwo, 0f)); // looking along +Y
        renderer.Camera.Speed = 10f;
        renderer.DrawFrame();

        renderer.Send(WM_KEYDOWN, 0x57); // W
        // Setting the last tick half a second back makes the next frame's delta about 0.5 s; the
        // range up to 0.6 allows for the frame's own time.
        renderer.RenderTime.CurrentTickCount = DateTime.Now.Ticks - TimeSpan.FromMilliseconds(500).Ticks;
        renderer.DrawFrame();

        float delta = renderer.RenderTime.TimeDelta;
        Assert.InRange(delta, 0.5f, 0.6f);
        Vector3 moved = renderer.Camera.Position;
        Assert.Equal(start.X, moved.X, 3);
        // The camera moves forward along +Y at speed 10, so a delta of 0.5 takes it from y 2 to 7
        // and leaves X and Z alone.
        Assert.Equal(start.Y + 10f * delta, moved.Y, 3);
        Assert.Equal(start.Z, moved.Z, 3);
      }
      finally
      {
        renderer.Dispose();
      }
    }
  }
}
