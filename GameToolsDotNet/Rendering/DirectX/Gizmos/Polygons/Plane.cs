using System.Collections.Generic;
using SharpDX;

namespace GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons
{
  /// <summary>
  /// A flat rectangle in its XY plane: Width along X, Height along Y, centred on its Position. TransformationMatrix is
  /// applied before Rotation and Position.
  /// </summary>
  public class Plane : Polygon
  {
    public float Width { get; set; }

    public float Height { get; set; }

    public Matrix TransformationMatrix { get; set; } = Matrix.Identity;

    public Plane(float width, float height, Vector3 position, Quaternion rotation, PolygonDrawStyle style = PolygonDrawStyle.Wireframe)
      : base(position, rotation, style)
    {
      Width = width;
      Height = height;
    }

    public override Matrix LocalTransform
    {
      get { return TransformationMatrix * base.LocalTransform; }
    }

    private Vector3[] Corners
    {
      get
      {
        float x = Width * 0.5f;
        float y = Height * 0.5f;
        return new[] { new Vector3(-x, -y, 0f), new Vector3(x, -y, 0f), new Vector3(x, y, 0f), new Vector3(-x, y, 0f) };
      }
    }

    protected override IEnumerable<Vector3> GetEdges()
    {
      Vector3[] c = Corners;
      return new[] { c[0], c[1], c[1], c[2], c[2], c[3], c[3], c[0] };
    }

    protected override IEnumerable<Vector3> GetTriangles()
    {
      // Both windings, so the plane shows from either side.
      Vector3[] c = Corners;
      return new[] { c[0], c[1], c[2], c[0], c[2], c[3], c[0], c[2], c[1], c[0], c[3], c[2] };
    }

    protected override SharpDX.BoundingBox? GetPickingBounds()
    {
      return new SharpDX.BoundingBox(new Vector3(-Width * 0.5f, -Height * 0.5f, 0f), new Vector3(Width * 0.5f, Height * 0.5f, 0f));
    }
  }
}
