using System.Collections.Generic;
using SharpDX;

namespace GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons
{
  /// <summary>
  /// A flat marker facing its +X: a Width x Length rectangle in its XY plane (both times Scale) with a triangle
  /// pointing towards +X.
  /// </summary>
  public class DirectionalPlane : Polygon
  {
    public float Width { get; set; }

    public float Length { get; set; }

    public float Scale { get; set; } = 1f;

    public DirectionalPlane(float width, float length, Vector3 position, Quaternion rotation)
      : base(position, rotation, PolygonDrawStyle.Wireframe)
    {
      Width = width;
      Length = length;
    }

    /// <summary>The low corner of the box around the marker, in the space it is placed in.</summary>
    public Vector3 MinimumBounds
    {
      get { return WorldBounds().Minimum; }
    }

    /// <summary>The high corner of the box around the marker, in the space it is placed in.</summary>
    public Vector3 MaximumBounds
    {
      get { return WorldBounds().Maximum; }
    }

    private Vector3[] Corners
    {
      get
      {
        float x = Width * Scale * 0.5f;
        float y = Length * Scale * 0.5f;
        return new[] { new Vector3(-x, -y, 0f), new Vector3(x, -y, 0f), new Vector3(x, y, 0f), new Vector3(-x, y, 0f) };
      }
    }

    private SharpDX.BoundingBox WorldBounds()
    {
      Matrix transform = LocalTransform;
      Vector3[] corners = Corners;
      for (int i = 0; i < corners.Length; i++)
        corners[i] = Vector3.TransformCoordinate(corners[i], transform);
      return SharpDX.BoundingBox.FromPoints(corners);
    }

    protected override IEnumerable<Vector3> GetEdges()
    {
      Vector3[] c = Corners;
      Vector3 tip = new Vector3(c[1].X, 0f, 0f);
      Vector3 left = new Vector3(0f, c[3].Y * 0.5f, 0f);
      Vector3 right = new Vector3(0f, c[0].Y * 0.5f, 0f);
      return new[] { c[0], c[1], c[1], c[2], c[2], c[3], c[3], c[0], left, tip, tip, right, right, left };
    }

    protected override IEnumerable<Vector3> GetTriangles()
    {
      Vector3[] c = Corners;
      return new[] { c[0], c[1], c[2], c[0], c[2], c[3], c[0], c[2], c[1], c[0], c[3], c[2] };
    }

    protected override SharpDX.BoundingBox? GetPickingBounds()
    {
      Vector3[] c = Corners;
      return new SharpDX.BoundingBox(c[0], c[2]);
    }
  }
}
