using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using GameToolsDotNet.Bitmaps.Formats;
using GameToolsDotNet.Input;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.DirectX.Shaders;
using ImGuiNET;
using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using SharpDX.Mathematics.Interop;
using Device = SharpDX.Direct3D11.Device;

namespace GameToolsDotNet.Rendering.DirectX
{
  /// <summary>
  /// Hosts Direct3D 11 rendering and an ImGui user interface on a window. A subclass fills the hooks; the host calls
  /// InitializeGraphics once, then DrawFrame (and ResizeView when the window size changes) in its loop, passes the
  /// window messages to WndProcMessageUpdate and calls Cleanup at the end.
  /// </summary>
  public abstract partial class RenderManager
  {
    private readonly IntPtr formHandle;
    private SwapChain swapChain = null;
    private Texture2D backBuffer = null;
    private Texture2D depthStencilTexture = null;
    private Texture2D checkerboardTexture = null;
    private ImGuiRenderer imGuiRenderer = null;
    private IntPtr imGuiContext = IntPtr.Zero;
    private Thread renderThread = null;
    private bool hasFocus = true;

    /// <summary>Objects the user works on; each gets the input of a frame (see DrawFrame).</summary>
    protected List<IPickableObject> selectedObjects = new List<IPickableObject>();

    public RenderConfig Configuration { get; private set; }

    public Device Device { get; private set; }

    /// <summary>The swap chain's back buffer.</summary>
    public RenderTargetView RenderView { get; private set; }

    public DepthStencilView DepthStencilView { get; private set; }

    public RasterizerState RasterizerState { get; private set; }

    public RasterizerState NoCullingRasterizerState { get; private set; }

    public BlendState DefaultBlendState { get; private set; }

    public BlendState TransparencyBlendState { get; private set; }

    public DepthStencilState DepthStencilState { get; private set; }

    /// <summary>Draws over everything (no depth test) without writing depth: for gizmos.</summary>
    public DepthStencilState HighlightDepthStencilState { get; private set; }

    /// <summary>A magenta/black checkerboard, drawn where a texture is missing.</summary>
    public ShaderResourceView CheckerboardTextureResource { get; private set; }

    public Camera Camera { get; set; }

    public InputManager InputManager { get; private set; }

    public RenderTime RenderTime { get; private set; }

    public ShaderConstantManager<CameraShaderConstants> CameraShaderConstants { get; private set; }

    public Size ViewSize { get; private set; }

    /// <summary>Vertical field of view in degrees.</summary>
    public float FieldOfView { get; set; } = 70f;

    public float DrawDistanceMin { get; set; }

    public float DrawDistanceMax { get; set; } = 10000f;

    /// <summary>Draws the base's own camera window.</summary>
    public bool ShowCameraWindow { get; set; } = true;

    public Matrix ProjectionMatrix { get; private set; } = Matrix.Identity;

    public BoundingFrustum ViewFrustumBoundingBox { get; private set; }

    /// <summary>The ray from the camera through the mouse position, updated each frame.</summary>
    public Ray MouseToWorldRay { get; private set; }

    /// <summary>
    /// Needs no device: the device is made by InitializeGraphics.
    /// </summary>
    public RenderManager(IntPtr formHandle, Size viewSize, RenderConfig configuration)
    {
      this.formHandle = formHandle;
      ViewSize = viewSize;
      Configuration = configuration;
      DrawDistanceMin = configuration.DrawDistanceMinimum;
    }

    #region Overridable hooks
    /// <summary>Loads what the subclass draws; runs last in InitializeGraphics, false fails it.</summary>
    protected virtual bool InitializeGameData()
    {
      return true;
    }

    /// <summary>Adds the fonts to the atlas; the base builds the font texture from it afterwards.</summary>
    protected virtual void InitializeImGuiFont(ImGuiIOPtr io)
    {
      io.Fonts.AddFontDefault();
    }

    protected virtual void SetupCamera()
    {
    }

    protected virtual void UpdateCameraInput()
    {
    }

    protected virtual void DrawFrameEarly(bool isFocused)
    {
    }

    protected virtual void DrawFrameLate(bool isFocused)
    {
    }

    protected virtual void RenderGuiLayer(bool isFocused)
    {
    }

