/*
 * Renders one structure BSP: its culled level clusters, instanced geometry, water surface,
 * decorators and an optional collision-mesh wireframe. InitializeGraphics has to run first; it
 * builds the wireframe shader and constants, readies the optional lightmap and prepares the BSP
 * data. Each frame, DrawFrame is called once per render layer. The logic_updates layer runs
 * DoLogicUpdates, which tests clusters and instances against the view frustum and stores the
 * result in their culled flags. It also enqueues closures into renderer.GeometryRenderQueue, keyed
 * by material or shader queue datum, and the queue later calls the per-part and decorator draw
 * methods. The decorator pass reads the cluster culled flags set earlier in the same call.
 */
using System;
using System.Runtime.CompilerServices;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.Interfaces;
using Mutation.Halo.Debugging;
using Mutation.Halo.Geometry;
using Mutation.Halo.Geometry.Shaders;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.Utilities;
using SharpDX;
using SharpDX.Direct3D11;
using Mutation.Halo.TagGroups.Tags;
using RenderManager = GameToolsDotNet.Rendering.DirectX.RenderManager;
using Matrix = SharpDX.Matrix;
using Vector3 = SharpDX.Vector3;
using Vector4 = SharpDX.Vector4;
using Ray = SharpDX.Ray;
using BoundingBox = SharpDX.BoundingBox;
using BoundingSphere = SharpDX.BoundingSphere;

namespace Mutation.Halo.TagGroups.Tags
{
    public partial class scenario_structure_bsp_block : TagInstance, IRawDataOwner, IRenderable
    {
        #region Graphics

        /// <summary>
        /// Fills the pixel bump-environment constants and vertex constants 21 to 25 from the first
        /// water definition only, so water_definitions must not be empty.
        /// </summary>
        private void SetWaterDefinitionShaderConstants(PrometheusRenderer renderer)
        {
            var waterDef = water_definitions[0];

            // Yaw of the reversed camera forward vector in the XY plane. Forward (0,-1,0) gives
            // atan2(0,1) = 0, and forward (-1,0,0) gives atan2(1,0) = π/2. The water's
            // rotate_offset is then added, so the bump pattern turns with the camera.
            var cameraYaw = (float)Math.Atan2(-renderer.Camera.CamForward.X, -renderer.Camera.CamForward.Y);
            var windAngle = cameraYaw + waterDef.rotate_offset;
            var cosAngle = (float)Math.Cos(windAngle);
            var sinAngle = (float)Math.Sin(windAngle);

            // Rotation about Z by windAngle, built from the sine and cosine computed just above.
            var rotationMatrix = MatrixUtilities.CreateAxisRotation(Vector3.UnitZ, sinAngle, cosAngle);

            // All three bump matrices take the same four rotation-matrix entries and differ only
            // in scale and sign: the reflection and fresnel scales are negated, the refraction
            // scale is not.
            renderer.GenericPixelShaderConstants.ShaderConstants.BumpEnv0 = -waterDef.reflection_bump_scale * new Vector4(rotationMatrix[1], rotationMatrix[2], rotationMatrix[4], rotationMatrix[5]);
            renderer.GenericPixelShaderConstants.ShaderConstants.BumpEnv1 = waterDef.refraction_bump_scale * new Vector4(rotationMatrix[1], rotationMatrix[2], rotationMatrix[4], rotationMatrix[5]);
            renderer.GenericPixelShaderConstants.ShaderConstants.BumpEnv2 = -waterDef.fresnel_scale * new Vector4(rotationMatrix[1], rotationMatrix[2], rotationMatrix[4], rotationMatrix[5]);

            renderer.HaloVertexShaderConstants.ShaderConstants[21] = new Vector4(1, -1, -1, 0.5f);
            // Carries the water center with j negated and the reciprocal extents. An extent below
            // 0.0001 is passed through unchanged instead of being inverted, which avoids dividing
            // by a value near zero. For example, extents.i = 4 gives 0.25.
            renderer.HaloVertexShaderConstants.ShaderConstants[22] = new Vector4(waterDef.center.i, -waterDef.center.j, waterDef.extents.i < 0.0001f ? waterDef.extents.i : 1 / waterDef.extents.i, waterDef.extents.j < 0.0001f ? waterDef.extents.j : 1 / waterDef.extents.j);
            // Sun direction from heading and pitch as spherical coordinates, with each component
            // mapped from [-1,1] to [0,1] by *0.5+0.5. Heading 0 and pitch π/2 give (1, 0.5, 0.5).
            renderer.HaloVertexShaderConstants.ShaderConstants[23] = new Vector4(
               ((float)Math.Cos(waterDef.sun_dir_heading) * (float)Math.Sin(waterDef.sun_dir_pitch) * 0.5f) + 0.5f,
               ((float)Math.Sin(waterDef.sun_dir_heading) * (float)Math.Sin(waterDef.sun_dir_pitch) * 0.5f) + 0.5f,
               ((float)Math.Cos(waterDef.sun_dir_pitch) * 0.5f) + 0.5f,
               0.497f);

            // The fog is linear: (d - near) / range is stored as a scale of 1/range and an offset
            // of -near/range. With near 10 and far 50 this gives (0.025, -0.25, 0, 0).
            float fogRange = waterDef.fog_far - waterDef.fog_near;
            // Fog is switched off (zero constant) when farz, near or far is near zero, or when far
            // is not above near. The range test also catches inverted values.
            if ((waterDef.farz < 0.0001f) || (waterDef.fog_near < 0.0001f) || (waterDef.fog_far < 0.0001f) || (fogRange < 0.0001f))
            {
                renderer.HaloVertexShaderConstants.ShaderConstants[24] = Vector4.Zero;
            }
            else
            {
                renderer.HaloVertexShaderConstants.ShaderConstants[24] =
                       new Vector4(1 / fogRange,
                                  -waterDef.fog_near * (1 / fogRange),
                                   0,
                                   0);
            }

            // Horizon color goes to pixel constant 3 and sun spot color to vertex constant 25,
            // both with alpha 1.
            renderer.GenericPixelShaderConstants.ShaderConstants[3] = new Vector4(waterDef.horizon_color.ToVector3(), 1);

            renderer.HaloVertexShaderConstants.ShaderConstants[25] = new Vector4(waterDef.sun_spot_color.ToVector3(), 1);
        }

