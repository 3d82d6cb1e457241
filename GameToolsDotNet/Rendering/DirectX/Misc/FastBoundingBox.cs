namespace GameToolsDotNet.Rendering.DirectX.Misc
{
  /// <summary>
  /// The view volume handed to <see cref="Interfaces.IRenderable.DoClippingTest"/>.
  /// </summary>
  public class FastBoundingBox
  {
  }
}
