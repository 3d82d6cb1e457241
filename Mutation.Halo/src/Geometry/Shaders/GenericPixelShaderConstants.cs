using System;
using System.Runtime.InteropServices;
using SharpDX;

namespace Mutation.Halo.Geometry.Shaders
{
  /// <summary>
  /// The pixel shader constant buffer (register b2): the combiner constants C0[8] (indices 0-7) and C1[8] (indices
  /// 8-15), the final combiner constants, the bump environment matrices and the shader's specular/lightmap types.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = kSizeOf)]
  public unsafe struct GenericPixelShaderConstants
  {
    public const int kSizeOf = 352;

    public const int kIdentifier = 0x47505343;

    private const int kCombinerConstantCount = 16;

    private fixed float combinerConstants[kCombinerConstantCount * 4];

    public Vector4 FinalCombinerConstantC0;

    public Vector4 FinalCombinerConstantC1;

    public Vector4 BumpEnv0;

    public Vector4 BumpEnv1;

    public Vector4 BumpEnv2;

    public short ShaderSpecularType;

    public short ShaderLightmapType;

    public int LightDefinitionSpecularEnabled;

    /// <summary>Combiner constant <paramref name="index"/>: C0[index] below 8, C1[index - 8] from 8.</summary>
    public Vector4 this[int index]
    {
      get
      {
        CheckIndex(index);
        fixed (float* c = combinerConstants)
          return *(Vector4*)(c + index * 4);
      }
      set
      {
        CheckIndex(index);
        fixed (float* c = combinerConstants)
          *(Vector4*)(c + index * 4) = value;
      }
    }

    private static void CheckIndex(int index)
    {
      if (index < 0 || index >= kCombinerConstantCount)
        throw new ArgumentOutOfRangeException(nameof(index));
    }
  }
}
