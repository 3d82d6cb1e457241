// Stand-in for SharpDX.D3DCompiler (no shader compiler here): Compile and CompileFromFile hand back the source text as the
// bytecode, with the entry point and profile; a missing file gives a result with errors and a message.
using System;
using System.IO;
using SharpDX.Direct3D;

namespace SharpDX.D3DCompiler
{
  /// <summary>
  /// Compiling checks nothing: the flags, macros, include handler and source name are ignored, so
  /// HLSL errors never show and the result is always Result.Ok. Only a missing file gives
  /// Result.Fail, with null bytecode.
  /// </summary>
  [Flags]
  public enum ShaderFlags
  {
    None = 0,
    Debug = 1
  }

  [Flags]
  public enum EffectFlags
  {
    None = 0
  }

  public enum IncludeType
  {
    Local = 0,
    System = 1
  }

  /// <summary>Resolves #include files for the compiler.</summary>
  public interface Include : ICallbackable
  {
    Stream Open(IncludeType type, string fileName, Stream parentStream);

    void Close(Stream stream);
  }

  public class ShaderBytecode : DisposeBase
  {
    public byte[] Data { get; }

    public ShaderBytecode(byte[] buffer)
    {
      Data = buffer;
    }

    public static implicit operator byte[](ShaderBytecode shaderBytecode)
    {
      return shaderBytecode?.Data;
    }

    public static CompilationResult Compile(byte[] shaderSource, string entryPoint, string profile, ShaderFlags shaderFlags = ShaderFlags.None, EffectFlags effectFlags = EffectFlags.None, ShaderMacro[] defines = null, Include include = null, string sourceFileName = "unknown")
    {
      return new CompilationResult(new ShaderBytecode(shaderSource), Result.Ok, null, entryPoint, profile);
    }

    public static CompilationResult Compile(string shaderSource, string entryPoint, string profile, ShaderFlags shaderFlags = ShaderFlags.None, EffectFlags effectFlags = EffectFlags.None, ShaderMacro[] defines = null, Include include = null, string sourceFileName = "unknown")
    {
      return Compile(System.Text.Encoding.UTF8.GetBytes(shaderSource), entryPoint, profile, shaderFlags, effectFlags, defines, include, sourceFileName);
    }

    public static CompilationResult CompileFromFile(string fileName, string entryPoint, string profile, ShaderFlags shaderFlags = ShaderFlags.None, EffectFlags effectFlags = EffectFlags.None, ShaderMacro[] defines = null, Include include = null)
    {
      if (!File.Exists(fileName))
        return new CompilationResult(null, Result.Fail, string.Format("{0}: error X3501: cannot open the source file", fileName), entryPoint, profile);
      return Compile(File.ReadAllBytes(fileName), entryPoint, profile, shaderFlags, effectFlags, defines, include, fileName);
    }

    protected override void Dispose(bool disposing)
    {
    }
  }

  public class CompilationResult : CompilationResultBase<ShaderBytecode>
  {
    public string EntryPoint { get; }

    public string Profile { get; }

    public CompilationResult(ShaderBytecode bytecode, Result resultCode, string message, string entryPoint, string profile)
      : base(bytecode, resultCode, message)
    {
      EntryPoint = entryPoint;
      Profile = profile;
    }
  }
}
