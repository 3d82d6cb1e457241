using System.Text;
using SharpDX.D3DCompiler;
using SharpDX.Direct3D11;

namespace GameToolsDotNet.Rendering.DirectX.Shaders
{
  /// <summary>
  /// A vertex and pixel shader pair compiled from HLSL source, with the input layout of its vertex type.
  /// Subclasses give the source, its entry points and the vertex elements.
  /// </summary>
  public abstract class Shader
  {
    protected VertexShader vertexShader = null;
    protected PixelShader pixelShader = null;
    protected InputLayout inputLayout = null;

    /// <summary>HLSL source holding both entry points.</summary>
    protected abstract string ShaderSource { get; }

    protected abstract InputElement[] InputElements { get; }

    protected virtual string VertexShaderEntryPoint { get { return "VS"; } }

    protected virtual string PixelShaderEntryPoint { get { return "PS"; } }

    /// <summary>
    /// Compiles both stages (vs_4_0 / ps_4_0) and creates the shaders and input layout; false when either fails to compile.
    /// </summary>
    public virtual bool InitializeGraphics(RenderManager manager)
    {
      byte[] source = Encoding.ASCII.GetBytes(ShaderSource);
      string name = GetType().Name + ".hlsl";

      CompilationResult vsResult = ShaderBytecode.Compile(source, VertexShaderEntryPoint, "vs_4_0", ShaderFlags.None, EffectFlags.None, null, null, name);
      if (vsResult.HasErrors)
        return false;

      CompilationResult psResult = ShaderBytecode.Compile(source, PixelShaderEntryPoint, "ps_4_0", ShaderFlags.None, EffectFlags.None, null, null, name);
      if (psResult.HasErrors)
        return false;

      vertexShader = new VertexShader(manager.Device, vsResult.Bytecode, null);
      pixelShader = new PixelShader(manager.Device, psResult.Bytecode, null);
      inputLayout = new InputLayout(manager.Device, vsResult.Bytecode, InputElements);
      return true;
    }

    /// <summary>
    /// Binds the input layout and both shaders.
    /// </summary>
    public virtual bool DrawFrame(RenderManager manager)
    {
      if (vertexShader == null)
        return false;

      DeviceContext context = manager.Device.ImmediateContext;
      context.InputAssembler.InputLayout = inputLayout;
      context.VertexShader.Set(vertexShader);
      context.PixelShader.Set(pixelShader);
      return true;
    }

    public virtual void CleanupGraphics()
    {
      if (inputLayout != null)
        inputLayout.Dispose();
      if (pixelShader != null)
        pixelShader.Dispose();
      if (vertexShader != null)
        vertexShader.Dispose();
      inputLayout = null;
      pixelShader = null;
      vertexShader = null;
    }
  }
}
