/*
 * Serves the shader compiler's include requests from one directory: Open reads the named file, and
 * Close disposes that stream.
 */
using System;
using System.IO;
using SharpDX.D3DCompiler;

namespace GameToolsDotNet.Rendering.DirectX.Shaders
{
  /// <summary>
  /// Resolves the #include files of a shader against one directory.
  /// </summary>
  public class ShaderIncludeResolver : Include
  {
    private readonly string directory;

    public IDisposable Shadow { get; set; }

    public ShaderIncludeResolver(string directory)
    {
      this.directory = directory;
    }

    public Stream Open(IncludeType type, string fileName, Stream parentStream)
    {
      // Nested includes resolve against the same directory because parentStream is ignored; a
      // rooted fileName replaces the directory.
      return File.OpenRead(Path.Combine(directory, fileName));
    }

    public void Close(Stream stream)
    {
      stream.Dispose();
    }

    public void Dispose()
    {
      if (Shadow != null)
        Shadow.Dispose();
      // Cleared so that a repeated Dispose does nothing.
      Shadow = null;
    }
  }
}
