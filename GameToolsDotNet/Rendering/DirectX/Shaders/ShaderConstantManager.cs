using SharpDX;
using SharpDX.Direct3D11;
using Buffer = SharpDX.Direct3D11.Buffer;

namespace GameToolsDotNet.Rendering.DirectX.Shaders
{
  /// <summary>
  /// Owns one constant buffer holding a <typeparamref name="T"/> and binds it to a register slot of the vertex and pixel stages.
  /// Edit <see cref="ShaderConstants"/> in place, then call <see cref="DrawFrame"/> to upload and bind it.
  /// </summary>
  public class ShaderConstantManager<T> where T : struct
  {
    public T ShaderConstants;

    private readonly int slot;

    private Buffer constantBuffer = null;

    public ShaderConstantManager(int slot)
    {
      this.slot = slot;
    }

    public bool InitializeGraphics(RenderManager manager)
    {
      // Constant buffers are sized in whole 16-byte registers.
      int size = (SharpDX.Utilities.SizeOf<T>() + 15) & ~15;
      constantBuffer = Buffer.Create(manager.Device, BindFlags.ConstantBuffer, new T[] { ShaderConstants }, size);
      return constantBuffer != null;
    }

    /// <summary>
    /// Uploads the current constants and binds the buffer to the slot of both stages.
    /// </summary>
    public bool DrawFrame(RenderManager manager, params object[] args)
    {
      if (constantBuffer == null)
        return false;

      DeviceContext context = manager.Device.ImmediateContext;
      context.UpdateSubresource(ref ShaderConstants, constantBuffer);
      context.VertexShader.SetConstantBuffer(slot, constantBuffer);
      context.PixelShader.SetConstantBuffer(slot, constantBuffer);
      return true;
    }

    public void CleanupGraphics()
    {
      if (constantBuffer != null)
      {
        constantBuffer.Dispose();
        constantBuffer = null;
      }
    }
  }
}
