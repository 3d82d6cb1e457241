/*
 * Generates HLSL source, returned as ASCII bytes, from console vertex shader microcode.
 * JITShaderCode has ReadProgram split the microcode into disassembled instructions. It then makes
 * one pass over every token so a VertexShaderJITState records each register used, and only after
 * that writes the function: parameters, zeroed locals, input and constant locals, one block per
 * instruction and the copy into VS_OUTPUT. The tracking pass must finish first because the
 * declarations depend on it. WriteInstruction, EmitOperation and GetSourceString turn each token
 * into an expression and an assignment.
 */
using Mutation.Halo.Geometry;
using Mutation.Halo.TagGroups.Tags;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Mutation.Halo.TagGroups.Code.Rendering.shaders.JIT
{
  /// <summary>
  /// Translates console vertex shader microcode (16 bytes per instruction, optionally led by a 4 byte program header)
  /// into an HLSL vs_4_0 "main" that reads the inputs named by the classification's register aliases, the constant
  /// registers c[0..207] and writes the VS_OUTPUT of common.fx.
  /// </summary>
  public partial class VertexShaderJIT
  {
    /// <summary>
    /// Four 32-bit words of microcode per instruction.
    /// </summary>
    private const int kInstructionSize = 16;

    /// <summary>
    /// r0 through r11 are declared zeroed in every generated function, used or not.
    /// </summary>
    private const int kTemporaryRegisterCount = 12;

    public static byte[] JITShaderCode(string shaderTagPath, byte[] code, compiled_shader_block[] inputMappings, string additionalStatements = null)
    {
      // Throws InvalidDataException before anything is written when the length is not a multiple
      // of 16 plus 0 or 4.
      List<VSInstructionToken[]> program = ReadProgram(code);

      VertexShaderJITState state = new VertexShaderJITState(inputMappings);
      foreach (VSInstructionToken[] instruction in program)
      {
        foreach (VSInstructionToken token in instruction)
        {
          // nop units take no part in tracking and are skipped again when writing.
          if (token.Opcode == VSOpcode.nop)
            continue;

          // Destination and sources are both recorded, so every register touched gets declared
          // later.
          state.TrackRegisterUse(token.DestinationRegister);
          foreach (VSRegisterToken source in token.SourceRegisters)
            state.TrackRegisterUse(source);
        }
      }

      using (MemoryStream memStream = new MemoryStream())
      using (StreamWriter writer = new StreamWriter(memStream, Encoding.ASCII))
      {
        writer.WriteLine("// Vertex shader code generated from console microcode");
        writer.WriteLine("// Vertex shader: " + shaderTagPath);
        writer.WriteLine();
        writer.WriteLine("#include \"common.fx\"");
        writer.WriteLine();

        // Inputs mapped to vertex elements become parameters with the semantics of the vertex declarations
        int[] inputs = state.UniqueInputRegisters.Where(i => i < inputMappings.Length).OrderBy(i => i).ToArray();
        // Inputs below the mapping count become parameters in ascending register order, each typed
        // with its alias's semantic and index, e.g. POSITION and 0 give POSITION0.
        writer.WriteLine("VS_OUTPUT main(" + string.Join(", ", inputs.Select(i =>
        {
          (string semantic, int index) = VertexDeclaration.VertexRegisterSemantics[(VertexInputRegisterAlias)inputMappings[i].data];
          return $"float4 {state.GetRemappedRegister(VSRegisterType.Input, i)} : {semantic}{index}";
        })) + ")");
        writer.WriteLine("{");

        // Zeroing lets microcode that reads a register before writing it still compile, reading
        // zero.
        for (int i = 0; i < kTemporaryRegisterCount; i++)
          writer.WriteLine($"\tfloat4 r{i} = float4(0.0f, 0.0f, 0.0f, 0.0f);");
        writer.WriteLine("\tfloat4 temp = float4(0.0f, 0.0f, 0.0f, 0.0f);");
        // a0 is the address register that arl writes in WriteInstruction.
        writer.WriteLine("\tint4 a0 = int4(0, 0, 0, 0);");
        // One zeroed local per VSOutputRegister member, named after the member.
        foreach (VSOutputRegister output in Enum.GetValues(typeof(VSOutputRegister)))
          writer.WriteLine($"\tfloat4 {output} = float4(0.0f, 0.0f, 0.0f, 0.0f);");

        // Inputs past the vertex elements are read from the remapped input constants
        foreach (int i in state.UniqueInputRegisters.Where(i => i >= inputMappings.Length).OrderBy(i => i))
        {
          // Inputs at or past the mapping count read c[192 + i], e.g. input 2 with two mappings
          // reads c[194], unless the remapped name is already a c[...] expression.
          string name = state.GetRemappedRegister(VSRegisterType.Input, i);
          if (!name.StartsWith("c["))
            writer.WriteLine($"\tfloat4 {name} = c[{192 + i}];");
        }

        // Named constants (see VSConstant) are read into locals of that name
        foreach (int i in state.UniqueConstantRegisters.Where(i => i >= 0).OrderBy(i => i))
        {
          // Only constants the state names get a local.
          string name = state.GetRemappedRegister(VSRegisterType.Constant, i);
          if (name != null)
            writer.WriteLine($"\tfloat4 {name} = c[{i}];");
        }
        writer.WriteLine();

        // Each instruction's index keeps its result names unique.
        for (int i = 0; i < program.Count; i++)
          WriteInstruction(writer, state, program[i], i);

        writer.WriteLine();
        // Caller statements follow the translated program, so they can read and change the output
        // locals before they are copied into O.
        if (!string.IsNullOrEmpty(additionalStatements))
          writer.WriteLine(additionalStatements);

        writer.WriteLine("\tVS_OUTPUT O;");
        writer.WriteLine("\tO.oPos = oPos;");
        writer.WriteLine("\tO.oD0 = oD0;");
        writer.WriteLine("\tO.oD1 = oD1;");
        writer.WriteLine("\tO.oFog = oFog;");
        // oT0 through oT3 are copied whether or not the program wrote them.
        for (int i = 0; i < 4; i++)
          writer.WriteLine($"\tO.oT{i} = oT{i};");
        writer.WriteLine("\treturn O;");
        writer.WriteLine("}");
        writer.Flush();

        // Flush above pushes the writer's buffer into the stream first; ASCII writes no byte-order
        // mark.
        return memStream.ToArray();
      }
    }

    /// <summary>
    /// Splits the microcode into instructions, up to and including the one that carries the final marker.
    /// </summary>
    private static List<VSInstructionToken[]> ReadProgram(byte[] code)
    {
      // A remainder of 4 is taken as the program header and skipped, e.g. 36 bytes give two
      // instructions starting at offset 4.
      if (code.Length % kInstructionSize != 0 && code.Length % kInstructionSize != 4)
        throw new InvalidDataException("Vertex shader microcode is not a whole number of instructions");

      List<VSInstructionToken[]> program = new List<VSInstructionToken[]>();
      for (int offset = code.Length % kInstructionSize; offset < code.Length; offset += kInstructionSize)
      {
        uint[] microcode = new uint[4];
        // BitConverter reads each word in the machine's byte order.
        for (int i = 0; i < 4; i++)
          microcode[i] = BitConverter.ToUInt32(code, offset + i * 4);

        VSInstruction instruction = new VSInstruction(microcode);
        program.Add(instruction.Disassemble());

        // Bytes after the marked instruction are ignored; with no marker every instruction is
        // read.
        if (instruction.finalInsMarker != 0)
          break;
      }

      return program;
    }

    /// <summary>
    /// Every unit of one instruction reads the registers as they were before the instruction, so all results are
    /// computed first and written after.
    /// </summary>
    private static void WriteInstruction(StreamWriter writer, VertexShaderJITState state, VSInstructionToken[] tokens, int index)
    {
      List<(VSInstructionToken, string)> results = new List<(VSInstructionToken, string)>();
      foreach (VSInstructionToken token in tokens)
      {
        if (token.Opcode == VSOpcode.nop)
          continue;

        writer.WriteLine($"\t// {token.OriginalDisassembly}");
        // e.g. i5_1 is the second non-nop unit of instruction 5.
        string result = $"i{index}_{results.Count}";
        writer.WriteLine($"\tfloat4 {result} = {EmitOperation(state, token)};");
        results.Add((token, result));
      }

      // Because every write comes after all reads, one unit writing a register another unit of the
      // same instruction reads cannot change that read.
      foreach ((VSInstructionToken token, string result) in results)
      {
        VSRegisterToken destination = token.DestinationRegister;
        // arl loads a0.x with the floor of x as an int, e.g. 2.7 gives 2 and -0.5 gives -1; other
        // opcodes write through the destination's component mask.
        if (token.Opcode == VSOpcode.arl)
          writer.WriteLine($"\ta0.x = (int)floor({result}.x);");
        else
          writer.WriteLine($"\t{state.GetRegisterString(destination)} = {result}{destination.GetComponentMaskString()};");
      }
    }

    private static string EmitOperation(VertexShaderJITState state, VSInstructionToken token)
    {
      // Each opcode below reads only as many of these sources as it uses.
      string[] s = token.SourceRegisters.Select(r => GetSourceString(state, r)).ToArray();
      string expression;

      switch (token.Opcode)
      {
        case VSOpcode.mov:
        case VSOpcode.arl:
          // arl passes its source through here; its flooring happens in WriteInstruction.
          expression = s[0];
          break;
        case VSOpcode.mul:
          expression = $"{s[0]} * {s[1]}";
          break;
        case VSOpcode.add:
          expression = $"{s[0]} + {s[1]}";
          break;
        case VSOpcode.mad:
          expression = $"{s[0]} * {s[1]} + {s[2]}";
          break;
        case VSOpcode.dp3:
          expression = $"dot(({s[0]}).xyz, ({s[1]}).xyz)";
          break;
        case VSOpcode.dph:
          // dph: a three-component dot plus the w of the second source.
          expression = $"dot(({s[0]}).xyz, ({s[1]}).xyz) + ({s[1]}).w";
          break;
        case VSOpcode.dp4:
          expression = $"dot({s[0]}, {s[1]})";
          break;
        case VSOpcode.dst:
          expression = $"dst({s[0]}, {s[1]})";
          break;
        case VSOpcode.min:
          expression = $"min({s[0]}, {s[1]})";
          break;
        case VSOpcode.max:
          expression = $"max({s[0]}, {s[1]})";
          break;
        case VSOpcode.slt:
          // The cast turns each component comparison into 1 or 0.
          expression = $"(float4)({s[0]} < {s[1]})";
          break;
        case VSOpcode.sge:
          expression = $"(float4)({s[0]} >= {s[1]})";
          break;
        case VSOpcode.rcp:
          expression = $"1.0f / {s[0]}";
          break;
        case VSOpcode.rcc:
          // The reciprocal keeps the sign of the source while its magnitude is bounded by the two
          // constants.
          expression = $"sign({s[0]}) * clamp(1.0f / abs({s[0]}), 5.42101e-20f, 1.884467e19f)";
          break;
        case VSOpcode.rsq:
          // abs keeps rsq defined for negative inputs.
          expression = $"rsqrt(abs({s[0]}))";
          break;
        case VSOpcode.expp:
          expression = $"float4(exp2(floor({s[0]})), {s[0]} - floor({s[0]}), exp2({s[0]}), 1.0f)";
          break;
        case VSOpcode.logp:
          expression = $"float4(floor(log2(abs({s[0]}))), abs({s[0]}) / exp2(floor(log2(abs({s[0]})))), log2(abs({s[0]})), 1.0f)";
          break;
        case VSOpcode.lit:
          // x, y and w match the three arguments of the HLSL lit intrinsic.
          expression = $"lit(({s[0]}).x, ({s[0]}).y, ({s[0]}).w)";
          break;
        default:
          // The exception leaves JITShaderCode through its using blocks, so no partial code is
          // returned.
          throw new NotSupportedException($"Vertex shader opcode {token.Opcode} not supported");
      }

      // A scalar result is replicated to every component
      return $"(float4)({expression})";
    }

    /// <summary>
    /// A swizzle of two or three components repeats its last component, so it is written out to four.
    /// </summary>
    private static string GetSourceString(VertexShaderJITState state, VSRegisterToken source)
    {
      // Lengths one and four are left as they are.
      int length = source.GetComponentMaskLength();
      if (length == 2 || length == 3)
        source.ExtendComponentMask(4);

      // Negation prefixes a minus to the register string.
      return (source.Negate ? "-" : "") + state.GetRegisterString(source);
    }
  }
}
