using System.Collections.Generic;
using GameToolsDotNet.Rendering.DirectX.Misc;
using SharpDX;

namespace GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons
{
  /// <summary>How a polygon is drawn: its edges (Wireframe, Line) or filled (Solid).</summary>
  public enum PolygonDrawStyle
  {
    Wireframe,
    Solid,
    Line
  }

  /// <summary>
  /// A shape in the space of the <see cref="PolygonMesh"/> that draws it, placed by Position and Rotation. Picking tests
  /// a ray given in that same space.
  /// </summary>
  public abstract class Polygon : IPickableObject
  {
    public Vector3 Position { get; set; }

    public Quaternion Rotation { get; set; }

    public PolygonDrawStyle Style { get; set; }

    public Color4 LineColor { get; set; } = new Color4(1f, 1f, 1f, 1f);

    /// <summary>Selected polygons are drawn filled.</summary>
    private bool isSelected = false;

    protected Polygon(Vector3 position, Quaternion rotation, PolygonDrawStyle style)
    {
      Position = position;
      Rotation = rotation;
      Style = style;
    }

    /// <summary>From the polygon's own space to the mesh's space.</summary>
    public virtual Matrix LocalTransform
    {
      get { return Matrix.RotationQuaternion(Rotation) * Matrix.Translation(Position); }
    }

    /// <summary>
    /// The corners of the polygon's edges, in pairs, in the polygon's own space.
    /// </summary>
    protected abstract IEnumerable<Vector3> GetEdges();

    /// <summary>
    /// The corners of the polygon's filled triangles, in threes, in the polygon's own space.
    /// </summary>
    protected abstract IEnumerable<Vector3> GetTriangles();

    /// <summary>
    /// The box the polygon fills in its own space, for picking; null when it cannot be picked.
    /// </summary>
    protected abstract SharpDX.BoundingBox? GetPickingBounds();

    /// <summary>
    /// Adds the polygon's line and triangle vertices, in mesh space, to the lists.
    /// </summary>
    internal void AppendGeometry(List<PolygonVertex> lines, List<PolygonVertex> triangles)
    {
      Matrix transform = LocalTransform;
      Vector4 color = LineColor.ToVector4();
      bool solid = Style == PolygonDrawStyle.Solid || isSelected;
      foreach (Vector3 point in solid ? GetTriangles() : GetEdges())
      {
        PolygonVertex vertex = new PolygonVertex(Vector3.TransformCoordinate(point, transform), color);
        if (solid)
          triangles.Add(vertex);
        else
          lines.Add(vertex);
      }
    }

    /// <summary>
    /// Intersects <paramref name="pickingRay"/> (in mesh space) with the polygon; the hit point is returned, boxed as a
    /// Vector3 in mesh space, in <paramref name="pickedObjectContext"/>.
    /// </summary>
    public bool DoPickingTest(RenderManager manager, Ray pickingRay, object context, out float distance, out object pickedObjectContext)
    {
      distance = float.MaxValue;
      pickedObjectContext = null;

      SharpDX.BoundingBox? bounds = GetPickingBounds();
      if (bounds == null)
        return false;

      Matrix toLocal = Matrix.Invert(LocalTransform);
      Ray localRay = new Ray(Vector3.TransformCoordinate(pickingRay.Position, toLocal), Vector3.Normalize(Vector3.TransformNormal(pickingRay.Direction, toLocal)));
      SharpDX.BoundingBox box = bounds.Value;
      if (!localRay.Intersects(ref box, out float localDistance))
        return false;

      Vector3 hit = Vector3.TransformCoordinate(localRay.Position + localRay.Direction * localDistance, LocalTransform);
      distance = Vector3.Distance(pickingRay.Position, hit);
      pickedObjectContext = hit;
      return true;
    }

    public void SelectObject(RenderManager manager, object context)
    {
      isSelected = true;
    }

    public bool DeselectObject(RenderManager manager, object context)
    {
      isSelected = false;
      return true;
    }

    /// <summary>A polygon takes no input of its own.</summary>
    public bool HandleInput(RenderManager manager, object context)
    {
      return false;
    }

    /// <summary>The 12 edges of an axis-aligned box, in pairs.</summary>
    protected static IEnumerable<Vector3> BoxEdges(Vector3 min, Vector3 max)
    {
      Vector3[] c = BoxCorners(min, max);
      int[] edges = { 0, 1, 1, 3, 3, 2, 2, 0, 4, 5, 5, 7, 7, 6, 6, 4, 0, 4, 1, 5, 2, 6, 3, 7 };
      foreach (int index in edges)
        yield return c[index];
    }

    /// <summary>The 12 triangles of an axis-aligned box.</summary>
    protected static IEnumerable<Vector3> BoxTriangles(Vector3 min, Vector3 max)
    {
      Vector3[] c = BoxCorners(min, max);
      int[] triangles =
      {
        0, 2, 1, 1, 2, 3, // bottom (z min)
        4, 5, 6, 5, 7, 6, // top (z max)
        0, 1, 4, 1, 5, 4, // y min
        2, 6, 3, 3, 6, 7, // y max
        0, 4, 2, 2, 4, 6, // x min
        1, 3, 5, 3, 7, 5  // x max
      };
      foreach (int index in triangles)
        yield return c[index];
    }

    /// <summary>Corner i has x = max when bit 0 is set, y = max for bit 1 and z = max for bit 2.</summary>
    private static Vector3[] BoxCorners(Vector3 min, Vector3 max)
    {
      Vector3[] corners = new Vector3[8];
      for (int i = 0; i < 8; i++)
        corners[i] = new Vector3((i & 1) != 0 ? max.X : min.X, (i & 2) != 0 ? max.Y : min.Y, (i & 4) != 0 ? max.Z : min.Z);
      return corners;
    }
  }
}
