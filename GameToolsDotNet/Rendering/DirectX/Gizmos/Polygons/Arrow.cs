/*
 * Builds a square-based pyramid gizmo from five points, four base corners at z = 0 and an apex at
 * z = Height. The same points give Polygon the outline, the filled triangles and the picking box,
 * and Polygon places and draws them.
 */
using System.Collections.Generic;
using SharpDX;

namespace GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons
{
  /// <summary>
  /// An arrow head: a four-sided pyramid standing on its Position and pointing along its +Z, Height tall with a base
  /// half as wide.
  /// </summary>
  public class Arrow : Polygon
  {
    public float Height { get; set; }

    public Color4 Color
    {
      get { return LineColor; }
      set { LineColor = value; }
    }

    public Arrow(float height, Vector3 position, Quaternion rotation)
      : base(position, rotation, PolygonDrawStyle.Wireframe)
    {
      Height = height;
    }

    private Vector3[] Points
    {
      get
      {
        // Half the base width: Height 2 gives b = 0.5, so the base is 1 wide.
        float b = Height * 0.25f;
        return new[] { new Vector3(-b, -b, 0f), new Vector3(b, -b, 0f), new Vector3(b, b, 0f), new Vector3(-b, b, 0f), new Vector3(0f, 0f, Height) };
      }
    }

    protected override IEnumerable<Vector3> GetEdges()
    {
      Vector3[] p = Points;
      // The four base edges as pairs, then one edge from each base corner up to the apex.
      return new[] { p[0], p[1], p[1], p[2], p[2], p[3], p[3], p[0], p[0], p[4], p[1], p[4], p[2], p[4], p[3], p[4] };
    }

    protected override IEnumerable<Vector3> GetTriangles()
    {
      Vector3[] p = Points;
      // The first two triangles close the base and the next four make the sides.
      return new[] { p[0], p[2], p[1], p[0], p[3], p[2], p[0], p[1], p[4], p[1], p[2], p[4], p[2], p[3], p[4], p[3], p[0], p[4] };
    }

    protected override SharpDX.BoundingBox? GetPickingBounds()
    {
      float b = Height * 0.25f;
      // Spans the base square and rises to the apex, in the arrow's own space.
      return new SharpDX.BoundingBox(new Vector3(-b, -b, 0f), new Vector3(b, b, Height));
    }
  }
}
