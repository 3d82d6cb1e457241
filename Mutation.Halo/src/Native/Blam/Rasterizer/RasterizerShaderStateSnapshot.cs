/*
 * Groups one rasterizer shader state with its input textures, color palettes, render target, depth
 * buffer and texture cache state; it holds data only.
 */
using Mutation.Halo.Native.Blam.Cache;
using Mutation.Halo.Native.DirectX;

namespace Mutation.Halo.Native.Blam.Rasterizer
{
	public class RasterizerShaderStateSnapshot
	{
		public rasterizer_shader_state ShaderStateBlock { get; set; }

		public D3DTexture[] InputTextures { get; set; }

		public D3DPalette[] ColorPalettes { get; set; }

		public D3DRenderTarget RenderTarget { get; set; }

		public D3DRenderTarget ZBuffer { get; set; }

		public XboxTextureCache TextureCacheState { get; set; }
	}
}