    protected virtual void DrawFramePostUI(bool isFocused)
    {
    }

    /// <summary>
    /// Gives the resource a subclass keeps under <paramref name="key"/>; the base keeps none (null).
    /// </summary>
    public virtual object GetResourceFromKey(object key)
    {
      return null;
    }

    public T GetResourceFromKey<T>(object key)
    {
      return (T)GetResourceFromKey(key);
    }
    #endregion

    #region Lifetime
    /// <summary>
    /// Creates the device and swap chain on the window, the back buffer and depth views, the default states, the
    /// camera, input, timing and ImGui, then the subclass's data. False when any step fails.
    /// </summary>
    public bool InitializeGraphics()
    {
      renderThread = Thread.CurrentThread;

      SwapChainDescription swapChainDescription = new SwapChainDescription()
      {
        BufferCount = 1,
        ModeDescription = new ModeDescription(ViewSize.Width, ViewSize.Height, new Rational(60, 1), Format.R8G8B8A8_UNorm),
        IsWindowed = true,
        OutputHandle = formHandle,
        SampleDescription = new SampleDescription(1, 0),
        SwapEffect = SwapEffect.Discard,
        Usage = Usage.RenderTargetOutput
      };

      DeviceCreationFlags flags = Configuration.DebugLayerEnabled ? DeviceCreationFlags.Debug : DeviceCreationFlags.None;
      Device.CreateWithSwapChain(DriverType.Hardware, flags, swapChainDescription, out Device device, out swapChain);
      Device = device;
      if (Device == null || swapChain == null)
        return false;

      CreateViews();
      CreateDefaultStates();
      CreateCheckerboardTexture();

      CameraShaderConstants = new ShaderConstantManager<CameraShaderConstants>(0);
      if (!CameraShaderConstants.InitializeGraphics(this))
        return false;

      Camera = new Camera(Configuration.UpAxis);
      if (!Camera.InitializeGraphics(this))
        return false;
      SetupCamera();

      InputManager = new InputManager();
      RenderTime = new RenderTime();

      imGuiContext = ImGui.CreateContext();
      ImGui.SetCurrentContext(imGuiContext);
      ImGuiIOPtr io = ImGui.GetIO();
      io.ConfigFlags |= ImGuiConfigFlags.DockingEnable;
      io.BackendFlags |= ImGuiBackendFlags.RendererHasVtxOffset;
      io.DisplaySize = new System.Numerics.Vector2(ViewSize.Width, ViewSize.Height);

      InitializeImGuiFont(io);
      imGuiRenderer = new ImGuiRenderer();
      if (!imGuiRenderer.InitializeGraphics(this, io))
        return false;
      imGuiRenderer.RegisterTextureView(CheckerboardTextureResource);

      UpdateViewMatrices();
      return InitializeGameData();
    }

    /// <summary>
    /// Runs one frame: time, input, camera, the subclass's drawing, the user interface over it, then present.
    /// </summary>
    public void DrawFrame()
    {
      ImGui.SetCurrentContext(imGuiContext);
      RenderTime.Update(DateTime.Now.Ticks);
      InputManager.Update();
      UpdateViewMatrices();

      ImGuiIOPtr io = ImGui.GetIO();
      bool isFocused = hasFocus;
      if (isFocused && !io.WantCaptureMouse && !io.WantCaptureKeyboard)
      {
        // The objects the user works on (tools, gizmos) take the input first; the camera moves when none used it.
        bool handled = false;
        for (int i = 0; i < selectedObjects.Count; i++)
          handled |= selectedObjects[i].HandleInput(this, null);

        if (!handled)
          UpdateCameraInput();
      }

      UpdateViewMatrices();

      DeviceContext context = Device.ImmediateContext;
      context.ClearRenderTargetView(RenderView, new RawColor4(0f, 0f, 0f, 1f));
      context.ClearDepthStencilView(DepthStencilView, DepthStencilClearFlags.Depth | DepthStencilClearFlags.Stencil, 1f, 0);
      context.OutputMerger.SetRenderTargets(DepthStencilView, RenderView);
      context.Rasterizer.SetViewport(0f, 0f, ViewSize.Width, ViewSize.Height, 0f, 1f);
      context.Rasterizer.State = RasterizerState;
      context.OutputMerger.SetBlendState(DefaultBlendState);
      context.OutputMerger.SetDepthStencilState(DepthStencilState);
      CameraShaderConstants.DrawFrame(this);

      DrawFrameEarly(isFocused);
      DrawFrameLate(isFocused);

      io.DisplaySize = new System.Numerics.Vector2(ViewSize.Width, ViewSize.Height);
      io.DeltaTime = RenderTime.TimeDelta > 0f ? RenderTime.TimeDelta : 1f / 60f;
      ImGui.NewFrame();
      if (ShowCameraWindow)
        DrawCameraWindow();
      RenderGuiLayer(isFocused);
      ImGui.Render();
      imGuiRenderer.DrawFrame(this, ImGui.GetDrawData());

      DrawFramePostUI(isFocused);

      swapChain.Present(1, PresentFlags.None);
    }

