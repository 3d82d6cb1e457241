/*
 * One gizmo vertex as two consecutive Vector4s, laid out as PolygonShader's POSITION and COLOR; w
 * = 1 lets translations apply.
 */
using System.Runtime.InteropServices;
using SharpDX;

namespace GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons
{
  /// <summary>A gizmo vertex: position (w = 1) and colour, 32 bytes.</summary>
  [StructLayout(LayoutKind.Sequential)]
  internal struct PolygonVertex
  {
    public Vector4 Position;
    public Vector4 Color;

    public PolygonVertex(Vector3 position, Vector4 color)
    {
      Position = new Vector4(position, 1f);
      Color = color;
    }
  }
}
