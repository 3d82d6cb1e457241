// Stand-in for SharpDX.Direct3D11's Device (no Direct3D 11 here): it makes every resource, reports full format support and
// no concurrent creates, and its immediate context accepts every call.
using System;
using System.Threading;
using SharpDX.Direct3D;
using SharpDX.DXGI;

namespace SharpDX.Direct3D11
{
  /// <summary>
  /// Creation ignores the driver type, flags and feature levels and never fails. The device and
  /// each child get a value from a shared counter in place of a COM interface pointer, starting at
  /// 1, so no two objects share one.
  /// </summary>
  public class Device : ComObject
  {
    public DeviceContext ImmediateContext { get; }

    public Device(DriverType driverType, DeviceCreationFlags flags = DeviceCreationFlags.None, params FeatureLevel[] featureLevels)
      : base(DeviceChild.NextPointer())
    {
      ImmediateContext = new DeviceContext(this);
    }

    public static void CreateWithSwapChain(DriverType driverType, DeviceCreationFlags flags, SwapChainDescription swapChainDescription, out Device device, out SwapChain swapChain)
    {
      device = new Device(driverType, flags);
      swapChain = new SwapChain(device, swapChainDescription);
    }

    /// <summary>Answers no concurrent creates (resources are then loaded one after another) and no command lists.</summary>
    public Result CheckThreadingSupport(out bool concurrentCreates, out bool commandLists)
    {
      concurrentCreates = false;
      commandLists = false;
      return Result.Ok;
    }

    public FormatSupport CheckFormatSupport(Format format)
    {
      // Every format except Unknown gets the same three texture bits, even block-compressed and
      // depth formats, where Direct3D 11 answers per format.
      return format == Format.Unknown ? FormatSupport.None : FormatSupport.Texture2D | FormatSupport.Texture3D | FormatSupport.TextureCube;
    }

    // Nothing native to release.
    protected override void Dispose(bool disposing)
    {
    }
  }

  /// <summary>Base of everything a device makes: each gets its own pointer value (a texture id for ImGui) and a debug name.</summary>
  public abstract class DeviceChild : ComObject
  {
    private static long lastPointer;

    public Device Device { get; }

    public string DebugName { get; set; }

    protected DeviceChild(Device device)
      : base(NextPointer())
    {
      Device = device;
    }

    internal static IntPtr NextPointer()
    {
      return new IntPtr(Interlocked.Increment(ref lastPointer));
    }

    // Nothing native to release.
    protected override void Dispose(bool disposing)
    {
    }
  }

  public class ClassLinkage : DeviceChild
  {
    public ClassLinkage(Device device)
      : base(device)
    {
    }
  }

  public class VertexShader : DeviceChild
  {
    public byte[] Bytecode { get; }

    /// <summary>
    /// Any bytes are taken, such as the source text Compile hands back, where Direct3D 11 rejects
    /// bytes that are not valid shader bytecode.
    /// </summary>
    public VertexShader(Device device, byte[] shaderBytecode, ClassLinkage linkage = null)
      : base(device)
    {
      Bytecode = shaderBytecode;
    }
  }

  public class PixelShader : DeviceChild
  {
    public byte[] Bytecode { get; }

    public PixelShader(Device device, byte[] shaderBytecode, ClassLinkage linkage = null)
      : base(device)
    {
      Bytecode = shaderBytecode;
    }
  }

  public class InputLayout : DeviceChild
  {
    public byte[] Bytecode { get; }

    public InputElement[] Elements { get; }

    public InputLayout(Device device, byte[] shaderBytecode, InputElement[] elements)
      : base(device)
    {
      Bytecode = shaderBytecode;
      Elements = elements;
    }
  }

  public class SamplerState : DeviceChild
  {
    public SamplerStateDescription Description { get; }

    public SamplerState(Device device, SamplerStateDescription description)
      : base(device)
    {
      Description = description;
    }
  }

  public class RasterizerState : DeviceChild
  {
    public RasterizerStateDescription Description { get; }

    public RasterizerState(Device device, RasterizerStateDescription description)
      : base(device)
    {
      Description = description;
    }
  }

  public class BlendState : DeviceChild
  {
    public BlendStateDescription Description { get; }

    public BlendState(Device device, BlendStateDescription description)
      : base(device)
    {
      Description = description.Clone();
    }
  }

  public class DepthStencilState : DeviceChild
  {
    public DepthStencilStateDescription Description { get; }

    public DepthStencilState(Device device, DepthStencilStateDescription description)
      : base(device)
    {
      Description = description;
    }
  }

  public abstract class ResourceView : DeviceChild
  {
    public Resource Resource { get; }

    protected ResourceView(Device device, Resource resource)
      : base(device)
    {
      Resource = resource;
    }
  }

  public class ShaderResourceView : ResourceView
  {
    public ShaderResourceView(Device device, Resource resource)
      : base(device, resource)
    {
    }
  }

  public class RenderTargetView : ResourceView
  {
    public RenderTargetView(Device device, Resource resource)
      : base(device, resource)
    {
    }
  }

  public class DepthStencilView : ResourceView
  {
    public DepthStencilViewDescription Description { get; }

    public DepthStencilView(Device device, Resource resource)
      : base(device, resource)
    {
    }

    public DepthStencilView(Device device, Resource resource, DepthStencilViewDescription description)
      : base(device, resource)
    {
      Description = description;
    }
  }
}
