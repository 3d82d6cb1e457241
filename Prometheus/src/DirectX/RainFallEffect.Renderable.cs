using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;

namespace Prometheus.Rendering.DirectX
{
    /// <summary>
    /// The rest of IRenderable: releasing the device objects InitializeGraphics made. The rain covers the whole
    /// view, so it is never clipped, and it has no properties to show.
    /// </summary>
    public partial class RainFallEffect
    {
        public void CleanupGraphics(RenderManager manager, object context = null)
        {
            spriteSheetView?.Dispose();
            spriteSheetTexture?.Dispose();
            samplerState?.Dispose();
            rasterState?.Dispose();
            vertexBuffer?.Dispose();
            indexBuffer?.Dispose();
            vertexShader?.Dispose();
            pixelShader?.Dispose();
            inputLayout?.Dispose();
            shaderConstantsBuffer?.Dispose();
        }

        public bool DoClippingTest(RenderManager manager, FastBoundingBox viewBox, object context = null)
        {
            return true;
        }

        public void DrawObjectPropertiesUI(RenderManager manager, object context = null)
        {
        }
    }
}
