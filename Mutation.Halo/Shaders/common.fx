// Declarations shared by the pixel and vertex shaders translated from console shader data (PixelShaderJIT,
// VertexShaderJIT): the vertex to pixel interface, the constant buffers the renderer binds and the register
// mappings of the console combiners.

struct VS_OUTPUT
{
  float4 oPos : SV_POSITION;
  float4 oD0 : COLOR0;
  float4 oD1 : COLOR1;
  float4 oFog : FOG;
  float4 oT0 : TEXCOORD0;
  float4 oT1 : TEXCOORD1;
  float4 oT2 : TEXCOORD2;
  float4 oT3 : TEXCOORD3;
};

// GenericPixelShaderConstants
cbuffer PixelShaderConstants : register(b2)
{
  float4 PsConstantC0[8];
  float4 PsConstantC1[8];
  float4 FinalCombinerConstantC0;
  float4 FinalCombinerConstantC1;
  float4 BumpEnv[3];
  int ShaderSpecularLightmapType;
  int LightDefinitionSpecularEnabled;
};

// HaloVertexShaderConstants: the console constant registers, addressed as VSConstant numbers them
cbuffer VertexShaderConstants : register(b3)
{
  float4 c[208];
};

// Combiner input mappings
#define IDENTITY(x) max(0.0f, (x))
#define INVERT(x) (1.0f - saturate(x))
#define EXPAND_NORMAL(x) (2.0f * max(0.0f, (x)) - 1.0f)
#define EXPAND_NEGATE(x) (1.0f - 2.0f * max(0.0f, (x)))
#define HALFBIAS_NORMAL(x) (max(0.0f, (x)) - 0.5f)
#define HALFBIAS_NEGATE(x) (0.5f - max(0.0f, (x)))

// Combiner output mappings
#define OUT_BIAS(x) ((x) - 0.5f)
#define OUT_SCALE_BY_2(x) ((x) * 2.0f)
#define OUT_BIAS_SCALE_BY_2(x) (((x) - 0.5f) * 2.0f)
#define OUT_SCALE_BY_4(x) ((x) * 4.0f)
#define OUT_SCALE_BY_HALF(x) ((x) * 0.5f)

// Alpha test: the pixel is kept when its alpha compares true against the reference
void AlphaClipping_Less(float reference, float alpha) { clip(alpha < reference ? 1 : -1); }
void AlphaClipping_Equal(float reference, float alpha) { clip(alpha == reference ? 1 : -1); }
void AlphaClipping_LessOrEqual(float reference, float alpha) { clip(alpha <= reference ? 1 : -1); }
void AlphaClipping_Greater(float reference, float alpha) { clip(alpha > reference ? 1 : -1); }
void AlphaClipping_NotEqual(float reference, float alpha) { clip(alpha != reference ? 1 : -1); }
void AlphaClipping_GreaterOrEqual(float reference, float alpha) { clip(alpha >= reference ? 1 : -1); }
void AlphaClipping_Always(float reference, float alpha) { }