    /// <summary>
    /// Resizes the swap chain and depth buffer to <paramref name="newSize"/>; ViewSize is the new size afterwards.
    /// </summary>
    public virtual void ResizeView(Size newSize)
    {
      if (newSize.Width <= 0 || newSize.Height <= 0)
        return;

      ViewSize = newSize;
      Device.ImmediateContext.OutputMerger.SetRenderTargets((DepthStencilView)null, (RenderTargetView)null);
      DisposeViews();
      swapChain.ResizeBuffers(1, newSize.Width, newSize.Height, Format.Unknown, SwapChainFlags.None);
      CreateViews();
      UpdateViewMatrices();
    }

    /// <summary>
    /// Releases the device objects and the ImGui context. Safe after the window is gone.
    /// </summary>
    public virtual void Cleanup()
    {
      if (imGuiRenderer != null)
        imGuiRenderer.CleanupGraphics();
      imGuiRenderer = null;
      if (imGuiContext != IntPtr.Zero)
        ImGui.DestroyContext(imGuiContext);
      imGuiContext = IntPtr.Zero;

      if (CameraShaderConstants != null)
        CameraShaderConstants.CleanupGraphics();
      DisposeViews();
      DisposeAll(CheckerboardTextureResource, checkerboardTexture, RasterizerState, NoCullingRasterizerState, DefaultBlendState,
        TransparencyBlendState, DepthStencilState, HighlightDepthStencilState, swapChain, Device);
      CheckerboardTextureResource = null;
      swapChain = null;
      Device = null;
    }

    /// <summary>
    /// True on the thread that runs the frames, the only one that may use the immediate context.
    /// </summary>
    public bool CheckImmediateContextThreadOwnership()
    {
      return renderThread == Thread.CurrentThread;
    }
    #endregion

    #region Camera and picking
    /// <summary>
    /// Uploads the camera constants (after gWorldViewProjectionMatrix changed) and binds them.
    /// </summary>
    public void UpdateShaderConstants()
    {
      CameraShaderConstants.DrawFrame(this);
    }

    /// <summary>
    /// The ray from the camera through the pixel <paramref name="mousePosition"/> of a view of <paramref name="viewSize"/>.
    /// </summary>
    public Ray CalculatePickingRay(Vector2 mousePosition, Vector2 viewSize)
    {
      float x = 2f * mousePosition.X / viewSize.X - 1f;
      float y = 1f - 2f * mousePosition.Y / viewSize.Y;

      Matrix inverseViewProjection = Matrix.Invert(Camera.ViewMatrix * ProjectionMatrix);
      Vector3 near = Vector3.TransformCoordinate(new Vector3(x, y, 0f), inverseViewProjection);
      Vector3 far = Vector3.TransformCoordinate(new Vector3(x, y, 1f), inverseViewProjection);
      return new Ray(Camera.Position, Vector3.Normalize(far - near));
    }