        /// <summary>
        /// Writes vertex constants 50 to 52 for the water projection. When fov is zero or negative
        /// it returns early, and the constants keep whatever values they already had.
        /// </summary>
        /// <summary>
        /// An orthonormal frame from a forward and an up direction, kept in slots 1-3 (forward),
        /// 4-6 (left, up x forward) and 7-9 (up, forward x left); the other slots are zero.
        /// </summary>
        private static Matrix Tool_SetupMatrixComparison(Vector3 forward, Vector3 up)
        {
            Vector3 f = Vector3.Normalize(forward);
            Vector3 l = Vector3.Normalize(Vector3.Cross(up, f));
            Vector3 u = Vector3.Cross(f, l);

            Matrix m = new Matrix();
            m[1] = f.X; m[2] = f.Y; m[3] = f.Z;
            m[4] = l.X; m[5] = l.Y; m[6] = l.Z;
            m[7] = u.X; m[8] = u.Y; m[9] = u.Z;
            return m;
        }

        private void SetWaterDefinitionTransformationConstants(PrometheusRenderer renderer)
        {
            if (water_definitions[0].fov <= 0)
                return;

            // Vertical gap between the camera and the water plane. It is clamped to at least
            // 0.0001 so the rows scaled by it below never collapse to zero.
            float heightAboveWater = Math.Abs(renderer.Camera.Position.Z - water_definitions[0].height);
            if (heightAboveWater < 0.0001f)
                heightAboveWater = 0.0001f;

            // tan(fov/2) * aspect: the horizontal half-extent of the water definition's frustum at
            // unit distance. It is the divisor for transformScale.
            var waterHalfWidth = (float)Math.Tan(water_definitions[0].fov * 0.5f) * water_definitions[0].aspect;

            // Slots 0, 10, 11 and 12 of this matrix are overwritten below and used as scratch
            // storage for distance, camera XY and the biased height. The other entries are read
            // back when the rows are built.
            Matrix m = Tool_SetupMatrixComparison(-renderer.Camera.CamForward, Vector3.UnitZ);

            m[0] = heightAboveWater;
            m[10] = renderer.Camera.Position.X;
            m[11] = renderer.Camera.Position.Y;
            // Water height lowered by the distance times dynamic_height_bias. Height 2, distance 3
            // and bias 0.1 give 1.7.
            m[12] = water_definitions[0].height - heightAboveWater * water_definitions[0].dynamic_height_bias;

            // Twice the view's width over height. A 1920x1080 view gives about 3.556.
            var doubledAspectRatio = ((float)renderer.ViewSize.Width / (float)renderer.ViewSize.Height);
            doubledAspectRatio *= 2;
            var viewAngle = 35 * (float)Math.PI / 180 / ((float)renderer.ViewSize.Width / renderer.ViewSize.Height);
            // atan2(x, 1) equals atan(x). The asserts then require the result to lie strictly
            // between 0.0001 and just under π.
            viewAngle = (float)Math.Atan2(viewAngle, 1.0);
            System.Diagnostics.Debug.Assert((viewAngle < 3.1414928f));
            System.Diagnostics.Debug.Assert((viewAngle > 0.0001f));

            // Half the view angle, capped at 0.7806858 radians.
            var halfViewAngle = Math.Min(viewAngle * 0.5f, 0.7806858f);

            // Ratio of the view's half-width to the water frustum's half-width. Results below 1
            // are raised to exactly 1. Results of 1 or more are multiplied by the renderer's field
            // of view converted to radians.
            var transformScale = (float)Math.Tan(halfViewAngle) * doubledAspectRatio / waterHalfWidth;
            if (transformScale < 1.0f)
            {
                transformScale = 1.0f;
            }
            else
            {
                transformScale *= MathUtil.DegreesToRadians(renderer.FieldOfView);
            }

            // Three rows of a 3x4 transform. The first column is scaled by the camera-to-water
            // distance and the second by transformScale times that distance; the third is
            // unscaled. The w components carry camera X, camera Y and the biased water height.
            renderer.HaloVertexShaderConstants.ShaderConstants[50] = new Vector4(m[1] * heightAboveWater, m[4] * transformScale * heightAboveWater, m[7], renderer.Camera.Position.X);
            renderer.HaloVertexShaderConstants.ShaderConstants[51] = new Vector4(m[2] * heightAboveWater, m[5] * transformScale * heightAboveWater, m[8], renderer.Camera.Position.Y);
            renderer.HaloVertexShaderConstants.ShaderConstants[52] = new Vector4(m[3] * heightAboveWater, m[6] * transformScale * heightAboveWater, m[9], m[12]);
        }

