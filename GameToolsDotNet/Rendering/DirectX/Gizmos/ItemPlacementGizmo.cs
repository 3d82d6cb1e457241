using System;
using GameToolsDotNet.Input;
using GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons;
using SharpDX;

namespace GameToolsDotNet.Rendering.DirectX.Gizmos
{
  /// <summary>The axes a gizmo works along: the world's, or those of the item (its rotation).</summary>
  public enum TransformSpace
  {
    World,
    Local
  }

  /// <summary>What a gizmo drag does. Translate is the same mode as Position.</summary>
  public enum TransformationType
  {
    Position,
    Rotation,
    Translate = Position
  }

  /// <summary>
  /// Moves or turns items with the mouse. In Position mode it shows a box at the end of each axis (drag along that
  /// axis) and a centre box (drag in the plane across the gizmo's Z axis); in Rotation mode an arrow head in each axis
  /// plane (turn about that axis). The gizmo follows its own drags; the caller applies the reported changes to its items.
  /// </summary>
  public class ItemPlacementGizmo
  {
    private enum Handle
    {
      None,
      XAxis,
      YAxis,
      ZAxis,
      Plane,
      RotateX,
      RotateY,
      RotateZ
    }

    private static readonly Vector3[] Axes = { Vector3.UnitX, Vector3.UnitY, Vector3.UnitZ };

    private readonly SharpDX.BoundingBox bounds;
    private readonly Box[] axisBoxes = new Box[3];
    private readonly LineSegment[] axisLines = new LineSegment[3];
    private readonly Box centerBox;
    private readonly Arrow[] rotationArrows = new Arrow[3];
    private readonly PolygonMesh translationMesh;
    private readonly PolygonMesh rotationMesh;

    private float scale = 1f;
    private bool localSpace = false;
    private Handle activeHandle = Handle.None;
    private SharpDX.Plane dragPlane;
    private Vector3 lastPoint;

    public Vector3 Position { get; set; }

    public Quaternion Rotation { get; set; }

    public TransformationType TransformationMode { get; set; } = TransformationType.Position;

    /// <summary>Size of the gizmo relative to its bounds.</summary>
    public float Scale
    {
      get { return scale; }
      set
      {
        scale = value;
        UpdatePolygons();
      }
    }

    /// <summary>
    /// <paramref name="bounds"/> sets how far the handles reach along each axis at Scale 1.
    /// </summary>
    public ItemPlacementGizmo(Vector3 position, Quaternion rotation, SharpDX.BoundingBox bounds)
    {
      Position = position;
      Rotation = rotation;
      this.bounds = bounds;

      Color4[] colors = { new Color4(1f, 0.2f, 0.2f, 1f), new Color4(0.2f, 1f, 0.2f, 1f), new Color4(0.2f, 0.4f, 1f, 1f) };
      for (int i = 0; i < 3; i++)
      {
        axisBoxes[i] = new Box(1f, 1f, 1f, Vector3.Zero, Quaternion.Identity, PolygonDrawStyle.Wireframe) { LineColor = colors[i] };
        axisLines[i] = new LineSegment(Vector3.Zero, Vector3.Zero, colors[i], Vector3.Zero, Quaternion.Identity);
        rotationArrows[i] = new Arrow(1f, Vector3.Zero, Quaternion.Identity) { Color = colors[i] };
      }
      centerBox = new Box(1f, 1f, 1f, Vector3.Zero, Quaternion.Identity, PolygonDrawStyle.Wireframe) { LineColor = new Color4(1f, 1f, 1f, 1f) };

      translationMesh = new PolygonMesh(position, rotation, new Polygon[] { centerBox, axisBoxes[0], axisBoxes[1], axisBoxes[2], axisLines[0], axisLines[1], axisLines[2] });
      rotationMesh = new PolygonMesh(position, rotation, new Polygon[] { rotationArrows[0], rotationArrows[1], rotationArrows[2] });
      UpdatePolygons();
    }

    /// <summary>Aligns the gizmo with an item's rotation; rotation drags then turn the gizmo with the item.</summary>
    public void SetLocalTransformSpace(Quaternion itemRotation)
    {
      localSpace = true;
      Rotation = itemRotation;
    }

    /// <summary>Aligns the gizmo with the world axes.</summary>
    public void SetWorldTransformSpace()
    {
      localSpace = false;
      Rotation = Quaternion.Identity;
    }

    public bool InitializeGraphics(RenderManager manager)
    {
      return translationMesh.InitializeGraphics(manager) && rotationMesh.InitializeGraphics(manager);
    }

