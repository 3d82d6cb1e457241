using System;
using SharpDX;

namespace GameToolsDotNet.Rendering.DirectX
{
  /// <summary>
  /// A free-flying camera. Rotation.X is the yaw around the up axis (0 looks along +X, positive turns towards +Y) and
  /// Rotation.Y is the pitch (positive looks up), both in radians. The pitch is kept just short of straight up/down.
  /// </summary>
  public class Camera
  {
    private const float MaxPitch = MathUtil.PiOverTwo - 0.001f;

    private Vector3 position = Vector3.Zero;
    private Vector2 rotation = Vector2.Zero;

    public bool RightHanded { get; private set; } = true;

    public float Speed { get; set; } = 10f;

    public float SpeedModifier { get; set; } = 5f;

    public Vector3 DefaultUp { get; private set; }

    public Vector3 DefaultDown { get { return -DefaultUp; } }

    public Vector3 CamForward { get; private set; }

    public Vector3 CamBackward { get { return -CamForward; } }

    public Vector3 CamRight { get; private set; }

    public Vector3 CamLeft { get { return -CamRight; } }

    public Vector3 UpVector { get; private set; }

    public Matrix ViewMatrix { get; private set; }

    public Vector3 Position
    {
      get { return position; }
      set { UpdatePositionRotation(value, rotation); }
    }

    public Vector2 Rotation
    {
      get { return rotation; }
      set { UpdatePositionRotation(position, value); }
    }

    /// <summary>
    /// Turns the camera to look at <paramref name="value"/> from its position (no change when they coincide).
    /// </summary>
    public Vector3 LookAt
    {
      set
      {
        Vector3 direction = value - position;
        if (direction.LengthSquared() == 0f)
          return;

        float horizontal = (float)Math.Sqrt(direction.X * direction.X + direction.Y * direction.Y);
        UpdatePositionRotation(position, new Vector2((float)Math.Atan2(direction.Y, direction.X), (float)Math.Atan2(direction.Z, horizontal)));
      }
    }

    public Camera(UpAxis upAxis)
    {
      // Z is the only up axis the editor uses.
      DefaultUp = Vector3.UnitZ;
      UpdatePositionRotation(position, rotation);
    }

    /// <summary>
    /// Takes the handedness of the manager's projection.
    /// </summary>
    public bool InitializeGraphics(RenderManager manager)
    {
      RightHanded = manager.Configuration.RightHandPerspective;
      UpdatePositionRotation(position, rotation);
      return true;
    }

    /// <summary>
    /// Moves and turns the camera, then recomputes its direction vectors and view matrix.
    /// </summary>
    public void UpdatePositionRotation(Vector3 newPosition, Vector2 newRotation)
    {
      position = newPosition;
      rotation = new Vector2(newRotation.X, MathUtil.Clamp(newRotation.Y, -MaxPitch, MaxPitch));

      float cosPitch = (float)Math.Cos(rotation.Y);
      CamForward = Vector3.Normalize(new Vector3(cosPitch * (float)Math.Cos(rotation.X), cosPitch * (float)Math.Sin(rotation.X), (float)Math.Sin(rotation.Y)));
      CamRight = Vector3.Normalize(RightHanded ? Vector3.Cross(CamForward, DefaultUp) : Vector3.Cross(DefaultUp, CamForward));
      UpVector = Vector3.Normalize(RightHanded ? Vector3.Cross(CamRight, CamForward) : Vector3.Cross(CamForward, CamRight));

      Vector3 target = position + CamForward;
      ViewMatrix = RightHanded ? Matrix.LookAtRH(position, target, DefaultUp) : Matrix.LookAtLH(position, target, DefaultUp);
    }
  }
}
