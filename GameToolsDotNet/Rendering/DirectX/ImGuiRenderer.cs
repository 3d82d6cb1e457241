/*
 * Renders ImGui draw data with Direct3D 11. InitializeGraphics compiles the embedded HLSL through
 * the Shader base, creates the constant buffer, raster, depth and sampler states, and uploads the
 * font atlas, registering its view as the atlas texture id. Each DrawFrame copies every draw
 * list's vertices and indices into one shared pair of growing arrays and GPU buffers. It then sets
 * an orthographic projection over the display rectangle and issues one indexed draw per command,
 * using that command's scissor rectangle and texture. Texture ids are native view pointers,
 * resolved through a cache.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ImGuiNET;
using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using GameToolsDotNet.Rendering.DirectX.Shaders;
using Buffer = SharpDX.Direct3D11.Buffer;

namespace GameToolsDotNet.Rendering.DirectX
{
  /// <summary>
  /// Draws ImGui's draw data onto the render view. The interface writes depth so that what is drawn after it (behind
  /// an open window) stays hidden.
  /// </summary>
  internal class ImGuiRenderer : Shader
  {
    /// <summary>
    /// The vertex shader multiplies matrix by vector, which under HLSL's default column-major
    /// packing matches the untransposed SharpDX matrix uploaded in DrawFrame.
    /// </summary>
    private const string Source = @"
cbuffer ImGuiConstants : register(b0)
{
  float4x4 ProjectionMatrix;
};

struct VS_INPUT
{
  float2 pos : POSITION;
  float2 uv : TEXCOORD0;
  float4 col : COLOR0;
};

struct PS_INPUT
{
  float4 pos : SV_POSITION;
  float4 col : COLOR0;
  float2 uv : TEXCOORD0;
};

SamplerState sampler0 : register(s0);
Texture2D texture0 : register(t0);

PS_INPUT VS(VS_INPUT input)
{
  PS_INPUT output;
  output.pos = mul(ProjectionMatrix, float4(input.pos.xy, 0.0f, 1.0f));
  output.col = input.col;
  output.uv = input.uv;
  return output;
}

float4 PS(PS_INPUT input) : SV_Target
{
  return input.col * texture0.Sample(sampler0, input.uv);
}
";

    private Buffer constantBuffer = null;
    private Buffer vertexBuffer = null;
    private Buffer indexBuffer = null;
    private ImDrawVert[] vertices = new ImDrawVert[0];
    private ushort[] indices = new ushort[0];
    private RasterizerState rasterizerState = null;
    private DepthStencilState depthStencilState = null;
    private SamplerState samplerState = null;
    private Texture2D fontTexture = null;
    private ShaderResourceView fontView = null;
    /// <summary>
    /// Keyed by native pointer, the same value ImGui carries as a texture id; filled by
    /// RegisterTextureView or on first use.
    /// </summary>
    private readonly Dictionary<IntPtr, ShaderResourceView> textureViews = new Dictionary<IntPtr, ShaderResourceView>();

    protected override string ShaderSource { get { return Source; } }

    protected override InputElement[] InputElements
    {
      get
      {
        // Offsets 0, 8 and 16 follow ImDrawVert: position, then UV, then a packed RGBA colour, 20
        // bytes per vertex.
        return new[]
        {
          new InputElement("POSITION", 0, Format.R32G32_Float, 0, 0),
          new InputElement("TEXCOORD", 0, Format.R32G32_Float, 8, 0),
          new InputElement("COLOR", 0, Format.R8G8B8A8_UNorm, 16, 0)
        };
      }
    }

    /// <summary>
    /// Compiles the shaders, makes the states and uploads the font atlas as it stands (it is not rebuilt or cleared).
    /// </summary>
    public bool InitializeGraphics(RenderManager manager, ImGuiIOPtr io)
    {
      if (!InitializeGraphics(manager))
        return false;

      Device device = manager.Device;
      constantBuffer = Buffer.Create(device, BindFlags.ConstantBuffer, new Matrix[] { Matrix.Identity });

      // Scissor is on so each command's clip rectangle limits it; with no culling, triangles draw
      // regardless of winding.
      rasterizerState = new RasterizerState(device, new RasterizerStateDescription()
      {
        FillMode = FillMode.Solid,
        CullMode = CullMode.None,
        IsScissorEnabled = true,
        IsDepthClipEnabled = true
      });
      // Comparison Always draws every pixel whatever the depth buffer holds, while still writing
      // depth there.
      depthStencilState = new DepthStencilState(device, new DepthStencilStateDescription()
      {
        IsDepthEnabled = true,
        DepthWriteMask = DepthWriteMask.All,
        DepthComparison = Comparison.Always,
        IsStencilEnabled = false
      });
      samplerState = new SamplerState(device, new SamplerStateDescription()
      {
        Filter = Filter.MinMagMipLinear,
        AddressU = TextureAddressMode.Wrap,
        AddressV = TextureAddressMode.Wrap,
        AddressW = TextureAddressMode.Wrap,
        ComparisonFunction = Comparison.Always,
        MaximumLod = float.MaxValue
      });

      // Atlas pixels are RGBA32, so width * bytesPerPixel is the row pitch: a 512-wide atlas at 4
      // bytes gives 2048.
      io.Fonts.GetTexDataAsRGBA32(out IntPtr pixels, out int width, out int height, out int bytesPerPixel);
      fontTexture = new Texture2D(device, new Texture2DDescription()
      {
        Width = width,
        Height = height,
        MipLevels = 1,
        ArraySize = 1,
        Format = Format.R8G8B8A8_UNorm,
        SampleDescription = new SampleDescription(1, 0),
        Usage = ResourceUsage.Default,
        BindFlags = BindFlags.ShaderResource
      });
      device.ImmediateContext.UpdateSubresource(new DataBox(pixels, width * bytesPerPixel, width * height * bytesPerPixel), fontTexture, 0);
      fontView = new ShaderResourceView(device, fontTexture);
      RegisterTextureView(fontView);
      // The font's texture id is its view's pointer, which GetTextureView then finds in the cache.
      io.Fonts.SetTexID(fontView.NativePointer);
      return true;
    }

    /// <summary>
    /// Uploads the vertices and indices of every draw list and draws each command with its texture and clip rectangle.
    /// </summary>
    public unsafe void DrawFrame(RenderManager manager, ImDrawDataPtr drawData)
    {
      // With nothing to draw, every buffer and device state is left untouched.
      if (drawData.CmdListsCount == 0 || drawData.TotalVtxCount == 0)
        return;

      Device device = manager.Device;
      DeviceContext context = device.ImmediateContext;

      if (vertices.Length < drawData.TotalVtxCount)
      {
        // Slack of 5000 vertices, and 10000 indices below, avoids recreating buffers each time the
        // counts grow slightly; for example, 1200 vertices allocate 6200.
        vertices = new ImDrawVert[drawData.TotalVtxCount + 5000];
        if (vertexBuffer != null)
          vertexBuffer.Dispose();
        vertexBuffer = Buffer.Create(device, BindFlags.VertexBuffer, vertices);
      }
      if (indices.Length < drawData.TotalIdxCount)
      {
        indices = new ushort[drawData.TotalIdxCount + 10000];
        if (indexBuffer != null)
          indexBuffer.Dispose();
        indexBuffer = Buffer.Create(device, BindFlags.IndexBuffer, indices);
      }

      int vertexOffset = 0;
      int indexOffset = 0;
      for (int n = 0; n < drawData.CmdListsCount; n++)
      {
        ImDrawListPtr cmdList = drawData.CmdListsRange[n];
        // Lists are packed back to back; vertexOffset and indexOffset mark where the next list
        // starts.
        fixed (ImDrawVert* destination = &vertices[vertexOffset])
        {
          long bytes = cmdList.VtxBuffer.Size * sizeof(ImDrawVert);
          System.Buffer.MemoryCopy((void*)cmdList.VtxBuffer.Data, destination, bytes, bytes);
        }
        fixed (ushort* destination = &indices[indexOffset])
        {
          long bytes = cmdList.IdxBuffer.Size * sizeof(ushort);
          System.Buffer.MemoryCopy((void*)cmdList.IdxBuffer.Data, destination, bytes, bytes);
        }
        vertexOffset += cmdList.VtxBuffer.Size;
        indexOffset += cmdList.IdxBuffer.Size;
      }
      context.UpdateSubresource(vertices, vertexBuffer);
      context.UpdateSubresource(indices, indexBuffer);

      float left = drawData.DisplayPos.X;
      float top = drawData.DisplayPos.Y;
      // Passing top + height as bottom maps DisplayPos to the top-left and DisplayPos +
      // DisplaySize to the bottom-right, with y growing downward.
      Matrix projection = Matrix.OrthoOffCenterLH(left, left + drawData.DisplaySize.X, top + drawData.DisplaySize.Y, top, 0f, 1f);
      context.UpdateSubresource(ref projection, constantBuffer);

      SetupRenderState(manager, drawData);

      // These advance per list, because each command's index and vertex offsets are relative to
      // its own list.
      int globalVertexOffset = 0;
      int globalIndexOffset = 0;
      for (int n = 0; n < drawData.CmdListsCount; n++)
      {
        ImDrawListPtr cmdList = drawData.CmdListsRange[n];
        for (int i = 0; i < cmdList.CmdBuffer.Size; i++)
        {
          ImDrawCmdPtr cmd = cmdList.CmdBuffer[i];
          if (cmd.UserCallback != IntPtr.Zero)
          {
            // ImDrawCallback_ResetRenderState is the value -1.
            if (cmd.UserCallback == new IntPtr(-1))
              SetupRenderState(manager, drawData);
            else
              // A callback placed in a draw list (ImDrawListPtr.AddCallback) is called with its user data in place of drawing.
              Marshal.GetDelegateForFunctionPointer<ImGuiUI.ImDrawList_UserCallback>(cmd.UserCallback)(cmd.UserCallbackData);
            continue;
          }

          // Clip rectangles are in display coordinates while the viewport starts at 0. DisplayPos
          // (100, 50) and ClipRect (110, 60, 300, 200) give a scissor of (10, 10, 200, 150) as
          // left, top, right, bottom.
          context.Rasterizer.SetScissorRectangle((int)(cmd.ClipRect.X - left), (int)(cmd.ClipRect.Y - top), (int)(cmd.ClipRect.Z - left), (int)(cmd.ClipRect.W - top));
          context.PixelShader.SetShaderResource(0, GetTextureView(cmd.TextureId));
          // Indices are 16-bit and local to their list, so the list's global vertex offset is
          // passed as the base vertex.
          context.DrawIndexed((int)cmd.ElemCount, (int)cmd.IdxOffset + globalIndexOffset, (int)cmd.VtxOffset + globalVertexOffset);
        }
        globalVertexOffset += cmdList.VtxBuffer.Size;
        globalIndexOffset += cmdList.IdxBuffer.Size;
      }
    }

    /// <summary>
    /// Also runs mid-frame when a command asks for a reset, so it sets every state the draws rely
    /// on.
    /// </summary>
    private void SetupRenderState(RenderManager manager, ImDrawDataPtr drawData)
    {
      DeviceContext context = manager.Device.ImmediateContext;
      context.OutputMerger.SetRenderTargets(manager.DepthStencilView, manager.RenderView);
      context.Rasterizer.SetViewport(0f, 0f, drawData.DisplaySize.X, drawData.DisplaySize.Y, 0f, 1f);
      context.InputAssembler.PrimitiveTopology = PrimitiveTopology.TriangleList;
      // Stride 20 is ImDrawVert: four floats of position and UV plus one packed colour.
      context.InputAssembler.SetVertexBuffers(0, new VertexBufferBinding(vertexBuffer, sizeof(float) * 4 + sizeof(uint), 0));
      // 16-bit indices, matching the ushort array uploaded in DrawFrame.
      context.InputAssembler.SetIndexBuffer(indexBuffer, Format.R16_UInt, 0);
      // Runs the Shader base's DrawFrame before the constant buffer, sampler and states below are
      // bound.
      DrawFrame(manager);
      context.VertexShader.SetConstantBuffer(0, constantBuffer);
      context.PixelShader.SetSampler(0, samplerState);
      // the manager's alpha blending: source alpha over what is drawn
      context.OutputMerger.SetBlendState(manager.TransparencyBlendState);
      context.OutputMerger.SetDepthStencilState(depthStencilState);
      context.Rasterizer.State = rasterizerState;
    }

    /// <summary>
    /// Makes <paramref name="view"/> known by its texture id (its native pointer), so it is bound as it is.
    /// </summary>
    public void RegisterTextureView(ShaderResourceView view)
    {
      textureViews[view.NativePointer] = view;
    }

    /// <summary>
    /// The view behind an ImGui texture id (a shader resource view's native pointer): a registered one, else a view
    /// wrapping the pointer.
    /// </summary>
    private ShaderResourceView GetTextureView(IntPtr textureId)
    {
      // An unknown id is wrapped once and cached, so later commands with the same id reuse that
      // wrapper.
      if (!textureViews.TryGetValue(textureId, out ShaderResourceView view))
      {
        view = CppObject.FromPointer<ShaderResourceView>(textureId);
        textureViews[textureId] = view;
      }
      return view;
    }

    public override void CleanupGraphics()
    {
      base.CleanupGraphics();
      // Null entries, such as buffers never created because nothing was drawn, are skipped.
      IDisposable[] items = { constantBuffer, vertexBuffer, indexBuffer, rasterizerState, depthStencilState, samplerState, fontView, fontTexture };
      foreach (IDisposable item in items)
      {
        if (item != null)
          item.Dispose();
      }
      // After the cache is emptied, ids seen following a new InitializeGraphics are looked up
      // afresh.
      textureViews.Clear();
    }
  }
}
