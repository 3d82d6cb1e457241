using System.Runtime.InteropServices;
using GameToolsDotNet.Rendering.DirectX.Shaders;
using SharpDX;
using SharpDX.Direct3D11;
using SharpDX.DXGI;

namespace Mutation.Halo.Geometry.Shaders
{
  /// <summary>
  /// Lines and triangles in one colour per vertex, or all in gWireframeColor when gColorOverrideEnabled is set.
  /// Reads the camera constants (b0) and its own constants (b1).
  /// </summary>
  public class Simple_WireframeMeshShader : Shader
  {
    /// <summary>A vertex: position (w = 1) and colour, 32 bytes.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Vertex
    {
      public Vector4 Position;

      public Vector4 Color;
    }

    /// <summary>The shader's constant buffer (b1); the colour starts at the second register.</summary>
    [StructLayout(LayoutKind.Explicit, Size = kSizeOf)]
    public struct ShaderConstants
    {
      public const int kSizeOf = 32;

      [FieldOffset(0)]
      public int gColorOverrideEnabled;

      [FieldOffset(16)]
      public Vector4 gWireframeColor;
    }

    private const string Source = @"
cbuffer CameraShaderConstants : register(b0)
{
  float4x4 gWorldViewProjectionMatrix;
};

cbuffer WireframeShaderConstants : register(b1)
{
  int gColorOverrideEnabled;
  float4 gWireframeColor;
};

struct VS_INPUT
{
  float4 Position : POSITION;
  float4 Color : COLOR;
};

struct PS_INPUT
{
  float4 Position : SV_POSITION;
  float4 Color : COLOR;
};

PS_INPUT VS(VS_INPUT input)
{
  PS_INPUT output;
  output.Position = mul(input.Position, gWorldViewProjectionMatrix);
  output.Color = gColorOverrideEnabled != 0 ? gWireframeColor : input.Color;
  return output;
}

float4 PS(PS_INPUT input) : SV_Target
{
  return input.Color;
}
";

    protected override string ShaderSource { get { return Source; } }

    protected override InputElement[] InputElements
    {
      get
      {
        return new[]
        {
          new InputElement("POSITION", 0, Format.R32G32B32A32_Float, 0, 0),
          new InputElement("COLOR", 0, Format.R32G32B32A32_Float, 16, 0)
        };
      }
    }
  }
}
