// Stand-in for SharpDX.Direct3D11's DeviceContext and pipeline stages (no Direct3D 11 here): every call is accepted and
// nothing is drawn; uploads land in the resource's SubresourceData, and bound targets, viewports and states can be read back.
using System;
using System.Runtime.InteropServices;
using SharpDX.Direct3D;
using SharpDX.DXGI;
using SharpDX.Mathematics.Interop;

namespace SharpDX.Direct3D11
{
  /// <summary>
  /// Only some pipeline state is kept: render targets and the depth-stencil view, viewports, the
  /// rasterizer, blend and depth-stencil states, the topology and the input layout. Vertex and
  /// index buffers, shaders, shader resources, samplers, constant buffers and scissor rectangles
  /// are dropped, so they cannot be read back.
  /// </summary>
  public class DeviceContext : DeviceChild
  {
    public InputAssemblerStage InputAssembler { get; } = new InputAssemblerStage();

    public OutputMergerStage OutputMerger { get; } = new OutputMergerStage();

    public RasterizerStage Rasterizer { get; } = new RasterizerStage();

    public VertexShaderStage VertexShader { get; } = new VertexShaderStage();

    public PixelShaderStage PixelShader { get; } = new PixelShaderStage();

    internal DeviceContext(Device device)
      : base(device)
    {
    }

    public void ClearRenderTargetView(RenderTargetView renderTargetView, RawColor4 color)
    {
    }

    public void ClearDepthStencilView(DepthStencilView depthStencilView, DepthStencilClearFlags clearFlags, float depth, byte stencil)
    {
    }

    public void Draw(int vertexCount, int startVertexLocation)
    {
    }

    public void DrawIndexed(int indexCount, int startIndexLocation, int baseVertexLocation)
    {
    }

    /// <summary>
    /// Row and depth pitch are ignored, and the value's bytes replace the subresource's bytes
    /// whatever the resource's size. Direct3D 11 copies only within the subresource's extent.
    /// </summary>
    public void UpdateSubresource<T>(ref T data, Resource resource, int subresource = 0, int rowPitch = 0, int depthPitch = 0) where T : struct
    {
      resource.SubresourceData[subresource] = ToBytes(new[] { data });
    }

    public void UpdateSubresource<T>(T[] data, Resource resource, int subresource = 0, int rowPitch = 0, int depthPitch = 0) where T : struct
    {
      resource.SubresourceData[subresource] = ToBytes(data);
    }

    /// <summary>Copies RowPitch times the subresource's row count (times its depth, by SlicePitch, for volumes).</summary>
    public void UpdateSubresource(DataBox source, Resource resource, int subresource = 0)
    {
      resource.GetLayout(subresource, out _, out int rows, out int depth);
      resource.Write(subresource, source.DataPointer, depth > 1 ? source.SlicePitch * depth : source.RowPitch * rows);
    }

    internal static byte[] ToBytes<T>(T[] data) where T : struct
    {
      var bytes = new byte[Utilities.SizeOf(data)];
      var handle = GCHandle.Alloc(data, GCHandleType.Pinned);
      Marshal.Copy(handle.AddrOfPinnedObject(), bytes, 0, bytes.Length);
      handle.Free();
      return bytes;
    }
  }

  public class InputAssemblerStage
  {
    public PrimitiveTopology PrimitiveTopology { get; set; }

    public InputLayout InputLayout { get; set; }

    public void SetVertexBuffers(int slot, VertexBufferBinding vertexBufferBinding)
    {
    }

    public void SetVertexBuffers(int firstSlot, params VertexBufferBinding[] vertexBufferBindings)
    {
    }

    public void SetIndexBuffer(Buffer indexBuffer, Format format, int offset)
    {
    }
  }

  public class OutputMergerStage
  {
    private RenderTargetView[] renderTargets = new RenderTargetView[0];
    private DepthStencilView depthStencilView;

    public DepthStencilState DepthStencilState { get; set; }

    public int DepthStencilReference { get; set; }

    public BlendState BlendState { get; set; }

    public RawColor4 BlendFactor { get; set; }

    public int BlendSampleMask { get; set; } = -1;

    public void SetRenderTargets(RenderTargetView renderTargetView)
    {
      SetRenderTargets(null, renderTargetView);
    }

    public void SetRenderTargets(DepthStencilView depthStencilView, RenderTargetView renderTargetView)
    {
      SetRenderTargets(depthStencilView, new[] { renderTargetView });
    }

    public void SetRenderTargets(DepthStencilView depthStencilView, params RenderTargetView[] renderTargetViews)
    {
      this.depthStencilView = depthStencilView;
      renderTargets = renderTargetViews ?? new RenderTargetView[0];
    }

    public RenderTargetView[] GetRenderTargets(int numViews, out DepthStencilView depthStencilView)
    {
      depthStencilView = this.depthStencilView;
      var views = new RenderTargetView[numViews];
      Array.Copy(renderTargets, views, Math.Min(numViews, renderTargets.Length));
      return views;
    }

    public void SetDepthStencilState(DepthStencilState depthStencilState, int stencilReference = 0)
    {
      DepthStencilState = depthStencilState;
      DepthStencilReference = stencilReference;
    }

    /// <summary>No blend factor means white, as in Direct3D 11.</summary>
    public void SetBlendState(BlendState blendState, RawColor4? blendFactor = null, int sampleMask = -1)
    {
      BlendState = blendState;
      BlendFactor = blendFactor ?? new RawColor4(1, 1, 1, 1);
      BlendSampleMask = sampleMask;
    }
  }

  public class RasterizerStage
  {
    private RawViewportF[] viewports = new RawViewportF[0];

    public RasterizerState State { get; set; }

    public void SetViewport(float x, float y, float width, float height, float minZ = 0.0f, float maxZ = 1.0f)
    {
      SetViewports(new[] { new RawViewportF { X = x, Y = y, Width = width, Height = height, MinDepth = minZ, MaxDepth = maxZ } });
    }

    /// <summary>A count of 0 takes every viewport given.</summary>
    public void SetViewports(RawViewportF[] viewports, int count = 0)
    {
      this.viewports = new RawViewportF[count == 0 ? viewports.Length : count];
      Array.Copy(viewports, this.viewports, this.viewports.Length);
    }

    public T[] GetViewports<T>() where T : struct
    {
      // Only T = RawViewportF works: any other struct, even one with the same layout, fails the
      // array cast with InvalidCastException.
      return (T[])(object)viewports.Clone();
    }

    public void SetScissorRectangle(int left, int top, int right, int bottom)
    {
    }
  }

  public abstract class CommonShaderStage
  {
    public void SetShaderResource(int slot, ShaderResourceView resourceView)
    {
    }

    public void SetShaderResources(int startSlot, params ShaderResourceView[] resourceViews)
    {
    }

    public void SetSampler(int slot, SamplerState sampler)
    {
    }

    public void SetConstantBuffer(int slot, Buffer constantBuffer)
    {
    }
  }

  public abstract class CommonShaderStage<T> : CommonShaderStage where T : DeviceChild
  {
    public void Set(T shader)
    {
    }
  }

  public class VertexShaderStage : CommonShaderStage<VertexShader>
  {
  }

  public class PixelShaderStage : CommonShaderStage<PixelShader>
  {
  }
}
