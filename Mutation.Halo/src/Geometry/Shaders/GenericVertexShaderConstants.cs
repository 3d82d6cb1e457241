using System.Runtime.InteropServices;

namespace Mutation.Halo.Geometry.Shaders
{
  /// <summary>
  /// The generic vertex shader constant buffer (register b1). Nothing writes into it yet; it keeps the slot bound.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = kSizeOf)]
  public struct GenericVertexShaderConstants
  {
    public const int kSizeOf = 16;

    public const int kIdentifier = 0x47565343;
  }
}