    /// <summary>
    /// Recomputes the projection, the view frustum, the camera constants and the mouse ray from the camera.
    /// </summary>
    private void UpdateViewMatrices()
    {
      float aspect = ViewSize.Height > 0 ? ViewSize.Width / (float)ViewSize.Height : 1f;
      float fov = MathUtil.DegreesToRadians(FieldOfView);
      ProjectionMatrix = Configuration.RightHandPerspective
        ? Matrix.PerspectiveFovRH(fov, aspect, DrawDistanceMin, DrawDistanceMax)
        : Matrix.PerspectiveFovLH(fov, aspect, DrawDistanceMin, DrawDistanceMax);

      Matrix viewProjection = Camera.ViewMatrix * ProjectionMatrix;
      ViewFrustumBoundingBox = new BoundingFrustum(viewProjection);
      CameraShaderConstants.ShaderConstants.gWorldViewProjectionMatrix = Matrix.Transpose(viewProjection);
      MouseToWorldRay = CalculatePickingRay(InputManager != null ? InputManager.MousePosition : Vector2.Zero, new Vector2(ViewSize.Width, ViewSize.Height));
    }

    private void DrawCameraWindow()
    {
      if (ImGui.Begin("Camera"))
      {
        ImGui.Text(string.Format("Position: {0:F2}, {1:F2}, {2:F2}", Camera.Position.X, Camera.Position.Y, Camera.Position.Z));
        ImGui.Text(string.Format("Yaw/pitch: {0:F1}, {1:F1}", MathUtil.RadiansToDegrees(Camera.Rotation.X), MathUtil.RadiansToDegrees(Camera.Rotation.Y)));
        ImGui.Text(string.Format("Speed: {0:F1}", Camera.Speed));
      }
      ImGui.End();
    }
    #endregion

    #region Resources
    /// <summary>
    /// Creates a texture (every mip level) and its view from DDS file data; the view can be drawn in the interface by
    /// its native pointer. False, with both left as they were, when the data is not a DDS the reader takes.
    /// </summary>
    public bool LoadTexture(byte[] data, ref Texture2D texture, ref ShaderResourceView resourceView)
    {
      DirectDrawSurface surface;
      try
      {
        surface = DirectDrawSurface.FromBuffer(data);
      }
      catch (Exception)
      {
        return false;
      }

      int mipLevels = Math.Max(1, surface.MipMapCount);
      Texture2D newTexture = new Texture2D(Device, new Texture2DDescription()
      {
        Width = surface.Width,
        Height = surface.Height,
        MipLevels = mipLevels,
        ArraySize = 1,
        Format = surface.Format,
        Usage = ResourceUsage.Default,
        BindFlags = BindFlags.ShaderResource,
        SampleDescription = new SampleDescription(1, 0)
      });

      GCHandle handle = GCHandle.Alloc(surface.PixelBuffer, GCHandleType.Pinned);
      try
      {
        IntPtr pixels = handle.AddrOfPinnedObject();
        int offset = 0;
        for (int mip = 0; mip < mipLevels && offset < surface.PixelBuffer.Length; mip++)
        {
          DirectDrawSurface.CalculateMipMapPitch(surface.Width, surface.Height, mip, surface.Format, out int pitch, out int slicePitch);
          Device.ImmediateContext.UpdateSubresource(new DataBox(pixels + offset, pitch, slicePitch), newTexture, mip);
          offset += slicePitch;
        }
      }
      finally
      {
        handle.Free();
      }

      texture = newTexture;
      resourceView = new ShaderResourceView(Device, newTexture);
      if (imGuiRenderer != null)
        imGuiRenderer.RegisterTextureView(resourceView);
      return true;
    }

    private void CreateViews()
    {
      backBuffer = Texture2D.FromSwapChain<Texture2D>(swapChain, 0);
      RenderView = new RenderTargetView(Device, backBuffer);

      Texture2DDescription depthDescription = new Texture2DDescription()
      {
        Width = ViewSize.Width,
        Height = ViewSize.Height,
        MipLevels = 1,
        ArraySize = 1,
        Format = Format.D32_Float_S8X24_UInt,
        SampleDescription = new SampleDescription(1, 0),
        Usage = ResourceUsage.Default,
        BindFlags = BindFlags.DepthStencil
      };
      depthStencilTexture = new Texture2D(Device, depthDescription);
      DepthStencilView = new DepthStencilView(Device, depthStencilTexture, new DepthStencilViewDescription()
      {
        Format = Format.D32_Float_S8X24_UInt,
        Dimension = DepthStencilViewDimension.Texture2D
      });
    }

