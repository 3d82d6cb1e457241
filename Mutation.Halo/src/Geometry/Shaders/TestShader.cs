/*
 * Supplies a shader whose vertex stage multiplies each position by the matrix in constant buffer
 * b0 and whose pixel stage outputs opaque magenta, so only geometry coverage shows.
 */
using GameToolsDotNet.Rendering.DirectX.Shaders;
using SharpDX.Direct3D11;
using SharpDX.DXGI;

namespace Mutation.Halo.Geometry.Shaders
{
  /// <summary>
  /// A check shader: positions times the camera constants (b0), drawn in flat magenta.
  /// </summary>
  public class TestShader : Shader
  {
    private const string Source = @"
cbuffer CameraShaderConstants : register(b0)
{
  float4x4 gWorldViewProjectionMatrix;
};

float4 VS(float4 position : POSITION) : SV_POSITION
{
  return mul(position, gWorldViewProjectionMatrix);
}

float4 PS(float4 position : SV_POSITION) : SV_Target
{
  return float4(1.0f, 0.0f, 1.0f, 1.0f);
}
";

    protected override string ShaderSource { get { return Source; } }

    protected override InputElement[] InputElements
    {
      get
      {
        // One float4 POSITION at offset 0 in slot 0, matching the vertex stage's only input, so
        // vertices carry nothing else.
        return new[] { new InputElement("POSITION", 0, Format.R32G32B32A32_Float, 0, 0) };
      }
    }
  }
}
