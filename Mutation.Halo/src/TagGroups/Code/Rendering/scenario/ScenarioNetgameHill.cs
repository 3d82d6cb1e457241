/*
 * Builds and draws a closed wall around one hill zone. UpdateHillData gathers the zone's boundary
 * markers and pairs them; each pair becomes one cubic Bézier segment, with control points from
 * GetHillPointData evaluated by CalculateHillPoint. It samples 32 curve points in total, gives
 * each a bottom and a raised top vertex, and uploads positions and indices to GPU buffers. Each
 * DrawFrame rewrites the texcoord buffer from elapsed time so the texture scrolls, binds both
 * vertex streams and draws a triangle strip with the hill shader from the multiplayer globals.
 * UpdateHillData must run first, because the drawing code reuses its arrays and per-segment
 * counts.
 */
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.Interfaces;
using Mutation.Halo.Geometry.Shaders;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.Tags;
using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using System;
using System.Linq;

namespace Mutation.Halo.TagGroups.Code.Rendering.scenario
{
    public partial class ScenarioNetgameHill : IRenderable
    {
        /// <summary>
        /// Control points of one cubic Bézier segment: v0 and v3 are the endpoints, and v1 and v2
        /// pull the curve toward the two markers of the pair.
        /// </summary>
        public struct HillPointData
        {
            public Vector3 v0;
            public Vector3 v1;
            public Vector3 v2;
            public Vector3 v3;
        }

        /// <summary>
        /// Selects the markers whose flag type equals 11 plus this value.
        /// </summary>
        public int HillIndex { get; private set; } = -1;

        private Vector3 hillTop;
        private Vector3 hillBottom;
        private int hillPointCount = 0;
        /// <summary>
        /// Number of curve samples taken for each segment, with one entry per marker pair.
        /// </summary>
        private int[] segmentSampleCounts = new int[16];
        /// <summary>
        /// Raw boundary marker positions, in the order their flags appear in the scenario.
        /// </summary>
        private Vector3[] hillPoints = new Vector3[32];
        /// <summary>
        /// Curve samples in drawing order; the final slot is never filled, because the closing
        /// vertices are copied from the first ones instead.
        /// </summary>
        private Vector3[] calculatedHillPoints;
        /// <summary>
        /// Horizontal (X/Y) perimeter of the curve, which sets the texture repeat count in
        /// UpdateTexcoords.
        /// </summary>
        private float hillLength = 0.0f;

        private Vector4[] vertexPositions;
        private Vector4[] vertexTexcoords;
        private ushort[] indices;
        /// <summary>
        /// Slot 0 holds positions and slot 1 holds texcoords, which match the input slots bound in
        /// DrawFrame.
        /// </summary>
        private VertexBuffer[] vertexBuffers = new VertexBuffer[2];
        private SharpDX.Direct3D11.Buffer indexBuffer = null;

        public ScenarioNetgameHill(int hillIndex)
        {
            this.HillIndex = hillIndex;

            vertexBuffers[0] = new VertexBuffer();
            vertexBuffers[1] = new VertexBuffer();
        }

