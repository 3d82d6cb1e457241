/*
 * Presents a D3DSurface as a texture by copying its header fields and pixel data, so it goes
 * through D3DTexture's graphics setup.
 */
namespace Mutation.Halo.Native.DirectX
{
	public class D3DRenderTarget : D3DTexture
	{
		public D3DSurface Surface { get; private set; }

		public D3DRenderTarget(D3DSurface surface)
		{
			this.Surface = surface;

			this.Common = surface.Common;
			this.Data = surface.Data;
			this.Lock = surface.Lock;
			this.Format = surface.Format;
			this.Size = surface.Size;
			this.PixelData = surface.PixelData;
		}
	}
}
