/*
 * Adds per-sector drawing state to the inherited sector block: a vertex stream, Direct3D 11 vertex
 * and index buffers, counts, a color, links and index pairs.
 */
using System;
using System.Collections.Generic;
using Mutation.Halo.TagGroups.Tags;

namespace Prometheus.Rendering.UI.Tools
{
    public class AISectorData : sector_block
    {
        public GameToolsDotNet.Rendering.DirectX.Misc.VertexStream<Mutation.Halo.Geometry.Shaders.Simple_WireframeMeshShader.Vertex, short> vertexStream;

        public SharpDX.Direct3D11.Buffer vertexBuffer;
        public SharpDX.Direct3D11.Buffer indexBuffer;

        /// <summary>
        /// Starts as an empty list rather than null, so links can be added without a null check.
        /// </summary>
        public List<sector_link_block> links = new List<sector_link_block>();

        public int pathfindingVertexCount = 0;
        public int pathfindingIndexCount = 0;

        public SharpDX.Vector4 meshColor = new SharpDX.Vector4(0, 1, 0, 0.35f);

        public List<(int v1, int v2)> triangles = new List<(int v1, int v2)>();
    }
}