        public bool UpdateHillData(RenderManager manager, scenario_block scenario)
        {
            // The point count is reset so a rescan replaces the earlier markers instead of adding
            // to them.
            hillPointCount = 0;

            for (int i = 0; i < scenario.netgame_flags.Count; i++)
            {
                if ((short)scenario.netgame_flags[i].type != (short)scenario_netpoints_block.e_type.king_hill_0 + HillIndex)
                    continue;

                switch(scenario.netgame_flags[i].identifier)
                {
                    case 0:
                        hillPoints[hillPointCount++] = scenario.netgame_flags[i].position.ToVector3();
                        break;
                    case 1:
                        hillTop = scenario.netgame_flags[i].position.ToVector3();
                        break;
                    case 2:
                        hillBottom = scenario.netgame_flags[i].position.ToVector3();
                        break;
                }
            }

            // At least two marker pairs are needed to form a closed curve.
            if (hillPointCount < 4)
                return false;

            int totalPointCount = 1;
            // With an odd marker count, the last marker only feeds a midpoint and starts no
            // segment of its own.
            int hillSegmentCount = hillPointCount / 2;

            for (int i = 0; i < hillSegmentCount; i++)
            {
                // The 32 samples are split across the segments. The sums telescope to exactly 32,
                // so totalPointCount is always 33. Example with 3 segments: 32/3−0=10,
                // 64/3−32/3=21−10=11, 96/3−64/3=32−21=11.
                int segmentEnd = (i * 32 + 32) / hillSegmentCount;
                int segmentStart = i * 32 / hillSegmentCount;
                segmentSampleCounts[i] = segmentEnd - segmentStart;

                totalPointCount += segmentSampleCounts[i];
            }

            // Two vertices per curve point: one at the marker height and one 0.8 units higher on
            // Z.
            vertexPositions = new Vector4[totalPointCount * 2];
            vertexBuffers[0].Type = 1;
            vertexBuffers[0].Stride = 16;
            // Left zeroed here; UpdateTexcoords fills it every frame.
            vertexTexcoords = new Vector4[totalPointCount * 2];
            vertexBuffers[1].Type = 24;
            vertexBuffers[1].Stride = 16;
            indices = new ushort[totalPointCount * 2];
            calculatedHillPoints = new Vector3[totalPointCount];

            int currentIndex = 0;

            for (int i = 0; i < hillSegmentCount; i++)
            {
                int segmentEnd = (i * 32 + 32) / hillSegmentCount;
                int segmentStart = i * 32 / hillSegmentCount;
                // The counts are computed again here, giving the same values as the first loop.
                segmentSampleCounts[i] = segmentEnd - segmentStart;

                HillPointData data = GetHillPointData(i);

                for (int j = 0; j < segmentSampleCounts[i]; j++)
                {
                    // The parameter t runs from 0 up to just below 1, so the endpoint of a segment
                    // is not sampled twice. The next segment starts at that same point.
                    float scale = j / (float)segmentSampleCounts[i];
                    calculatedHillPoints[currentIndex++] = CalculateHillPoint(data, scale);
                }
            }

            int index = 0;

            for (int i = 0; i < hillSegmentCount; i++)
            {
                for (int j = 0; j < segmentSampleCounts[i]; j++)
                {
                    Vector3 point = calculatedHillPoints[index / 2];
                    vertexPositions[index] = new Vector4(point, 1.0f);
                    vertexPositions[index + 1] = new Vector4(point + new Vector3(0, 0, 0.8f), 1.0f);

                    // Sample 31 wraps to sample 0, so the measured length includes the closing
                    // edge of the loop.
                    Vector3 nextPoint = (((index / 2) + 1) == (totalPointCount - 1)) ? calculatedHillPoints[0] : calculatedHillPoints[(index / 2) + 1];

                    hillLength += Vector2.Distance((Vector2)nextPoint, (Vector2)point);

                    indices[index] = (ushort)index;
                    indices[index + 1] = (ushort)(index + 1);
                    index += 2;
                }
            }

            // The first vertex pair is repeated at the end so the triangle strip closes the wall.
            vertexPositions[index] = vertexPositions[0];
            vertexPositions[index + 1] = vertexPositions[1];

            indices[index] = (ushort)index;
            indices[index + 1] = (ushort)(index + 1);

            // The texcoord buffer is created at this size so UpdateSubresource can later overwrite
            // all of it.
            vertexBuffers[0].Buffer = SharpDX.Direct3D11.Buffer.Create(
                manager.Device,
                BindFlags.VertexBuffer,
                vertexPositions
            );

            vertexBuffers[1].Buffer = SharpDX.Direct3D11.Buffer.Create(
                manager.Device,
                BindFlags.VertexBuffer,
                vertexTexcoords
            );

            this.indexBuffer = SharpDX.Direct3D11.Buffer.Create(
                manager.Device,
                BindFlags.IndexBuffer,
                indices
            );

            if (indexBuffer == null || vertexBuffers[0].Buffer == null || vertexBuffers[1].Buffer == null)
            {
                return false;
            }

            return true;
        }

