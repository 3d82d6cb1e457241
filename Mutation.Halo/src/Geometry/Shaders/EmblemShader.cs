using System.Runtime.InteropServices;
using GameToolsDotNet.Rendering.DirectX.Shaders;
using SharpDX;
using SharpDX.Direct3D11;
using SharpDX.DXGI;

namespace Mutation.Halo.Geometry.Shaders
{
  /// <summary>
  /// A textured billboard: the position goes through the world transform rows c0-c3 of the vertex constants (b3), the
  /// texture in t0 is tinted by pixel constant 0 (b2).
  /// </summary>
  public class EmblemShader : Shader
  {
    /// <summary>A vertex: position and texture coordinate, 24 bytes.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Vertex
    {
      public Vector4 va_position;

      public Vector2 va_texcoord;
    }

    private const string Source = @"
cbuffer GenericPixelShaderConstants : register(b2)
{
  float4 PixelConstants[16];
};

cbuffer HaloVertexShaderConstants : register(b3)
{
  float4 VertexConstants[208];
};

Texture2D gIcon : register(t0);
SamplerState gSampler : register(s0);

struct VS_INPUT
{
  float4 va_position : POSITION;
  float2 va_texcoord : TEXCOORD0;
};

struct PS_INPUT
{
  float4 Position : SV_POSITION;
  float2 Texcoord : TEXCOORD0;
};

PS_INPUT VS(VS_INPUT input)
{
  PS_INPUT output;
  output.Position = float4(dot(input.va_position, VertexConstants[0]), dot(input.va_position, VertexConstants[1]),
    dot(input.va_position, VertexConstants[2]), dot(input.va_position, VertexConstants[3]));
  output.Texcoord = input.va_texcoord;
  return output;
}

float4 PS(PS_INPUT input) : SV_Target
{
  return gIcon.Sample(gSampler, input.Texcoord) * PixelConstants[0];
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
          new InputElement("TEXCOORD", 0, Format.R32G32_Float, 16, 0)
        };
      }
    }
  }
}
