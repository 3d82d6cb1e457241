/*
 * Builds pixel and vertex shader definitions by hand, runs them through PixelShaderJIT and
 * VertexShaderJIT, and checks the generated HLSL line by line. The checks cover declarations, the
 * order of statements, zero for a combiner output with no inputs, float literals that do not
 * depend on culture, and where vertex translation stops.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Mutation.Halo.TagGroups.Code.Rendering.shaders.JIT;
using Mutation.Halo.TagGroups.Tags;
using Xunit;

namespace Mutation.Halo.Tests
{
  public class ShaderJITTests
  {
    /// <summary>
    /// Strips carriage returns before splitting on line feeds, so exact-line asserts match
    /// whichever line ending the generator uses.
    /// </summary>
    private static string[] Lines(byte[] code)
    {
      return Encoding.ASCII.GetString(code).Replace("\r", "").Split('\n');
    }

    [Fact]
    public void PixelShaderCombinersBecomeHlsl()
    {
      D3DPIXELSHADERDEF def = new D3DPIXELSHADERDEF();
      def.PSCombinerCount = 1;
      def.PSTextureModes = (int)PS_TEXTUREMODES.PS_TEXTUREMODES_PROJECT2D;
      // Stage 0: R0.rgb = T0.rgb * V0.rgb (A and B signed identity), alpha unused.
      def.PSRGBInputs[0] = 0xC8 << 24 | 0xC4 << 16;
      def.PSRGBOutputs[0] = (int)PS_REGISTER.PS_REGISTER_R0 << 4;
      // Final combiner: D = R0.rgb, G = T0.a.
      def.PSFinalCombinerInputsABCD = 0xCC;
      def.PSFinalCombinerInputsEFG = 0xD8 << 8;

      string[] lines = Lines(PixelShaderJIT.JITShaderCode("shaders\\test", def));

      Assert.Contains("Texture2D Texture0 : register(t0);", lines);
      Assert.Contains("SamplerState Sampler0 : register(s0);", lines);
      Assert.DoesNotContain(lines, l => l.Contains("Texture1"));
      // IndexOf gives -1 for a missing line, so the chained comparisons below also prove that each
      // line is present and in the order sample, combiner, final rgb, final alpha.
      int sample = Array.IndexOf(lines, "\tT0 = Texture0.Sample(Sampler0, I.oT0.xy / I.oT0.w);");
      int combiner = Array.IndexOf(lines, "\tR0.rgb = T0.rgb * V0.rgb;");
      int final = Array.IndexOf(lines, "\tR0.rgb = R0.rgb;");
      int alpha = Array.IndexOf(lines, "\tR0.a = T0.a;");
      Assert.True(sample > 0 && combiner > sample && final > combiner && alpha > final);
      // The return statement must be the third entry from the end of the split output.
      Assert.Equal("\treturn R0;", lines[lines.Length - 3]);
    }

    [Fact]
    public void APixelShaderCombinerOutputWithoutInputsIsZero()
    {
      D3DPIXELSHADERDEF def = new D3DPIXELSHADERDEF();
      def.PSCombinerCount = 1;
      def.PSTextureModes = (int)PS_TEXTUREMODES.PS_TEXTUREMODES_PROJECT2D;
      // Stage 0: R0.rgb = T0.rgb * V0.rgb, and R1.rgb from C * D, which are both zero.
      def.PSRGBInputs[0] = 0xC8 << 24 | 0xC4 << 16;
      def.PSRGBOutputs[0] = (int)PS_REGISTER.PS_REGISTER_R0 << 4 | (int)PS_REGISTER.PS_REGISTER_R1;
      def.PSFinalCombinerInputsABCD = 0xCC;
      def.PSFinalCombinerInputsEFG = 0xD8 << 8;

      string[] lines = Lines(PixelShaderJIT.JITShaderCode("shaders\\test", def));

      Assert.Contains("\tR1.rgb = 0;", lines);
      // A right-hand side left empty would produce a line ending in "= ;".
      Assert.DoesNotContain(lines, l => l.EndsWith("= ;"));
    }

    [Fact]
    public void AlphaClippingWritesItsReferenceValueAsAnHlslLiteralInAnyCulture()
    {
      CultureInfo culture = Thread.CurrentThread.CurrentCulture;
      try
      {
        // de-DE formats 0.25 as "0,25", so culture-sensitive formatting would fail the check
        // below.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        PixelShaderRenderState state = new PixelShaderRenderState { AlphaTestEnabled = true, AlphaTestComparison = 4, AlphaTestReferenceValue = 0.25f };
        Assert.Contains("AlphaClipping_Greater(0.25f, R0.a);", state.GetAdditionalShaderStatements());
      }
      finally
      {
        // Restored so that later tests keep the thread's culture.
        Thread.CurrentThread.CurrentCulture = culture;
      }
    }

    [Fact]
    public void VertexShaderMicrocodeBecomesHlsl()
    {
      // Each instruction is four 32-bit words. Three instructions follow, and the third comes
      // after the one marked final.
      uint[] words =
      {
        // mul r0, v0, c[0]
        0, 2u << 21 | 0x1B, 2u << 26 | 0x1Bu << 17 | 3u << 11, 0xFu << 24,
        // mov oPos, r0 paired with rcp r1.x, r0.w; final instruction
        0, 2u << 25 | 1u << 21 | 0x1B, 1u << 26 | 0x3FC, 1u << 28 | 8u << 16 | 0xFu << 12 | 1u << 11 | 1,
        // after the final marker: not translated
        0, 1u << 21 | 0x1B, 1u << 26, 0xFu << 24 | 5u << 20,
      };
      // The program is led by a 4 byte header.
      byte[] code = new byte[4].Concat(words.SelectMany(BitConverter.GetBytes)).ToArray();
      // A single input block with data 0 is what yields the single va_position : POSITION0
      // parameter asserted below.
      compiled_shader_block[] inputs = { new compiled_shader_block { data = 0 } };

      string[] lines = Lines(VertexShaderJIT.JITShaderCode("shaders\\test", code, inputs));

      Assert.Contains("VS_OUTPUT main(float4 va_position : POSITION0)", lines);
      Assert.Contains("\tfloat4 WorldTransform1 = c[0];", lines);
      // Keeps only the lines after the first tab-indented comment, dropping comment and blank
      // lines, so just the translated statements remain.
      string[] body = lines.SkipWhile(l => !l.StartsWith("\t//")).Where(l => !l.StartsWith("\t//") && l != "").ToArray();
      Assert.Equal(new[]
      {
        "\tfloat4 i0_0 = (float4)(va_position * WorldTransform1);",
        "\tr0 = i0_0;",
        // both units read r0 before either writes
        "\tfloat4 i1_0 = (float4)(r0);",
        "\tfloat4 i1_1 = (float4)(1.0f / r0.w);",
        "\toPos = i1_0;",
        "\tr1.x = i1_1.x;",
        "\tVS_OUTPUT O;",
        "\tO.oPos = oPos;",
      }, body.Take(8));
      // No i2_ temporaries means the third instruction was not translated.
      Assert.DoesNotContain(lines, l => l.Contains("i2_0"));

      // Six bytes is the 4-byte header plus 2, less than one 16-byte instruction, and it is
      // rejected with InvalidDataException.
      Assert.Throws<InvalidDataException>(() => VertexShaderJIT.JITShaderCode("shaders\\test", new byte[6], inputs));
    }
  }
}