        private void UpdateTexcoords(RenderManager manager)
        {
            float texcoordU = manager.RenderTime.ElapsedTimeInSeconds;

            // The repeat count is rounded down to a whole number (at least 2) and then divided by
            // the length, so U drops by an integer over the loop and the texture meets itself at
            // the seam. Example: length 10 gives 10/0.96≈10.42, floored to 10, and 10/10 gives 1
            // texture unit per world unit.
            float repeatsPerUnit = hillLength / 0.96000004f;
            repeatsPerUnit = Math.Max(2.0f, (float)Math.Floor(repeatsPerUnit));
            repeatsPerUnit /= hillLength;

            int index = 0;

            for (int i = 0; i < hillPointCount / 2; i++)
            {
                for (int j = 0; j < segmentSampleCounts[i]; j++)
                {
                    Vector3 point = calculatedHillPoints[index / 2];
                    // V is 1 at the bottom vertex and 0 at the top. U starts at the elapsed time,
                    // so the whole band slides along the wall as time passes.
                    vertexTexcoords[index] = new Vector4(texcoordU, 1.0f, 0, 1.0f);
                    vertexTexcoords[index + 1] = new Vector4(texcoordU, 0, 0, 1.0f);
                    // This uses the same wrap as UpdateHillData, because the array length equals
                    // totalPointCount.
                    Vector3 nextPoint = (((index / 2) + 1) == (calculatedHillPoints.Length - 1)) ? calculatedHillPoints[0] : calculatedHillPoints[(index / 2) + 1];
                    texcoordU -= Vector2.Distance((Vector2)nextPoint, (Vector2)point) * repeatsPerUnit;
                    index += 2;
                }
            }

            // The closing pair lands an integer number of repeats below the first pair, which
            // hides the seam.
            vertexTexcoords[index] = new Vector4(texcoordU, 1, 0, 1.0f);
            vertexTexcoords[index + 1] = new Vector4(texcoordU, 0, 0, 1.0f);

            manager.Device.ImmediateContext.UpdateSubresource(vertexTexcoords, vertexBuffers[1].Buffer);
        }

        private HillPointData GetHillPointData(int hillPairIndex)
        {
            HillPointData data = new HillPointData();

            // For pair i, the previous marker is 2i−1 and the one after the pair is 2i+2, with
            // both wrapping around the loop. Example with 6 markers, i=0: previousMarker=−1 becomes 5, pairStart=0,
            // nextMarker=2; with i=2: nextMarker=6 becomes 0.
            int previousMarker = hillPairIndex * 2 - 1;
            int pairStart = hillPairIndex * 2;
            int nextMarker = hillPairIndex * 2 + 2;

            if (previousMarker < 0)
                previousMarker += hillPointCount;

            if (!(nextMarker < hillPointCount))
                nextMarker -= hillPointCount;

            // Segments that share a marker meet at that marker's midpoint, and both tangents lie
            // along the same line there, so the joined curve stays smooth.
            data.v0 = (hillPoints[pairStart] + hillPoints[previousMarker]) * 0.5f;
            data.v1 = hillPoints[pairStart];
            data.v2 = hillPoints[pairStart + 1];
            data.v3 = (hillPoints[nextMarker] + hillPoints[pairStart + 1]) * 0.5f;

            return data;
        }

        private Vector3 CalculateHillPoint(HillPointData pointData, float scale)
        {
            // Each row holds the t³, t², t and constant coefficients of one cubic Bernstein
            // weight: (1−t)³, 3t(1−t)², 3t²(1−t) and t³.
            float[] matrix = new float[]
            {
                -1, 3, -3, 1,
                3, -6, 3, 0,
                -3, 3, 0, 0,
                1, 0, 0, 0
            };

            float[] result = new float[4];

            for (int i = 0; i < 4; i++)
            {
                // At t=0.5 the weights come out as 0.125, 0.375, 0.375 and 0.125, which sum to 1.
                result[i] = matrix[i * 4] * scale * scale * scale + matrix[i * 4 + 2] * scale + matrix[i * 4 + 1] * scale * scale + matrix[i * 4 + 3];
            }

            Vector3 point = Vector3.Zero;
            point.X = pointData.v3.X * result[3] + pointData.v2.X * result[2] + pointData.v1.X * result[1] + pointData.v0.X * result[0];
            point.Y = pointData.v3.Y * result[3] + pointData.v2.Y * result[2] + pointData.v1.Y * result[1] + pointData.v0.Y * result[0];
            point.Z = pointData.v3.Z * result[3] + pointData.v2.Z * result[2] + pointData.v1.Z * result[1] + pointData.v0.Z * result[0];

            return point;
        }

