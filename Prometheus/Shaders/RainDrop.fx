// Sprites falling over the view (RainFallEffect): 2D positions in pixels through an orthographic matrix, a sprite
// sheet cell per quad, faded by the per-vertex opacity.

cbuffer RainDropConstants : register(b0)
{
  row_major float4x4 mvp;
};

Texture2D spriteSheet : register(t0);
SamplerState spriteSampler : register(s0);

struct VS_INPUT
{
  float2 Position : POSITION;
  float2 Texcoord : TEXCOORD0;
  float2 Opacity : COLOR0; // x: opacity, y: padding
};

struct PS_INPUT
{
  float4 Position : SV_POSITION;
  float2 Texcoord : TEXCOORD0;
  float Opacity : COLOR0;
};

PS_INPUT VS(VS_INPUT input)
{
  PS_INPUT output;
  output.Position = mul(float4(input.Position, 0.0f, 1.0f), mvp);
  output.Texcoord = input.Texcoord;
  output.Opacity = input.Opacity.x;
  return output;
}

float4 PS(PS_INPUT input) : SV_Target
{
  float4 color = spriteSheet.Sample(spriteSampler, input.Texcoord);
  color.a *= input.Opacity;
  return color;
}
