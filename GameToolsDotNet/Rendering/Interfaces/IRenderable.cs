using GameToolsDotNet.Rendering.DirectX;

namespace GameToolsDotNet.Rendering.Interfaces
{
  /// <summary>
  /// Something that creates its device resources and draws each frame.
  /// </summary>
  public interface IRenderable
  {
    bool InitializeGraphics(RenderManager manager, params object[] args);

    bool DrawFrame(RenderManager manager, params object[] args);
  }
}