        public bool InitializeGraphics(RenderManager manager, params object[] args)
        {
            PrometheusRenderer renderer = (PrometheusRenderer)manager;
            // args[0] must be the scenario. When too few markers exist, the method still reports
            // success, but indexBuffer stays null, so DrawFrame draws nothing.
            if (!UpdateHillData(manager, (scenario_block)args[0]))
                return true;

            shader_block shader = GetHillShader(renderer);
            if (shader != null)
            {
                if (!shader.InitializeGraphics(manager))
                    return false;
            }

            return true;
        }

        public bool DrawFrame(RenderManager manager, params object[] args)
        {
            PrometheusRenderer renderer = (PrometheusRenderer)manager;

            // args[0] must be a PrometheusRenderLayer.
            ShaderPassLayer layer = PrometheusRenderer.PrometheusRenderLayerToShaderPassLayer[(PrometheusRenderLayer)args[0]];

            if (indexBuffer == null)
                return true;

            // Texcoords are refreshed before binding so this frame's scroll offset is used.
            UpdateTexcoords(manager);

            renderer.Device.ImmediateContext.InputAssembler.PrimitiveTopology = SharpDX.Direct3D.PrimitiveTopology.TriangleStrip;
            renderer.Device.ImmediateContext.OutputMerger.SetDepthStencilState(renderer.DepthStencilState);

            // The world matrix is the identity because the vertices are already in level
            // coordinates.
            renderer.UpdateWorldMatrix(Matrix.Identity * renderer.Camera.ViewMatrix * renderer.ProjectionMatrix);

            for (int i = 0; i < vertexBuffers.Length; i++)
            {
                renderer.Device.ImmediateContext.InputAssembler.SetVertexBuffers(i, new VertexBufferBinding()
                {
                    Buffer = vertexBuffers[i].Buffer,
                    Stride = (int)vertexBuffers[i].Stride,
                    Offset = 0
                });
            }

            // R16_UInt matches the ushort index array.
            renderer.Device.ImmediateContext.InputAssembler.SetIndexBuffer(indexBuffer, Format.R16_UInt, 0);

            renderer.HaloVertexShaderConstants.ShaderConstants[VSConstant.RemappedVertexInput11] = new Vector4(0.5f, 0.5f, 0.5f, 1.0f);

            shader_block materialShader = GetHillShader(renderer);
            if (materialShader != null)
            {
                // While the shader's resources are still loading, the wall is simply not drawn in
                // that frame.
                if (materialShader.RenderState.EnsureResourcesAreInitializeAsync(renderer))
                {
                    if (!materialShader.SupportsLayer(layer))
                        return true;

                    int implementationIndex = materialShader.GetShaderPassImplementationIndexForLayer(0, layer);
                    if (materialShader.DrawFrame(renderer, layer, GeometryClassification.World, implementationIndex, vertexBuffers, null))
                    {
                        // The constants are uploaded only after the material pass is set up, and
                        // just before the draw.
                        renderer.HaloVertexShaderConstants.DrawFrame(renderer);
                        renderer.GenericPixelShaderConstants.DrawFrame(renderer);

                        renderer.Device.ImmediateContext.DrawIndexed(indices.Length, 0, 0);
                    }
                }
            }

            return true;
        }

        private shader_block GetHillShader(PrometheusRenderer renderer)
        {
            if (renderer.MultiplayerGlobals != null)
            {
                // Returns null when the globals, their runtime block or its constants are absent,
                // and callers then skip the shader.
                if (renderer.MultiplayerGlobals.runtime.Count > 0 && renderer.MultiplayerGlobals.runtime[0].multiplayer_constants.Count > 0)
                {
                    return renderer.MultiplayerGlobals.TagCacheOwner.GetTagInstance<shader_block>(renderer.MultiplayerGlobals.runtime[0].multiplayer_constants[0].hill_shader.Datum);
                }
            }

            return null;
        }
    }
}
