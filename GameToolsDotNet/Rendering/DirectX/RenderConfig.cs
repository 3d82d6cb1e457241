namespace GameToolsDotNet.Rendering.DirectX
{
  /// <summary>
  /// The world axis that points up; the camera's default up/down directions follow it.
  /// </summary>
  public enum UpAxis
  {
    Z
  }

  /// <summary>
  /// Settings handed to a <see cref="RenderManager"/> when it is created.
  /// </summary>
  public class RenderConfig
  {
    /// <summary>Create the device with the debug layer.</summary>
    public bool DebugLayerEnabled { get; set; } = false;

    public UpAxis UpAxis { get; set; } = UpAxis.Z;

    /// <summary>Right-handed view and projection matrices when true, left-handed when false.</summary>
    public bool RightHandPerspective { get; set; } = true;

    /// <summary>The near clip distance the manager starts with.</summary>
    public float DrawDistanceMinimum { get; set; } = 0.01f;
  }
}
