/*
 * Holds the 208 four-float vertex shader registers in one fixed array of 3328 bytes, so the struct
 * can be uploaded whole as a constant buffer. Both indexers read or write a register as a Vector4
 * at float offset index times four.
 */
using System;
using System.Runtime.InteropServices;
using SharpDX;

namespace Mutation.Halo.Geometry.Shaders
{
  /// <summary>
  /// The vertex shader constant registers c0-c207 (register b3), addressed by number or by <see cref="VSConstant"/>.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = kSizeOf)]
  public unsafe struct HaloVertexShaderConstants
  {
    private const int kConstantCount = 208;

    public const int kSizeOf = kConstantCount * 16;

    private fixed float constants[kConstantCount * 4];

    public Vector4 this[int index]
    {
      get
      {
        CheckIndex(index);
        fixed (float* c = constants)
          return *(Vector4*)(c + index * 4);
      }
      set
      {
        CheckIndex(index);
        fixed (float* c = constants)
          *(Vector4*)(c + index * 4) = value;
      }
    }

    public Vector4 this[VSConstant constant]
    {
      get { return this[(int)constant]; }
      set { this[(int)constant] = value; }
    }

    private static void CheckIndex(int index)
    {
      // Rejects indices outside 0-207, which covers a VSConstant value out of that range too.
      if (index < 0 || index >= kConstantCount)
        throw new ArgumentOutOfRangeException(nameof(index));
    }
  }
}
