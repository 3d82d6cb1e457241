/*
 * Checks that a directional plane's bounds follow its size, scale, position and rotation. Also
 * checks that a vertex stream's spliced windows write into the stream's own arrays at their
 * offset.
 */
using GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons;
using GameToolsDotNet.Rendering.DirectX.Misc;
using SharpDX;
using Xunit;

namespace Mutation.Halo.Tests.Rendering
{
  public class PolygonTests
  {
    [Fact]
    public void DirectionalPlaneBoundsFollowItsSizeScaleAndTurn()
    {
      DirectionalPlane plane = new DirectionalPlane(2f, 1f, new Vector3(10f, 2f, 3f), Quaternion.RotationAxis(Vector3.UnitZ, MathUtil.PiOverTwo));
      plane.Scale = 2f;

      // Width 2 x 2 along its X, length 1 x 2 along its Y; turned a quarter about Z they lie along Y and X.
      AssertNear(new Vector3(9f, 0f, 3f), plane.MinimumBounds);
      AssertNear(new Vector3(11f, 4f, 3f), plane.MaximumBounds);
    }

    [Fact]
    public void SplicedWindowsWriteIntoTheStreamAtTheirOffset()
    {
      // The stream holds four vertices and six indices.
      VertexStream<Vector4, short> stream = new VertexStream<Vector4, short>(4, 6);
      // The window covers vertices 2 and 3, so index 1 in the window is vertex 3 of the stream.
      var vertices = stream.SpliceVertexBuffer(2, 2);
      vertices[1] = new Vector4(7f);
      var indices = stream.SpliceIndexBuffer(3, 2);
      indices[0] = 5;

      Assert.Equal(new Vector4(7f), stream.Vertices[3]);
      Assert.Equal(5, stream.Indices[3]);
      // The window is bounded by its own count of 2, not by the stream's length.
      Assert.Throws<System.IndexOutOfRangeException>(() => vertices[2] = Vector4.Zero);

      // Growing the vertex buffer keeps what was written before.
      stream.ResizeVertexBuffer(8);
      Assert.Equal(8, stream.Vertices.Length);
      Assert.Equal(new Vector4(7f), stream.Vertices[3]);
    }

    private static void AssertNear(Vector3 expected, Vector3 actual)
    {
      Assert.Equal(expected.X, actual.X, 4);
      Assert.Equal(expected.Y, actual.Y, 4);
      Assert.Equal(expected.Z, actual.Z, 4);
    }
  }
}
