using GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons;
using SharpDX;

namespace GameToolsDotNet.Rendering.DirectX.Gizmos
{
  /// <summary>
  /// The edges of an axis-aligned box from Minimum to Maximum (w ignored), in one colour.
  /// </summary>
  public class BoundingBox
  {
    private readonly PolygonMesh mesh;

    public BoundingBox(Vector4 minimum, Vector4 maximum, Color4 color)
    {
      Vector3 min = new Vector3(minimum.X, minimum.Y, minimum.Z);
      Vector3 max = new Vector3(maximum.X, maximum.Y, maximum.Z);
      Box box = new Box(min, max, (min + max) * 0.5f, Quaternion.Identity, PolygonDrawStyle.Line);
      box.LineColor = color;
      mesh = new PolygonMesh(Vector3.Zero, Quaternion.Identity, new Polygon[] { box });
    }

    public bool InitializeGraphics(RenderManager manager)
    {
      return mesh.InitializeGraphics(manager);
    }
  }
}
