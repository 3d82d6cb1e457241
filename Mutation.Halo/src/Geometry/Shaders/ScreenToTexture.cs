using System.Runtime.InteropServices;
using GameToolsDotNet.Rendering.DirectX.Shaders;
using SharpDX;
using SharpDX.Direct3D11;
using SharpDX.DXGI;

namespace Mutation.Halo.Geometry.Shaders
{
  /// <summary>A vertex of the full-screen quad: clip-space position and texture coordinate, 24 bytes.</summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct ScreenToTextureVertex
  {
    public Vector4 Position;

    public Vector2 Texcoord;

    public ScreenToTextureVertex(Vector4 position, Vector2 texcoord)
    {
      Position = position;
      Texcoord = texcoord;
    }
  }

  /// <summary>
  /// Copies the texture in slot t0 onto the bound target: the quad's positions pass through unchanged.
  /// </summary>
  public class ScreenToTexture : Shader
  {
    private const string Source = @"
Texture2D gSource : register(t0);
SamplerState gSampler : register(s0);

struct VS_INPUT
{
  float4 Position : POSITION;
  float2 Texcoord : TEXCOORD0;
};

struct PS_INPUT
{
  float4 Position : SV_POSITION;
  float2 Texcoord : TEXCOORD0;
};

PS_INPUT VS(VS_INPUT input)
{
  PS_INPUT output;
  output.Position = input.Position;
  output.Texcoord = input.Texcoord;
  return output;
}

float4 PS(PS_INPUT input) : SV_Target
{
  return gSource.Sample(gSampler, input.Texcoord);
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
