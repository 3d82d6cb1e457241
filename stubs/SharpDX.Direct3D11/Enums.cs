// Stand-in for SharpDX.Direct3D11's enumerations (no Direct3D 11 here); values as in Direct3D 11.
using System;

namespace SharpDX.Direct3D11
{
  /// <summary>
  /// Each enumeration holds only some of Direct3D 11's members, so a missing one such as
  /// BindFlags.UnorderedAccess can only be cast in from its number.
  /// </summary>
  [Flags]
  public enum BindFlags
  {
    None = 0,
    VertexBuffer = 1,
    IndexBuffer = 2,
    ConstantBuffer = 4,
    ShaderResource = 8,
    RenderTarget = 32,
    DepthStencil = 64
  }

  public enum ResourceUsage
  {
    Default = 0,
    Immutable = 1,
    Dynamic = 2,
    Staging = 3
  }

  [Flags]
  public enum CpuAccessFlags
  {
    None = 0,
    Write = 0x10000,
    Read = 0x20000
  }

  [Flags]
  public enum ResourceOptionFlags
  {
    None = 0,
    TextureCube = 4
  }

  [Flags]
  public enum FormatSupport
  {
    None = 0,
    Texture2D = 32,
    Texture3D = 64,
    TextureCube = 128
  }

  [Flags]
  public enum DeviceCreationFlags
  {
    None = 0,
    SingleThreaded = 1,
    Debug = 2,
    BgraSupport = 32
  }

  public enum InputClassification
  {
    PerVertexData = 0,
    PerInstanceData = 1
  }

  public enum Comparison
  {
    Never = 1,
    Less = 2,
    Equal = 3,
    LessEqual = 4,
    Greater = 5,
    NotEqual = 6,
    GreaterEqual = 7,
    Always = 8
  }

  public enum StencilOperation
  {
    Keep = 1,
    Zero = 2,
    Replace = 3,
    IncrementAndClamp = 4,
    DecrementAndClamp = 5,
    Invert = 6,
    Increment = 7,
    Decrement = 8
  }

  public enum DepthWriteMask
  {
    Zero = 0,
    All = 1
  }

  public enum CullMode
  {
    None = 1,
    Front = 2,
    Back = 3
  }

  public enum FillMode
  {
    Wireframe = 2,
    Solid = 3
  }

  public enum Filter
  {
    MinMagMipPoint = 0,
    MinMagPointMipLinear = 1,
    MinPointMagLinearMipPoint = 4,
    MinPointMagMipLinear = 5,
    MinLinearMagMipPoint = 16,
    MinLinearMagPointMipLinear = 17,
    MinMagLinearMipPoint = 20,
    MinMagMipLinear = 21,
    Anisotropic = 85
  }

  public enum TextureAddressMode
  {
    Wrap = 1,
    Mirror = 2,
    Clamp = 3,
    Border = 4
  }

  public enum BlendOption
  {
    Zero = 1,
    One = 2,
    SourceColor = 3,
    InverseSourceColor = 4,
    SourceAlpha = 5,
    InverseSourceAlpha = 6,
    DestinationAlpha = 7,
    InverseDestinationAlpha = 8,
    DestinationColor = 9,
    InverseDestinationColor = 10,
    SourceAlphaSaturate = 11,
    BlendFactor = 14,
    InverseBlendFactor = 15
  }

  public enum BlendOperation
  {
    Add = 1,
    Subtract = 2,
    ReverseSubtract = 3,
    Minimum = 4,
    Maximum = 5
  }

  [Flags]
  public enum ColorWriteMaskFlags
  {
    None = 0,
    Red = 1,
    Green = 2,
    Blue = 4,
    Alpha = 8,
    All = 15
  }

  [Flags]
  public enum DepthStencilClearFlags
  {
    Depth = 1,
    Stencil = 2
  }

  public enum DepthStencilViewDimension
  {
    Unknown = 0,
    Texture2D = 3
  }
}