    /// <summary>
    /// Draws the handles of the current mode over the scene; the handle being dragged is drawn filled.
    /// </summary>
    public bool DrawFrame(RenderManager manager)
    {
      for (int i = 0; i < 3; i++)
      {
        axisBoxes[i].Style = activeHandle == Handle.XAxis + i ? PolygonDrawStyle.Solid : PolygonDrawStyle.Wireframe;
        rotationArrows[i].Style = activeHandle == Handle.RotateX + i ? PolygonDrawStyle.Solid : PolygonDrawStyle.Wireframe;
      }
      centerBox.Style = activeHandle == Handle.Plane ? PolygonDrawStyle.Solid : PolygonDrawStyle.Wireframe;

      PolygonMesh mesh = TransformationMode == TransformationType.Rotation ? rotationMesh : translationMesh;
      mesh.Position = Position;
      mesh.Rotation = Rotation;
      manager.Device.ImmediateContext.OutputMerger.SetDepthStencilState(manager.HighlightDepthStencilState, 0);
      bool drawn = mesh.DrawFrame(manager);
      manager.Device.ImmediateContext.OutputMerger.SetDepthStencilState(manager.DepthStencilState, 0);
      return drawn;
    }

    /// <summary>
    /// Tests <paramref name="pickingRay"/> (world space) against the handles of the current mode; the nearest hit
    /// point (world space, boxed Vector3) is returned in <paramref name="pickedObjectContext"/>.
    /// </summary>
    public bool DoPickingTest(RenderManager manager, Ray pickingRay, object context, out float distance, out object pickedObjectContext)
    {
      Handle handle = PickHandle(pickingRay, out distance, out Vector3 hitPoint);
      pickedObjectContext = handle == Handle.None ? null : (object)hitPoint;
      return handle != Handle.None;
    }

    /// <summary>
    /// On a left-button press over a handle, starts dragging it and returns true.
    /// </summary>
    public bool HandleInput(RenderManager manager, object context)
    {
      if (!manager.InputManager.ButtonPressed(MouseButton.Left))
        return false;

      Ray ray = manager.MouseToWorldRay;
      Handle handle = PickHandle(ray, out _, out _);
      if (handle == Handle.None)
        return false;

      dragPlane = GetDragPlane(handle, manager.Camera.CamForward);
      if (!ray.Intersects(ref dragPlane, out lastPoint))
        return false;

      activeHandle = handle;
      return true;
    }

    /// <summary>
    /// While a drag goes on, gives the change since the last frame: a world-space move, and a turn of
    /// <paramref name="rotationAngle"/> radians about <paramref name="rotationAxis"/> (a gizmo axis, in the gizmo's
    /// space) around the gizmo's position. On the frame the button is let go the drag ends with no change and
    /// <paramref name="transformEnded"/> set. False when no drag is going on.
    /// </summary>
    public bool HandleInput(RenderManager manager, object context, out Vector3 positionChange, out Vector3 rotationAxis, out float rotationAngle, out bool transformEnded)
    {
      positionChange = Vector3.Zero;
      rotationAxis = Vector3.Zero;
      rotationAngle = 0f;
      transformEnded = false;

      if (activeHandle == Handle.None)
        return false;

      if (manager.InputManager.ButtonReleased(MouseButton.Left) || !manager.InputManager.ButtonHeld(MouseButton.Left))
      {
        activeHandle = Handle.None;
        transformEnded = true;
        return true;
      }

      Ray ray = manager.MouseToWorldRay;
      if (!ray.Intersects(ref dragPlane, out Vector3 currentPoint))
        return true;

      Vector3 delta = currentPoint - lastPoint;
      switch (activeHandle)
      {
        case Handle.XAxis:
        case Handle.YAxis:
        case Handle.ZAxis:
          {
            Vector3 axis = WorldAxis(activeHandle - Handle.XAxis);
            positionChange = axis * Vector3.Dot(delta, axis);
          }
          break;
        case Handle.Plane:
          positionChange = delta;
          break;
        default:
          {
            int index = activeHandle - Handle.RotateX;
            Vector3 axis = WorldAxis(index);
            Vector3 from = lastPoint - Position;
            Vector3 to = currentPoint - Position;
            rotationAngle = (float)Math.Atan2(Vector3.Dot(Vector3.Cross(from, to), axis), Vector3.Dot(from, to));
            rotationAxis = Axes[index];
            if (localSpace)
              Rotation = Quaternion.Normalize(Quaternion.RotationMatrix(Matrix.RotationQuaternion(Rotation) * Matrix.RotationAxis(axis, rotationAngle)));
          }
          break;
      }

      Position += positionChange;
      lastPoint = currentPoint;
      return true;
    }