        /// <summary>
        /// Draws every placement of one model-type decorator group. The set's shared vertex and
        /// index buffers are bound once. Then, for each placement, the packed internal_data_1 is
        /// decoded, per-instance vertex constants 203 to 207, 15 and 53 are written, and one
        /// DrawIndexed is issued.
        /// </summary>
        private void DrawDecoratorModel(PrometheusRenderer renderer, ShaderPassLayer shaderLayer, int cellIndex, decorator_group_block groupBlock, decorator_set_block decoratorSet)
        {
            // The world matrix is just view*projection, because each placement's own transform is
            // passed separately in constants 204 to 206.
            renderer.UpdateWorldMatrix(renderer.Camera.ViewMatrix * renderer.ProjectionMatrix);
            renderer.UpdateGeometryCompressionConstants(false, false);

            renderer.Device.ImmediateContext.InputAssembler.PrimitiveTopology = SharpDX.Direct3D.PrimitiveTopology.TriangleList;
            renderer.Device.ImmediateContext.InputAssembler.SetVertexBuffers(0, new VertexBufferBinding
            {
                Buffer = decoratorSet.render_data.vertex_buffer.Buffer,
                Stride = VertexDeclaration.BuiltInVertexDeclarations[(int)decoratorSet.render_data.vertex_buffer.Type].FixedStride,
                Offset = 0
            });
            renderer.Device.ImmediateContext.InputAssembler.SetIndexBuffer(decoratorSet.render_data.index_buffer, SharpDX.DXGI.Format.R16_UInt, 0);

            // Pixel constants are uploaded once for the whole group, before the loop.
            renderer.GenericPixelShaderConstants.DrawFrame(renderer);

            for (int i = 0; i < groupBlock.decorator_count; ++i)
            {
                var placementIndex = groupBlock.decorator_start_index + i;
                var placement = decorators1[0].cache_blocks[groupBlock.cache_block].render_data.placements[placementIndex];
                // Layout of internal_data_1: bits 0-2 are the class, bits 3-8 the permutation,
                // bits 9-12 the rotation, bits 16-19 the colorization, and bits 20 and up the
                // normal. For 0x00050019 this gives class 1, permutation 3 and colorization 5/15 =
                // 1/3.
                var classIdx = placement.internal_data_1 & 0x7;
                var permutationIndex = (placement.internal_data_1 >> 3) & 0x3F;
                var colorization = ((placement.internal_data_1 >> 16) & 0xF) * (1 / 15.0f);
                // The colorization value also interpolates the permutation's scale range. With
                // lower 0.8, upper 1.4 and t = 1/3, the scale is 0.8*2/3 + 1.4/3 = 1.0.
                var scale_factor = (1 - colorization) * decoratorSet.classes[classIdx].permutations[permutationIndex].scale.lower + colorization * decoratorSet.classes[classIdx].permutations[permutationIndex].scale.upper;

                // A shader index of 0xFF marks a permutation with no shader. Such placements are
                // skipped.
                if (decoratorSet.classes[classIdx].permutations[permutationIndex].shader == 0xFF)
                    continue;

                var shader = decoratorSet.TagCacheOwner.GetTagInstance<shader_block>(decoratorSet.shaders[decoratorSet.classes[classIdx].permutations[permutationIndex].shader].shader.Datum);
                // Placements are skipped for this draw when the shader tag is missing or its
                // render resources are not ready yet.
                if (shader == null || !shader.RenderState.EnsureResourcesAreInitializeAsync(renderer))
                    continue;

                if (!shader.SupportsLayer(shaderLayer))
                    continue;

                // Binds the shader's state for this layer against the set's vertex buffer. It is
                // done per placement, and a false result skips only that placement.
                if (!shader.DrawFrame(renderer, shaderLayer, GeometryClassification.Rigid, 0, new VertexBuffer[] { decoratorSet.render_data.vertex_buffer }, null))
                    continue;

                // The compressed position is relative to its cell. The cell position minus 4 is
                // added, the same offset DoLogicUpdates uses for group bounding centers, so the
                // culling and the drawing agree.
                var scaledPosition = MeshUtilities.Decompress_R10G10B12_UNorm((uint)placement.compressed_position);
                var position = scaledPosition + decoratorCellData[cellIndex].position - 4;

                var model_space_to_world_space = Matrix.Identity;
                if (decoratorSet.classes[classIdx].permutations[permutationIndex].flags.HasFlag(decorator_permutations_block.b_flags.align_to_normal))
                {
                    // The 4-bit rotation step 0..15 is scaled by 2π/15, so step 15 lands on 2π,
                    // the same angle as step 0. Step 5 gives 2π/3, that is 120°.
                    float rotation = (placement.internal_data_1 >> 9) & 0xF;

                    if (rotation < 0)
                        rotation += 0xFFFFFFFF;
                    rotation = rotation * (2 * (float)Math.PI) * (1.0f / 0xF);

                    var sin_rotation = (float)Math.Sin(rotation);
                    var cos_rotation = (float)Math.Cos(rotation);

                    // Create the matrix:
                    var normal = MeshUtilities.Decompress_R4G4B4_UNorm((uint)placement.internal_data_1 >> 20);

                    // Builds a frame around the decompressed normal: b is perpendicular to it and
                    // c = normal × b. The normal is normalized only after the cross product.
                    var b = decorator_set_block.ComputePerpendicularVector(normal);
                    var c = Vector3.Cross(normal, b);
                    normal.Normalize();

                    // b and c are rotated about the normal by the placement angle. Each group of
                    // three collects one world-axis component of the rotated b, the rotated c and
                    // the normal.
                    float rotatedBX = b.X * cos_rotation + c.X * sin_rotation;
                    float rotatedCX = c.X * cos_rotation - b.X * sin_rotation;
                    float normalX = normal.X;

                    float rotatedBY = b.Y * cos_rotation + c.Y * sin_rotation;
                    float rotatedCY = c.Y * cos_rotation - b.Y * sin_rotation;
                    float normalY = normal.Y;

                    float rotatedBZ = b.Z * cos_rotation + c.Z * sin_rotation;
                    float rotatedCZ = c.Z * cos_rotation - b.Z * sin_rotation;
                    float normalZ = normal.Z;

                    Vector3 x = new Vector3(rotatedBX, rotatedCX, normalX) * scale_factor;
                    Vector3 y = new Vector3(rotatedBY, rotatedCY, normalY) * scale_factor;
                    Vector3 z = new Vector3(rotatedBZ, rotatedCZ, normalZ) * scale_factor;

                    // The scaled axes go into columns with the position in the fourth row. After
                    // the transpose below, constants 204 to 206 are the rows of a 3x4 transform
                    // whose columns are rotated b, rotated c and the normal, with the position in
                    // w.
                    model_space_to_world_space.Column1 = new Vector4(x, position.X);
                    model_space_to_world_space.Column2 = new Vector4(y, position.Y);
                    model_space_to_world_space.Column3 = new Vector4(z, position.Z);
                }
                else
                {
                    // Same 4-bit rotation decoding as the aligned branch. The rotation matrix holds
                    // scale, forward, left, up and position; its axes go into the columns as above,
                    // scaled, with the position in w.
                    float rotation = (placement.internal_data_1 >> 9) & 0xF;
                    if (rotation < 0)
                        rotation += 0xFFFFFFFF;
                    rotation = rotation * (2 * (float)Math.PI) * (1.0f / 0xF);

                    var rotationMatrix = decorator_set_block.ComputeRotationMatrix(rotation, 0, 0);
                    model_space_to_world_space.Column1 = new Vector4(new Vector3(rotationMatrix[1], rotationMatrix[4], rotationMatrix[7]) * scale_factor, position.X);
                    model_space_to_world_space.Column2 = new Vector4(new Vector3(rotationMatrix[2], rotationMatrix[5], rotationMatrix[8]) * scale_factor, position.Y);
                    model_space_to_world_space.Column3 = new Vector4(new Vector3(rotationMatrix[3], rotationMatrix[6], rotationMatrix[9]) * scale_factor, position.Z);
                }

                // Vertex constant 203 gets the light position decoded from the two packed light
                // directions. Constant 15 gets a fixed vector.
                renderer.HaloVertexShaderConstants.ShaderConstants[203] = decoratorSet.DecompressLightPosition((uint)placement.compressed_light_direction, (uint)placement.compressed_light_2_direction);
                renderer.HaloVertexShaderConstants.ShaderConstants[15] = new Vector4(-0f, 0, 0.4f, 0);

                var primaryColorRGB = placement.tint_color.ToRealVector3();
                var secondaryColorRGB = placement.lightmap_color.ToRealVector3();
                // CalculateTintColors adjusts both colors in place from the class, the permutation
                // and the packed bits. Their per-channel product becomes the diffuse term in
                // constant 207, with alpha 1.
                decoratorSet.CalculateTintColors(ref primaryColorRGB, ref secondaryColorRGB, classIdx, permutationIndex, placement.internal_data_1);
                var diffuseLighting = primaryColorRGB * secondaryColorRGB;
                var modelSpaceToWorldSpace = Matrix.Transpose(model_space_to_world_space);

                renderer.HaloVertexShaderConstants.ShaderConstants[207] = new Vector4(diffuseLighting.X, diffuseLighting.Y, diffuseLighting.Z, 1);

                renderer.HaloVertexShaderConstants.ShaderConstants[204] = modelSpaceToWorldSpace.Row1;
                renderer.HaloVertexShaderConstants.ShaderConstants[205] = modelSpaceToWorldSpace.Row2;
                renderer.HaloVertexShaderConstants.ShaderConstants[206] = modelSpaceToWorldSpace.Row3;

                // fade_distance is used as a byte index into the fade scale tables. The same index
                // selects DecoratorFadeDistance in the distance test in DoLogicUpdates.
                var fadeDistance = (byte)decoratorSet.classes[classIdx].permutations[permutationIndex].fade_distance;
                renderer.HaloVertexShaderConstants.ShaderConstants[53] = new Vector4(decorator_set_block.DecoratorFadeScaleX[fadeDistance], decorator_set_block.DecoratorFadeScaleY[fadeDistance], 0, 1);

                // Vertex constants are uploaded only after every per-placement value is set, and
                // just before the draw that uses them.
                renderer.HaloVertexShaderConstants.DrawFrame(renderer);
                var modelIndex = decoratorSet.classes[classIdx].permutations[permutationIndex].index;
                // Draws only this model's index range. Base vertex 0 means the indices address the
                // whole shared vertex buffer.
                renderer.Device.ImmediateContext.DrawIndexed((int)decoratorSet.models[modelIndex].index_count, (int)decoratorSet.models[modelIndex].index_start, 0);
            }

        }

