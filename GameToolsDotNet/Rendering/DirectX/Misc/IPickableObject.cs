using SharpDX;

namespace GameToolsDotNet.Rendering.DirectX.Misc
{
  /// <summary>
  /// Something the user can point at with the mouse ray, select and drive with input.
  /// </summary>
  public interface IPickableObject
  {
    bool DoPickingTest(RenderManager manager, Ray pickingRay, object context, out float distance, out object pickedObjectContext);

    void SelectObject(RenderManager manager, object context);

    bool DeselectObject(RenderManager manager, object context);

    bool HandleInput(RenderManager manager, object context);
  }
}
