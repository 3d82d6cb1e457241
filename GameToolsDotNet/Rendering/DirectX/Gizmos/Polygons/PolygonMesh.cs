/*
 * Draws a set of Polygon gizmos by rebuilding their vertices on the CPU every frame. Each polygon
 * appends line or triangle vertices already placed in mesh space. The mesh packs the lines first
 * and the triangles after them into one vertex buffer, and the GPU then applies the mesh's own
 * rotation, position and the camera. InitializeGraphics must run before DrawFrame, which returns
 * false until then. CleanupGraphics releases the buffer and shader, after which InitializeGraphics
 * is needed again.
 */
using System.Collections.Generic;
using GameToolsDotNet.Rendering.DirectX.Shaders;
using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using Buffer = SharpDX.Direct3D11.Buffer;

namespace GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons
{
  /// <summary>
  /// Draws a set of polygons placed by the mesh's Position and Rotation. The polygons are read again every frame, so
  /// changes to them show at once.
  /// </summary>
  public class PolygonMesh
  {
    private Polygon[] polygons;
    private PolygonShader shader = null;
    private Buffer vertexBuffer = null;
    /// <summary>
    /// CPU copy of the vertex buffer; its length is the buffer's capacity in vertices, which only
    /// grows while graphics are live.
    /// </summary>
    private PolygonVertex[] vertices = new PolygonVertex[0];
    /// <summary>
    /// Both lists are cleared and refilled each frame; keeping them as fields reuses their storage.
    /// </summary>
    private readonly List<PolygonVertex> lineVertices = new List<PolygonVertex>();
    private readonly List<PolygonVertex> triangleVertices = new List<PolygonVertex>();

    public Vector3 Position { get; set; }

    public Quaternion Rotation { get; set; }

    /// <summary>From mesh space to world space.</summary>
    public Matrix TransformationMatrix
    {
      get { return Matrix.RotationQuaternion(Rotation) * Matrix.Translation(Position); }
    }

    public PolygonMesh(Vector3 position, Quaternion rotation, Polygon[] polygons)
    {
      Position = position;
      Rotation = rotation;
      this.polygons = polygons;
    }

    public bool InitializeGraphics(RenderManager manager, params object[] args)
    {
      shader = new PolygonShader();
      return shader.InitializeGraphics(manager);
    }

    /// <summary>
    /// Replaces the polygons the mesh draws.
    /// </summary>
    public bool RebuildMesh(RenderManager manager, Polygon[] newPolygons)
    {
      polygons = newPolygons;
      // Reports whether graphics are initialised; the new polygons are only read on the next
      // DrawFrame.
      return shader != null;
    }

    /// <summary>
    /// Draws the polygons' lines and filled triangles with the camera's view and projection.
    /// </summary>
    public bool DrawFrame(RenderManager manager, params object[] args)
    {
      if (shader == null)
        return false;

      lineVertices.Clear();
      triangleVertices.Clear();
      foreach (Polygon polygon in polygons)
      {
        if (polygon != null)
          polygon.AppendGeometry(lineVertices, triangleVertices);
      }

      int count = lineVertices.Count + triangleVertices.Count;
      // With nothing to draw, no buffer is made and no device state is touched.
      if (count == 0)
        return true;

      DeviceContext context = manager.Device.ImmediateContext;
      // The buffer is recreated only when too small, at exactly the needed size: 40 vertices after
      // 24 makes a 40-vertex buffer, and later frames with fewer vertices reuse it.
      if (vertices.Length < count)
      {
        vertices = new PolygonVertex[count];
        if (vertexBuffer != null)
          vertexBuffer.Dispose();
        vertexBuffer = Buffer.Create(manager.Device, BindFlags.VertexBuffer, vertices);
      }
      lineVertices.CopyTo(vertices, 0);
      // Triangles follow the lines, so one buffer serves both draws and the triangle draw starts
      // at vertex lineVertices.Count.
      triangleVertices.CopyTo(vertices, lineVertices.Count);
      context.UpdateSubresource(vertices, vertexBuffer);

      // Each polygon's placement is already in its vertices, so only mesh, view and projection go
      // to the GPU. The transpose suits the shader's mul(position, matrix) under HLSL's default
      // column-major packing.
      manager.CameraShaderConstants.ShaderConstants.gWorldViewProjectionMatrix = Matrix.Transpose(TransformationMatrix * manager.Camera.ViewMatrix * manager.ProjectionMatrix);
      manager.UpdateShaderConstants();

      shader.DrawFrame(manager);
      context.InputAssembler.SetVertexBuffers(0, new VertexBufferBinding(vertexBuffer, SharpDX.Utilities.SizeOf<PolygonVertex>(), 0));
      // No culling, so triangles show whichever way they wind; both states are set back to the
      // manager's defaults after drawing.
      context.Rasterizer.State = manager.NoCullingRasterizerState;
      context.OutputMerger.SetBlendState(manager.TransparencyBlendState);

      if (lineVertices.Count > 0)
      {
        context.InputAssembler.PrimitiveTopology = PrimitiveTopology.LineList;
        context.Draw(lineVertices.Count, 0);
      }
      if (triangleVertices.Count > 0)
      {
        context.InputAssembler.PrimitiveTopology = PrimitiveTopology.TriangleList;
        // The second argument is the start vertex, skipping past the line vertices.
        context.Draw(triangleVertices.Count, lineVertices.Count);
      }

      context.Rasterizer.State = manager.RasterizerState;
      context.OutputMerger.SetBlendState(manager.DefaultBlendState);
      return true;
    }

    public void CleanupGraphics(RenderManager manager, object context = null)
    {
      if (vertexBuffer != null)
        vertexBuffer.Dispose();
      vertexBuffer = null;
      vertices = new PolygonVertex[0];
      if (shader != null)
        shader.CleanupGraphics();
      shader = null;
    }
  }

  /// <summary>
  /// Colour-per-vertex shader for polygons: position times the camera constants (b0).
  /// </summary>
  internal class PolygonShader : Shader
  {
    private const string Source = @"
cbuffer CameraShaderConstants : register(b0)
{
  float4x4 gWorldViewProjectionMatrix;
};

struct VS_INPUT
{
  float4 Position : POSITION;
  float4 Color : COLOR;
};

struct PS_INPUT
{
  float4 Position : SV_POSITION;
  float4 Color : COLOR;
};

PS_INPUT VS(VS_INPUT input)
{
  PS_INPUT output;
  output.Position = mul(input.Position, gWorldViewProjectionMatrix);
  output.Color = input.Color;
  return output;
}

float4 PS(PS_INPUT input) : SV_Target
{
  return input.Color;
}
";

    protected override string ShaderSource { get { return Source; } }

    protected override InputElement[] InputElements
    {
      get
      {
        // Offsets 0 and 16 match the two Vector4 fields of PolygonVertex.
        return new[]
        {
          new InputElement("POSITION", 0, Format.R32G32B32A32_Float, 0, 0),
          new InputElement("COLOR", 0, Format.R32G32B32A32_Float, 16, 0)
        };
      }
    }
  }
}