    private void DisposeViews()
    {
      DisposeAll(RenderView, backBuffer, DepthStencilView, depthStencilTexture);
      RenderView = null;
      backBuffer = null;
      DepthStencilView = null;
      depthStencilTexture = null;
    }

    private void CreateDefaultStates()
    {
      RasterizerState = new RasterizerState(Device, new RasterizerStateDescription()
      {
        CullMode = CullMode.Back,
        FillMode = FillMode.Solid,
        IsDepthClipEnabled = true
      });
      NoCullingRasterizerState = new RasterizerState(Device, new RasterizerStateDescription()
      {
        CullMode = CullMode.None,
        FillMode = FillMode.Solid,
        IsDepthClipEnabled = true
      });

      BlendStateDescription defaultBlend = new BlendStateDescription();
      defaultBlend.RenderTarget[0].IsBlendEnabled = false;
      defaultBlend.RenderTarget[0].RenderTargetWriteMask = ColorWriteMaskFlags.All;
      DefaultBlendState = new BlendState(Device, defaultBlend);

      BlendStateDescription transparencyBlend = new BlendStateDescription();
      transparencyBlend.RenderTarget[0].IsBlendEnabled = true;
      transparencyBlend.RenderTarget[0].SourceBlend = BlendOption.SourceAlpha;
      transparencyBlend.RenderTarget[0].DestinationBlend = BlendOption.InverseSourceAlpha;
      transparencyBlend.RenderTarget[0].BlendOperation = BlendOperation.Add;
      transparencyBlend.RenderTarget[0].SourceAlphaBlend = BlendOption.One;
      transparencyBlend.RenderTarget[0].DestinationAlphaBlend = BlendOption.InverseSourceAlpha;
      transparencyBlend.RenderTarget[0].AlphaBlendOperation = BlendOperation.Add;
      transparencyBlend.RenderTarget[0].RenderTargetWriteMask = ColorWriteMaskFlags.All;
      TransparencyBlendState = new BlendState(Device, transparencyBlend);

      DepthStencilState = new DepthStencilState(Device, new DepthStencilStateDescription()
      {
        IsDepthEnabled = true,
        DepthWriteMask = DepthWriteMask.All,
        DepthComparison = Comparison.Less,
        IsStencilEnabled = false
      });
      HighlightDepthStencilState = new DepthStencilState(Device, new DepthStencilStateDescription()
      {
        IsDepthEnabled = false,
        DepthWriteMask = DepthWriteMask.Zero,
        DepthComparison = Comparison.Always,
        IsStencilEnabled = false
      });
    }

    private void CreateCheckerboardTexture()
    {
      const int size = 64;
      const int cell = 8;
      byte[] pixels = new byte[size * size * 4];
      for (int y = 0; y < size; y++)
      {
        for (int x = 0; x < size; x++)
        {
          bool magenta = ((x / cell) + (y / cell)) % 2 == 0;
          int offset = (y * size + x) * 4;
          pixels[offset + 0] = magenta ? (byte)255 : (byte)0;
          pixels[offset + 1] = 0;
          pixels[offset + 2] = magenta ? (byte)255 : (byte)0;
          pixels[offset + 3] = 255;
        }
      }

      checkerboardTexture = new Texture2D(Device, new Texture2DDescription()
      {
        Width = size,
        Height = size,
        MipLevels = 1,
        ArraySize = 1,
        Format = Format.R8G8B8A8_UNorm,
        SampleDescription = new SampleDescription(1, 0),
        Usage = ResourceUsage.Default,
        BindFlags = BindFlags.ShaderResource
      });
      GCHandle handle = GCHandle.Alloc(pixels, GCHandleType.Pinned);
      try
      {
        Device.ImmediateContext.UpdateSubresource(new DataBox(handle.AddrOfPinnedObject(), size * 4, pixels.Length), checkerboardTexture, 0);
      }
      finally
      {
        handle.Free();
      }
      CheckerboardTextureResource = new ShaderResourceView(Device, checkerboardTexture);
    }

    private static void DisposeAll(params IDisposable[] items)
    {
      foreach (IDisposable item in items)
      {
        if (item != null)
          item.Dispose();
      }
    }
    #endregion
  }
}
