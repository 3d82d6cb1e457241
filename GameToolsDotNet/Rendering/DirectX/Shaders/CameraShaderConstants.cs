using System.Runtime.InteropServices;
using SharpDX;

namespace GameToolsDotNet.Rendering.DirectX.Shaders
{
  /// <summary>
  /// The camera constant buffer (register b0): the world-view-projection matrix, transposed for the shader.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct CameraShaderConstants
  {
    public const int kSizeOf = 64;

    public Matrix gWorldViewProjectionMatrix;
  }
}
