/*
 * A surface of the console's Direct3D 8: a pixel container (20 bytes) followed by the address of
 * the texture it belongs to, if any.
 */
using Mutation.Halo.TagGroups.FieldTypes.Native;

namespace Mutation.Halo.Native.DirectX
{
  public class D3DSurface : D3DPixelContainer
  {
    public Pointer<D3DPixelContainer> Parent;
  }
}
