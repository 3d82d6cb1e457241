using System.Collections.Generic;
using SharpDX;

namespace GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons
{
  /// <summary>How a box's edges are drawn: whole, or only the quarter of each edge next to each corner.</summary>
  public enum BoxLineStyle
  {
    Edges,
    Quadlines
  }

  /// <summary>
  /// A box centred on its Position: Width along X, Height along Y, Depth along Z.
  /// </summary>
  public class Box : Polygon
  {
    public float Width { get; set; }

    public float Height { get; set; }

    public float Depth { get; set; }

    public BoxLineStyle LineStyle { get; set; } = BoxLineStyle.Edges;

    /// <summary>Width of the drawn lines; lines are drawn one pixel wide on this device.</summary>
    public float LineThickness { get; set; } = 1f;

    public Box(float width, float height, float depth, Vector3 position, Quaternion rotation, PolygonDrawStyle style = PolygonDrawStyle.Wireframe)
      : base(position, rotation, style)
    {
      Width = width;
      Height = height;
      Depth = depth;
    }

    /// <summary>
    /// A box the size of the extents <paramref name="minimum"/>..<paramref name="maximum"/>, centred on <paramref name="position"/>.
    /// </summary>
    public Box(Vector3 minimum, Vector3 maximum, Vector3 position, Quaternion rotation, PolygonDrawStyle style = PolygonDrawStyle.Wireframe)
      : base(position, rotation, style)
    {
      SetMinMaxExtents(minimum, maximum);
    }

    /// <summary>
    /// Sizes the box to the extents (the position stays).
    /// </summary>
    public void SetMinMaxExtents(Vector3 minimum, Vector3 maximum)
    {
      Width = maximum.X - minimum.X;
      Height = maximum.Y - minimum.Y;
      Depth = maximum.Z - minimum.Z;
    }

    private Vector3 HalfSize
    {
      get { return new Vector3(Width, Height, Depth) * 0.5f; }
    }

    protected override IEnumerable<Vector3> GetEdges()
    {
      Vector3 half = HalfSize;
      return LineStyle == BoxLineStyle.Quadlines ? QuadlineEdges(half) : BoxEdges(-half, half);
    }

    protected override IEnumerable<Vector3> GetTriangles()
    {
      Vector3 half = HalfSize;
      return BoxTriangles(-half, half);
    }

    protected override SharpDX.BoundingBox? GetPickingBounds()
    {
      Vector3 half = HalfSize;
      return new SharpDX.BoundingBox(-half, half);
    }

    /// <summary>
    /// Each edge as its two end quarters.
    /// </summary>
    private static IEnumerable<Vector3> QuadlineEdges(Vector3 half)
    {
      List<Vector3> edges = new List<Vector3>(BoxEdges(-half, half));
      for (int i = 0; i < edges.Count; i += 2)
      {
        Vector3 quarter = (edges[i + 1] - edges[i]) * 0.25f;
        yield return edges[i];
        yield return edges[i] + quarter;
        yield return edges[i + 1] - quarter;
        yield return edges[i + 1];
      }
    }
  }
}
