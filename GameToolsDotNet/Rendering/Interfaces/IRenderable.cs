using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;

namespace GameToolsDotNet.Rendering.Interfaces
{
  /// <summary>
  /// Something that creates device resources, draws each frame and releases them again.
  /// </summary>
  public interface IRenderable
  {
    bool InitializeGraphics(RenderManager manager, params object[] args);

    bool DrawFrame(RenderManager manager, params object[] args);

    void CleanupGraphics(RenderManager manager, object context = null);

    bool DoClippingTest(RenderManager manager, FastBoundingBox viewBox, object context = null);

    void DrawObjectPropertiesUI(RenderManager manager, object context = null);
  }
}
