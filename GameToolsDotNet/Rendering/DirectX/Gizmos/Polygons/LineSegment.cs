using System.Collections.Generic;
using SharpDX;

namespace GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons
{
  /// <summary>
  /// A line from Point1 to Point2. It has no area, so picking never hits it.
  /// </summary>
  public class LineSegment : Polygon
  {
    public Vector3 Point1 { get; set; }

    public Vector3 Point2 { get; set; }

    public LineSegment(Vector3 point1, Vector3 point2, Color4 color, Vector3 position, Quaternion rotation)
      : base(position, rotation, PolygonDrawStyle.Line)
    {
      Point1 = point1;
      Point2 = point2;
      LineColor = color;
    }

    protected override IEnumerable<Vector3> GetEdges()
    {
      return new[] { Point1, Point2 };
    }

    protected override IEnumerable<Vector3> GetTriangles()
    {
      return GetEdges();
    }

    protected override SharpDX.BoundingBox? GetPickingBounds()
    {
      return null;
    }
  }
}