        /// <summary>
        /// Draws a whole sprite or decal decorator group with one DrawIndexed from its cache
        /// block's buffers. The steps run in this order: shader readiness, fade constant, matrices,
        /// buffer binding, shader state, constant uploads, draw.
        /// </summary>
        private void DrawDecoratorSprite(PrometheusRenderer renderer, ShaderPassLayer shaderLayer, GeometryClassification geoClassification, decorator_group_block groupBlock, decorator_set_block decoratorSet)
        {
            var shader = decoratorSet.TagCacheOwner.GetTagInstance<shader_block>(decoratorSet.shaders[decoratorSet.classes[groupBlock.class_index].permutations[groupBlock.permutation_index].shader].shader.Datum);
            if (shader == null || !shader.RenderState.EnsureResourcesAreInitializeAsync(renderer))
                return;

            if (!shader.SupportsLayer(shaderLayer))
                return;

            var cache = decorators1[0].cache_blocks[groupBlock.cache_block];
            // Returns only when neither the sprite buffers nor the decal buffers are initialized.
            if (cache.render_data.sprite_vertex_buffer.Type == MeshUtilities.VertexType.Invalid && cache.render_data.decal_vertex_buffer.Type == MeshUtilities.VertexType.Invalid)
                return;

            // set fade distance
            var fadeDistance = (byte)decoratorSet.classes[groupBlock.class_index].permutations[groupBlock.permutation_index].fade_distance;
            renderer.HaloVertexShaderConstants.ShaderConstants[53] = new Vector4(decorator_set_block.DecoratorFadeScaleX[fadeDistance], decorator_set_block.DecoratorFadeScaleY[fadeDistance], 0, 1);

            renderer.UpdateWorldMatrix(renderer.Camera.ViewMatrix * renderer.ProjectionMatrix);
            renderer.UpdateGeometryCompressionConstants(false, false);

            VertexBuffer vertexBuffer = null;
            // axis_rotating_quad groups use the sprite buffers. Every other class type that
            // reaches here, floating or projected decals, uses the decal buffers.
            if (decoratorSet.classes[groupBlock.class_index].type == decorator_classes_block.e_type.axis_rotating_quad)
            {
                renderer.Device.ImmediateContext.InputAssembler.SetVertexBuffers(0, new VertexBufferBinding
                {
                    Buffer = cache.render_data.sprite_vertex_buffer.Buffer,
                    Stride = VertexDeclaration.BuiltInVertexDeclarations[(int)cache.render_data.sprite_vertex_buffer.Type].FixedStride,
                    Offset = 0
                });
                renderer.Device.ImmediateContext.InputAssembler.SetIndexBuffer(cache.render_data.sprite_indice_buffer, SharpDX.DXGI.Format.R16_UInt, 0);
                vertexBuffer = cache.render_data.sprite_vertex_buffer;
            }
            else
            {
                renderer.Device.ImmediateContext.InputAssembler.SetVertexBuffers(0, new VertexBufferBinding
                {
                    Buffer = cache.render_data.decal_vertex_buffer.Buffer,
                    Stride = VertexDeclaration.BuiltInVertexDeclarations[(int)cache.render_data.decal_vertex_buffer.Type].FixedStride,
                    Offset = 0
                });
                renderer.Device.ImmediateContext.InputAssembler.SetIndexBuffer(cache.render_data.decal_indice_buffer, SharpDX.DXGI.Format.R16_UInt, 0);
                vertexBuffer = cache.render_data.decal_vertex_buffer;
            }

            // The shader receives the buffer that was just bound, so the input layout it sets up
            // matches that vertex type.
            if (!shader.DrawFrame(renderer, shaderLayer, geoClassification, 0, new VertexBuffer[] { vertexBuffer }, null))
                return;

            renderer.HaloVertexShaderConstants.DrawFrame(renderer);
            renderer.GenericPixelShaderConstants.DrawFrame(renderer);

            renderer.Device.ImmediateContext.InputAssembler.PrimitiveTopology = SharpDX.Direct3D.PrimitiveTopology.TriangleList;
            // Draws only this group's slice of the cache block's index buffer, starting at
            // index_start_offset.
            renderer.Device.ImmediateContext.DrawIndexed((int)groupBlock.index_count, (int)groupBlock.index_start_offset, 0);
        }