    /// <summary>Gizmo axis <paramref name="index"/> in world space.</summary>
    private Vector3 WorldAxis(int index)
    {
      return Vector3.Normalize(Vector3.Transform(Axes[index], Rotation));
    }

    /// <summary>
    /// The plane a drag of <paramref name="handle"/> moves in: through the gizmo, containing the axis and turned towards
    /// the camera for an axis; across the gizmo's Z axis for the centre box; across the turning axis for a rotation.
    /// </summary>
    private SharpDX.Plane GetDragPlane(Handle handle, Vector3 viewDirection)
    {
      Vector3 normal;
      switch (handle)
      {
        case Handle.XAxis:
        case Handle.YAxis:
        case Handle.ZAxis:
          {
            Vector3 axis = WorldAxis(handle - Handle.XAxis);
            normal = Vector3.Cross(axis, Vector3.Cross(viewDirection, axis));
            if (normal.LengthSquared() < 1e-6f)
              normal = viewDirection;
          }
          break;
        case Handle.Plane:
          normal = WorldAxis(2);
          break;
        default:
          normal = WorldAxis(handle - Handle.RotateX);
          break;
      }
      return new SharpDX.Plane(Position, Vector3.Normalize(normal));
    }

    private Handle PickHandle(Ray worldRay, out float distance, out Vector3 hitPoint)
    {
      distance = float.MaxValue;
      hitPoint = Vector3.Zero;

      Matrix toWorld = Matrix.RotationQuaternion(Rotation) * Matrix.Translation(Position);
      Matrix toGizmo = Matrix.Invert(toWorld);
      Ray ray = new Ray(Vector3.TransformCoordinate(worldRay.Position, toGizmo), Vector3.Normalize(Vector3.TransformNormal(worldRay.Direction, toGizmo)));

      Polygon[] handles;
      Handle[] kinds;
      if (TransformationMode == TransformationType.Rotation)
      {
        handles = rotationArrows;
        kinds = new[] { Handle.RotateX, Handle.RotateY, Handle.RotateZ };
      }
      else
      {
        handles = new Polygon[] { axisBoxes[0], axisBoxes[1], axisBoxes[2], centerBox };
        kinds = new[] { Handle.XAxis, Handle.YAxis, Handle.ZAxis, Handle.Plane };
      }

      Handle picked = Handle.None;
      for (int i = 0; i < handles.Length; i++)
      {
        if (handles[i].DoPickingTest(null, ray, null, out float hitDistance, out object hit) && hitDistance < distance)
        {
          distance = hitDistance;
          hitPoint = Vector3.TransformCoordinate((Vector3)hit, toWorld);
          picked = kinds[i];
        }
      }
      return picked;
    }

    /// <summary>
    /// Places and sizes the handles for the bounds and Scale.
    /// </summary>
    private void UpdatePolygons()
    {
      Vector3 reach = Vector3.Max(bounds.Maximum, -bounds.Minimum) * scale;
      float boxSize = 0.16f * Math.Max(reach.X, Math.Max(reach.Y, reach.Z));

      for (int i = 0; i < 3; i++)
      {
        Vector3 end = Axes[i] * reach[i];
        axisBoxes[i].Position = end;
        axisBoxes[i].Width = axisBoxes[i].Height = axisBoxes[i].Depth = boxSize;
        axisLines[i].Point2 = end;
      }
      centerBox.Width = centerBox.Height = centerBox.Depth = boxSize;

      // Rotation handle i sits between the other two axes and points along the turn about axis i.
      for (int i = 0; i < 3; i++)
      {
        Vector3 place = (Axes[(i + 1) % 3] * reach[(i + 1) % 3] + Axes[(i + 2) % 3] * reach[(i + 2) % 3]) * (2f / 3f);
        Vector3 tangent = Vector3.Normalize(Vector3.Cross(Axes[i], place));
        rotationArrows[i].Position = place;
        rotationArrows[i].Rotation = RotationFromZ(tangent);
        rotationArrows[i].Height = boxSize * 1.5f;
      }
    }

    /// <summary>The rotation that turns +Z onto <paramref name="direction"/> (a unit vector).</summary>
    private static Quaternion RotationFromZ(Vector3 direction)
    {
      Vector3 axis = Vector3.Cross(Vector3.UnitZ, direction);
      float dot = MathUtil.Clamp(Vector3.Dot(Vector3.UnitZ, direction), -1f, 1f);
      if (axis.LengthSquared() < 1e-8f)
        return dot > 0f ? Quaternion.Identity : Quaternion.RotationAxis(Vector3.UnitX, MathUtil.Pi);
      return Quaternion.RotationAxis(Vector3.Normalize(axis), (float)Math.Acos(dot));
    }
  }
}
