// Stand-in for SharpDX.Direct3D11's description structures (no Direct3D 11 here); fields and defaults as in Direct3D 11.
using SharpDX.DXGI;
using SharpDX.Mathematics.Interop;

namespace SharpDX.Direct3D11
{
  /// <summary>
  /// These hold settings and check none. Where the library's structures have more fields, settings
  /// that only those fields carry cannot be expressed here.
  /// </summary>
  public struct BufferDescription
  {
    public int SizeInBytes;
    public ResourceUsage Usage;
    public BindFlags BindFlags;
    public CpuAccessFlags CpuAccessFlags;
    public ResourceOptionFlags OptionFlags;
    public int StructureByteStride;

    public BufferDescription(int sizeInBytes, ResourceUsage usage, BindFlags bindFlags, CpuAccessFlags cpuAccessFlags, ResourceOptionFlags optionFlags, int structureByteStride)
    {
      SizeInBytes = sizeInBytes;
      Usage = usage;
      BindFlags = bindFlags;
      CpuAccessFlags = cpuAccessFlags;
      OptionFlags = optionFlags;
      StructureByteStride = structureByteStride;
    }
  }

  public struct Texture2DDescription
  {
    public int Width;
    public int Height;
    public int MipLevels;
    public int ArraySize;
    public Format Format;
    public SampleDescription SampleDescription;
    public ResourceUsage Usage;
    public BindFlags BindFlags;
    public CpuAccessFlags CpuAccessFlags;
    public ResourceOptionFlags OptionFlags;
  }

  public struct Texture3DDescription
  {
    public int Width;
    public int Height;
    public int Depth;
    public int MipLevels;
    public Format Format;
    public ResourceUsage Usage;
    public BindFlags BindFlags;
    public CpuAccessFlags CpuAccessFlags;
    public ResourceOptionFlags OptionFlags;
  }

  /// <summary>
  /// This has no Flags or per-dimension members, unlike SharpDX's description, so a read-only view
  /// or a mip or array slice cannot be chosen.
  /// </summary>
  public struct DepthStencilViewDescription
  {
    public Format Format;
    public DepthStencilViewDimension Dimension;
  }

  public struct InputElement
  {
    public string SemanticName;
    public int SemanticIndex;
    public Format Format;
    public int AlignedByteOffset;
    public int Slot;
    public InputClassification Classification;
    public int InstanceDataStepRate;

    public InputElement(string name, int index, Format format, int offset, int slot)
      : this(name, index, format, offset, slot, InputClassification.PerVertexData, 0)
    {
    }

    public InputElement(string name, int index, Format format, int offset, int slot, InputClassification slotClass, int stepRate)
    {
      SemanticName = name;
      SemanticIndex = index;
      Format = format;
      AlignedByteOffset = offset;
      Slot = slot;
      Classification = slotClass;
      InstanceDataStepRate = stepRate;
    }
  }

  public struct VertexBufferBinding
  {
    public Buffer Buffer;
    public int Stride;
    public int Offset;

    public VertexBufferBinding(Buffer buffer, int stride, int offset)
    {
      Buffer = buffer;
      Stride = stride;
      Offset = offset;
    }
  }

  public struct DepthStencilOperationDescription
  {
    public StencilOperation FailOperation;
    public StencilOperation DepthFailOperation;
    public StencilOperation PassOperation;
    public Comparison Comparison;
  }

  public struct DepthStencilStateDescription
  {
    public bool IsDepthEnabled;
    public DepthWriteMask DepthWriteMask;
    public Comparison DepthComparison;
    public bool IsStencilEnabled;
    public byte StencilReadMask;
    public byte StencilWriteMask;
    public DepthStencilOperationDescription FrontFace;
    public DepthStencilOperationDescription BackFace;

    public static DepthStencilStateDescription Default()
    {
      var face = new DepthStencilOperationDescription { FailOperation = StencilOperation.Keep, DepthFailOperation = StencilOperation.Keep, PassOperation = StencilOperation.Keep, Comparison = Comparison.Always };
      return new DepthStencilStateDescription { IsDepthEnabled = true, DepthWriteMask = DepthWriteMask.All, DepthComparison = Comparison.Less, StencilReadMask = 0xFF, StencilWriteMask = 0xFF, FrontFace = face, BackFace = face };
    }
  }

  /// <summary>
  /// SharpDX's description also has slope-scaled depth bias, depth bias clamp, multisample and
  /// antialiased-line fields. They are missing here, so only the defaults Default gives them in
  /// Direct3D 11 can apply.
  /// </summary>
  public struct RasterizerStateDescription
  {
    public FillMode FillMode;
    public CullMode CullMode;
    public bool IsFrontCounterClockwise;
    public int DepthBias;
    public bool IsDepthClipEnabled;
    public bool IsScissorEnabled;

    public static RasterizerStateDescription Default()
    {
      return new RasterizerStateDescription { FillMode = FillMode.Solid, CullMode = CullMode.Back, IsDepthClipEnabled = true };
    }
  }

  public struct RenderTargetBlendDescription
  {
    public bool IsBlendEnabled;
    public BlendOption SourceBlend;
    public BlendOption DestinationBlend;
    public BlendOperation BlendOperation;
    public BlendOption SourceAlphaBlend;
    public BlendOption DestinationAlphaBlend;
    public BlendOperation AlphaBlendOperation;
    public ColorWriteMaskFlags RenderTargetWriteMask;
  }

  /// <summary>A class, as in SharpDX, so that RenderTarget[i] fields can be set in place.</summary>
  public class BlendStateDescription
  {
    public bool AlphaToCoverageEnable;
    public bool IndependentBlendEnable;
    public RenderTargetBlendDescription[] RenderTarget = new RenderTargetBlendDescription[8];

    public static BlendStateDescription Default()
    {
      var description = new BlendStateDescription();
      for (int i = 0; i < description.RenderTarget.Length; i++)
      {
        description.RenderTarget[i] = new RenderTargetBlendDescription { SourceBlend = BlendOption.One, DestinationBlend = BlendOption.Zero, BlendOperation = BlendOperation.Add, SourceAlphaBlend = BlendOption.One, DestinationAlphaBlend = BlendOption.Zero, AlphaBlendOperation = BlendOperation.Add, RenderTargetWriteMask = ColorWriteMaskFlags.All };
      }
      return description;
    }

    public BlendStateDescription Clone()
    {
      var description = (BlendStateDescription)MemberwiseClone();
      description.RenderTarget = (RenderTargetBlendDescription[])RenderTarget.Clone();
      return description;
    }
  }

  public struct SamplerStateDescription
  {
    public Filter Filter;
    public TextureAddressMode AddressU;
    public TextureAddressMode AddressV;
    public TextureAddressMode AddressW;
    public float MipLodBias;
    public int MaximumAnisotropy;
    public Comparison ComparisonFunction;
    public RawColor4 BorderColor;
    public float MinimumLod;
    public float MaximumLod;

    public static SamplerStateDescription Default()
    {
      return new SamplerStateDescription { Filter = Filter.MinMagMipLinear, AddressU = TextureAddressMode.Clamp, AddressV = TextureAddressMode.Clamp, AddressW = TextureAddressMode.Clamp, MaximumAnisotropy = 1, ComparisonFunction = Comparison.Never, BorderColor = new RawColor4(1, 1, 1, 1), MinimumLod = float.MinValue, MaximumLod = float.MaxValue };
    }
  }
}