        /// <summary>
        /// Per-frame culling and queuing. Clusters are handled first, then instanced geometry, then
        /// decorators. Decorators depend on the cluster culled flags written in the first loop, so
        /// that order must stay.
        /// </summary>
        private void DoLogicUpdates(PrometheusRenderer renderer, scenario_structure_lightmap_block lightmap)
        {
            for (int i = 0; i < clusters.Count; ++i)
            {
                // The result is stored on the cluster so the decorator loop below can skip groups
                // that belong to culled clusters.
                clusters[i].culled = !(renderer.ViewFrustumBoundingBox.Intersects(ref clusters[i].bounding_box));

                if (clusters[i].culled)
                    continue;

                // Clusters without render data still get a culled flag but queue nothing.
                if (clusters[i].render_data == null)
                    continue;

                for (int j = 0; j < clusters[i].render_data.parts.Count; ++j)
                {
                    // cull parts with no mesh
                    if (clusters[i].render_data.parts[j].type == global_geometry_part_block_new.e_type.none ||
                        clusters[i].render_data.parts[j].type == global_geometry_part_block_new.e_type.lightmap_only)
                        continue;

                    // C# for-loop variables are shared across iterations. Copying them into locals
                    // gives each closure its own cluster and part index; without the copy, every
                    // queued draw would see the final values.
                    var clusterIndex = i;
                    var partIndex = j;
                    void QueueWithPartInformation(PrometheusRenderer partRenderer, PrometheusRenderLayer renderLayer)
                    {
                        DrawCluster(partRenderer, renderLayer, clusterIndex, partIndex, lightmap);
                    };

                    // queue for rendering
                    var queueDatum = materials[clusters[i].render_data.parts[j].material].RenderQueueDatum;
                    if (queueDatum != (datum_index)uint.MaxValue)
                        renderer.GeometryRenderQueue[queueDatum].Enqueue(QueueWithPartInformation);
                }

            }


            for (int i = 0; i < instanced_geometry_instances.Count; ++i)
            {
                // Instances with no definition (-1) or no runtime render data are skipped before
                // the frustum test, so their culled flag is not updated.
                int instanceDefinition = instanced_geometry_instances[i].instance_definition;
                if (instanceDefinition == -1 || instanced_geometries_definitions[instanceDefinition].render_info.runtime_render_data == null)
                    continue;

                // Instances are tested by bounding sphere, while clusters are tested by bounding
                // box.
                instanced_geometry_instances[i].culled = !renderer.ViewFrustumBoundingBox.Intersects(ref instanced_geometry_instances[i].bounding_sphere);
                if (instanced_geometry_instances[i].culled)
                    continue;

                for (int j = 0; j < instanced_geometries_definitions[instanceDefinition].render_info.runtime_render_data.parts.Count; ++j)
                {
                    // cull parts with no mesh
                    if (instanced_geometries_definitions[instanceDefinition].render_info.runtime_render_data.parts[j].type == global_geometry_part_block_new.e_type.none ||
                        instanced_geometries_definitions[instanceDefinition].render_info.runtime_render_data.parts[j].type == global_geometry_part_block_new.e_type.lightmap_only)
                        continue;

                    var instanceIndex = i;
                    var partIndex = j;
                    void QueueWithPartInformation(PrometheusRenderer partRenderer, PrometheusRenderLayer renderLayer)
                    {
                        DrawInstanceGeometryDefinition(partRenderer, renderLayer, instanceIndex, partIndex, lightmap);
                    };

                    // queue for rendering
                    var queueDatum = materials[instanced_geometries_definitions[instanceDefinition].render_info.runtime_render_data.parts[j].material].RenderQueueDatum;
                    if (queueDatum != (datum_index)uint.MaxValue)
                        renderer.GeometryRenderQueue[queueDatum].Enqueue(QueueWithPartInformation);
                }
            }

            if (drawDecorators)
            {
                if (decorators1.Count > 0 && decorators1[0].cells.Count > 0)
                {
                    for (int i = 0; i < decorators1[0].cells.Count; ++i)
                    {
                        // group_start_index -1 marks a cell with no decorator groups.
                        if (decorators1[0].cells[i].group_start_index == -1)
                            continue;

                        var groupIdx = decorators1[0].cells[i].group_start_index;
                        for (int j = 0; j < decorators1[0].cells[i].group_count; ++j)
                        {
                            var group = decorators1[0].groups[groupIdx + j];
                            // Relies on the cluster culled flags written earlier in this call.
                            if (group.cluster == -1 || clusters[group.cluster].culled)
                                continue;

                            if (group.decorator_set == 0xFF)
                                continue;

                            // A palette index past the end is reported and replaced with 0xFF, the
                            // none value tested just above.
                            if (group.decorator_set >= renderer.ActiveScenario.decorator_palette.Count)
                            {
                                group.decorator_set = 0xFF;
                                DebugLog.WriteLine(DebugLogLevel.Error, $"BSP decorator cell {i} group {j} references invalid decorator set, resetting to NONE");
                                continue;
                            }
                            var decoratorSet = renderer.ActiveScenario.TagCacheOwner.GetTagInstance<decorator_set_block>(renderer.ActiveScenario.decorator_palette[group.decorator_set].decorator_set.Datum);
                            if (decoratorSet == null)
                                continue;

                            // World center = decompressed cell-relative center + cell position -
                            // 4. The radius byte maps 0..255 onto 0..8, so 0xFF gives 8 and 128
                            // gives about 4.02.
                            var worldSpaceCenter = MeshUtilities.Decompress_R10G10B12_UNorm((uint)group.compressed_bounding_center) + (decoratorCellData[i].position - 4);
                            var worldSpaceRadius = group.compressed_radius * (8.0f / 0xFF);

                            // The class and permutation indices are checked before they are used
                            // to index the decorator set. Bad values set the group to none, as
                            // above.
                            if (group.class_index >= decoratorSet.classes.Count)
                            {
                                group.decorator_set = 0xFF;
                                DebugLog.WriteLine(DebugLogLevel.Error, $"BSP decorator cell {i} group {j} references invalid class index, setting decorator set to NONE");
                                continue;
                            }

                            if (group.permutation_index >= decoratorSet.classes[group.class_index].permutations.Count)
                            {
                                group.decorator_set = 0xFF;
                                DebugLog.WriteLine(DebugLogLevel.Error, $"BSP decorator cell {i} group {j} references invalid permutation index, setting decorator set to NONE");
                                continue;
                            }

                            // Distance from the camera to the edge of the bounding sphere. With
                            // the camera 30 from the center and a radius of 4, it is 26, which is
                            // compared with the fade distance table entry.
                            var distance = Vector3.Distance(renderer.Camera.Position, worldSpaceCenter) - worldSpaceRadius;
                            if (distance > decorator_set_block.DecoratorFadeDistance[(byte)decoratorSet.classes[group.class_index].permutations[group.permutation_index].fade_distance])
                                continue;

                            // Model groups queue DrawDecoratorModel, and both decal types and
                            // rotating quads queue DrawDecoratorSprite. Any other class type
                            // throws, which ends the whole logic update.
                            switch (decoratorSet.classes[group.class_index].type)
                            {
                                case decorator_classes_block.e_type.model:

                                    if (decoratorSet.classes[group.class_index].permutations[group.permutation_index].shader == 0xFF)
                                        break;

                                    // The cell index is copied for the closure. group and
                                    // decoratorSet are declared inside the loop body, so each
                                    // closure already captures its own copies.
                                    var cellIndex = i;
                                    void QueueWithGroupInformationModel(PrometheusRenderer groupRenderer, PrometheusRenderLayer shaderLayer)
                                    {
                                        DrawDecoratorModel(groupRenderer, (ShaderPassLayer)shaderLayer, cellIndex, group, decoratorSet);
                                    };

                                    // The queue comes from the decorator set's shader entry, not
                                    // from a BSP material. uint.MaxValue means the group is not
                                    // queued.
                                    var modelQueueDatum = decoratorSet.shaders[decoratorSet.classes[group.class_index].permutations[group.permutation_index].shader].render_queue_datum;
                                    if (modelQueueDatum != (datum_index)uint.MaxValue)
                                    {
                                        renderer.GeometryRenderQueue[modelQueueDatum].Enqueue(QueueWithGroupInformationModel);
                                    }

                                    break;
                                case decorator_classes_block.e_type.floating_decal:
                                case decorator_classes_block.e_type.projected_decal:

                                    if (decoratorSet.classes[group.class_index].permutations[group.permutation_index].shader == 0xFF)
                                        break;

                                    void QueueWithGroupInformationDecal(PrometheusRenderer groupRenderer, PrometheusRenderLayer shaderLayer)
                                    {
                                       DrawDecoratorSprite(groupRenderer, (ShaderPassLayer)shaderLayer, GeometryClassification.World, group, decoratorSet);
                                    };

                                    var decalQueueDatum = decoratorSet.shaders[decoratorSet.classes[group.class_index].permutations[group.permutation_index].shader].render_queue_datum;
                                    if (decalQueueDatum != (datum_index)uint.MaxValue)
                                    {
                                        renderer.GeometryRenderQueue[decalQueueDatum].Enqueue(QueueWithGroupInformationDecal);
                                    }

                                    break;
                                case decorator_classes_block.e_type.axis_rotating_quad:

                                    if (decoratorSet.classes[group.class_index].permutations[group.permutation_index].shader == 0xFF)
                                        break;

                                    void QueueWithGroupInformationSprite(PrometheusRenderer groupRenderer, PrometheusRenderLayer shaderLayer)
                                    {
                                        DrawDecoratorSprite(groupRenderer, (ShaderPassLayer)shaderLayer, GeometryClassification.World, group, decoratorSet);
                                    };

                                    var spriteQueueDatum = decoratorSet.shaders[decoratorSet.classes[group.class_index].permutations[group.permutation_index].shader].render_queue_datum;
                                    if (spriteQueueDatum != (datum_index)uint.MaxValue)
                                    {
                                        renderer.GeometryRenderQueue[spriteQueueDatum].Enqueue(QueueWithGroupInformationSprite);
                                    }
                                    break;
                                default:
                                    throw new NotSupportedException();
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chooses which shader pass implementation to use for a layer. For lightmap_indirect, it
        /// returns 3 when there is no lightmap, the lightmap has no groups, or the first group's
        /// structure_checksum differs from this BSP's checksum. Otherwise policies 0, 1, 2 and 4
        /// pass through unchanged and any other policy gives 3. A matching checksum with policy 4
        /// gives 4, and with policy 3 gives 3.
        /// </summary>
        private int GetShaderPassImplementationIndexForLayer(int lod, ShaderPassLayer layer, shader_block shader, int lightmappingPolicy, scenario_structure_lightmap_block lightmap)
        {
            switch (layer)
            {
                case ShaderPassLayer.lightmap_indirect:
                    if ((lightmap == null || lightmap.lightmap_groups.Count == 0) || lightmap.lightmap_groups[0].structure_checksum != checksum)
                    {
                        return 3;
                    }

                    switch (lightmappingPolicy)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 4:
                            return lightmappingPolicy;
                        default:
                            return 3;
                    }

                // Fog and both geometry-lighting layers always use implementation 2. Only other
                // layers ask the shader, and only that path uses lod.
                case ShaderPassLayer.fog:
                    return 2;

                case ShaderPassLayer.geometry_lighting:
                case ShaderPassLayer.geometry_lighting_per_pixel:
                    return 2;

                default:
                    return shader.GetShaderPassImplementationIndexForLayer(lod, layer);
            }
        }

        /// <summary>
        /// Each step must succeed before the next runs. A failure returns false right away, and
        /// anything created before it stays assigned.
        /// </summary>
        public bool InitializeGraphics(RenderManager manager, params object[] args)
        {
            PrometheusRenderer renderer = (PrometheusRenderer)manager;

            simpleWireframeShader = new Simple_WireframeMeshShader();
            if (!simpleWireframeShader.InitializeGraphics(renderer))
            {
                DebugLog.WriteLine(DebugLogLevel.Debug, "scenario_structure_bsp_block::InitializeGraphics(): Failed to initialize wireframe shader!");
                return false;
            }

            if (!wireframeShaderConstants.InitializeGraphics(renderer))
            {
                DebugLog.WriteLine(DebugLogLevel.Debug, "scenario_structure_bsp_block::InitializeGraphics(): failed to initialize shader constants!");
                return false;
            }

            scenario_structure_lightmap_block lightmap = null;
            // args[0] may be absent or null; in that case no lightmap is prepared and null is
            // passed on.
            if (args.Length > 0 && args[0] != null)
            {
                lightmap = (scenario_structure_lightmap_block)args[0];

                if (!lightmap.InitializeGraphics(renderer))
                    return false;
            }

            InitializeStructureBspData(renderer, lightmap);

            return true;
        }

        /// <summary>
        /// Expects args[0] to be the layer and args[1] the lightmap, which may be null. Layers not
        /// handled in the switch draw nothing but still return true.
        /// </summary>
        public bool DrawFrame(RenderManager manager, params object[] args)
        {
            PrometheusRenderer renderer = (PrometheusRenderer)manager;
            var lightmap = (scenario_structure_lightmap_block)args[1];
            var layer = (PrometheusRenderLayer)args[0];

            // these shaders seem to expect TriangleList as the standard topology
            renderer.Device.ImmediateContext.InputAssembler.PrimitiveTopology = SharpDX.Direct3D.PrimitiveTopology.TriangleList;

            switch (layer)
            {
                case PrometheusRenderLayer.logic_updates:
                    DoLogicUpdates(renderer, lightmap);
                    break;

                case PrometheusRenderLayer.water:
                    // Water draws straight into the back buffer with depth, using a viewport that
                    // covers the full view.
                    renderer.Device.ImmediateContext.OutputMerger.SetRenderTargets(renderer.DepthStencilView, renderer.GlobalBackBufferTarget);
                    renderer.Device.ImmediateContext.Rasterizer.SetViewport(0, 0, renderer.ViewSize.Width, renderer.ViewSize.Height, 0.0f, 1.0f);

                    // Water is drawn only when there is at least one definition and it has render
                    // data. It is passed as the lightmap_indirect layer.
                    if (water_definitions.Count > 0 && water_definitions[0].render_data != null)
                    {
                        DrawWaterDefinition(renderer, PrometheusRenderLayer.lightmap_indirect, lightmap);
                    }
                    break;

                case PrometheusRenderLayer.miscellaneous:

                    if (drawCollisionBsp)
                    {
                        // The camera constants are set and uploaded before the wireframe
                        // constants, because the wireframe shader reads both.
                        renderer.CameraShaderConstants.ShaderConstants.gWorldViewProjectionMatrix = Matrix.Transpose(renderer.Camera.ViewMatrix * renderer.ProjectionMatrix);
                        renderer.UpdateShaderConstants();

                        // Color override makes every collision line use collisionBspColor.
                        wireframeShaderConstants.ShaderConstants.gColorOverrideEnabled = 1;
                        wireframeShaderConstants.ShaderConstants.gWireframeColor = collisionBspColor;
                        wireframeShaderConstants.DrawFrame(renderer);

                        // The collision vertices are read with a fixed 32-byte stride and 16-bit
                        // indices drawn as a line list.
                        renderer.Device.ImmediateContext.InputAssembler.SetVertexBuffers(0, new VertexBufferBinding(collisionBspVertexBuffer, 32, 0));
                        renderer.Device.ImmediateContext.InputAssembler.SetIndexBuffer(collisionBspIndexBuffer, SharpDX.DXGI.Format.R16_UInt, 0);
                        renderer.Device.ImmediateContext.InputAssembler.PrimitiveTopology = SharpDX.Direct3D.PrimitiveTopology.LineList;

                        simpleWireframeShader.DrawFrame(renderer);

                        // The raster, blend and depth states are set after the shader is bound and
                        // just before the draw.
                        renderer.Device.ImmediateContext.Rasterizer.State = collisionBspRasterState;
                        renderer.Device.ImmediateContext.OutputMerger.SetBlendState(renderer.DefaultBlendState, new SharpDX.Mathematics.Interop.RawColor4(1.0f, 1.0f, 1.0f, 1.0f));
                        renderer.Device.ImmediateContext.OutputMerger.DepthStencilState = renderer.DepthStencilState;
                        renderer.Device.ImmediateContext.DrawIndexed(collisionBspMesh.Indices.Length, 0, 0);
                    }

                    break;
            }

            return true;
        }

        /// <summary>
        /// Releases the graphics resources of every bitmap listed in the predicted resources of
        /// each material's shader. Materials whose shader tag is missing are skipped.
        /// </summary>
        public void CleanupGraphics(RenderManager renderer, object context = null)
        {
            for (int i = 0; i < materials.Count; ++i)
            {
                var shader = TagCacheOwner.GetTagInstance<shader_block>(materials[i].shader.Datum);
                if (shader == null)
                    continue;

                for (int j = 0; j < shader.predicted_resources.Count; ++j)
                {
                    // Entries that do not resolve to a bitmap tag are skipped.
                    var bitmap = shader.TagCacheOwner.GetTagInstance<bitmap_block>(shader.predicted_resources[j].tag_index);
                    if (bitmap == null)
                        continue;

                    bitmap.CleanupGraphics(renderer);
                }
            }
        }

        #endregion
    }
}
