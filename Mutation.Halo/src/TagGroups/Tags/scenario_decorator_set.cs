/*
 * Defines the decorator set tag, several geometry and shader blocks it uses, and helpers for
 * preparing decorators to draw. InitializeGraphics parses geometry_section_info into render_data
 * and uploads the vertex bytes and the indices block as Direct3D 11 buffers. It then initializes
 * each referenced shader and stores the shader's render queue datum; isInitialized makes later
 * calls return early. CacheRawData moves geometry bytes between the serialization context and
 * geometry_section_info.raw_data. Other members blend tint colours, unpack a light direction with
 * an intensity, build vectors and matrices, and look up animation frames by time.
 */
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;
using Mutation.Halo.Geometry;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.Utilities;
using SharpDX;
using SharpDX.Direct3D11;
using System;
using System.Linq;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagGroupDefinition(112, 120, 140, 1, "DECR", "", "decorator_set")]
    [TagBlockDefinition(112, 120, 140, 1, 4, 1)]
    public partial class decorator_set_block : TagInstance, 
                                       GameToolsDotNet.Rendering.Interfaces.IRenderable,
                                       IRawDataOwner
    {
        /// <summary>
        /// Set only after every shader initialized; a failing shader leaves it false, so the next
        /// call parses again and creates new buffers.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        bool isInitialized = false;
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public cached_data_block1 render_data;
        [EditorMarkUp(EditorMarkUpFlags.None, "shaders", "", "", "")]
        public tag_block<decorator_shader_reference_block> shaders = new tag_block<decorator_shader_reference_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "classes", "", "", "")]
        public tag_block<decorator_classes_block> classes = new tag_block<decorator_classes_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "models", "", "", "")]
        public tag_block<decorator_models_block> models = new tag_block<decorator_models_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "raw vertices", "", "", "")]
        public tag_block<decorator_model_vertices_block> raw_vertices = new tag_block<decorator_model_vertices_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "indices", "", "", "")]
        public tag_block<decorator_model_indices_block> indices = new tag_block<decorator_model_indices_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "cached data", "", "", "")]
        public tag_block<cached_data_block1> cached_data = new tag_block<cached_data_block1>();
        [EditorMarkUp(EditorMarkUpFlags.None, "geometry section info", "", "", "")]
        [TagStruct("BLOK")]
        public global_geometry_block_info_struct_block geometry_section_info = new global_geometry_block_info_struct_block();
        /// <summary>
        /// DecompressLightPosition uses the stored value as is, as an offset subtracted from the
        /// unpacked float, with lighting_max_scale as the multiplier.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "lighting min scale", "", "0.0 defaults to 0.4", "")]
        public float lighting_min_scale;
        [EditorMarkUp(EditorMarkUpFlags.None, "lighting max scale", "", "0.0 defaults to 2.0", "")]
        public float lighting_max_scale;
        [Padding(PaddingType.Padding, 16)]
        public byte[] _padding0 = new byte[16];
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding1 = new byte[4];
        /// <summary>
        /// Three parallel three-entry tables; entries at the same index in DecoratorFadeDistance,
        /// DecoratorFadeScaleX and DecoratorFadeScaleY belong together.
        /// </summary>
        public static readonly float[] DecoratorFadeDistance = new float[] { 8f, 16, 24 };
        public static readonly float[] DecoratorFadeScaleX = new float[] { 0.37500003f, 0.18750001f, 0.125f };
        public static readonly float[] DecoratorFadeScaleY = new float[] { 3.0000002f, 3.0000002f, 3f };

        #region IRenderable Implementation
        public bool InitializeGraphics(RenderManager manager, params object[] args)
        {
            // The cast comes before the isInitialized check, so every call needs a
            // PrometheusRenderer or throws InvalidCastException.
            var renderer = (PrometheusRenderer)manager;

            if (isInitialized)
                return true;

            render_data = GeometryParser.ParseDecoratorGeometryBlock(geometry_section_info);

            // A vertex buffer Type of zero skips both uploads, leaving render_data.index_buffer
            // null.
            if (render_data.vertex_buffer.Type != 0)
            {
                render_data.vertex_buffer.Buffer = SharpDX.Direct3D11.Buffer.Create<byte>(manager.Device, BindFlags.VertexBuffer, render_data.vertex_buffer.VertexData);

                // Each index entry is cast to ushort, so the index buffer holds 16-bit indices in
                // block order.
                var indexData = indices.Select(entry => (ushort)entry.index).ToArray();
                render_data.index_buffer = SharpDX.Direct3D11.Buffer.Create<ushort>(manager.Device, BindFlags.IndexBuffer, indexData);
            }

            foreach (var shader in shaders)
            {
                // A reference that resolves to null is skipped, and its render_queue_datum stays
                // datum_index.Null.
                var shinst = TagCacheOwner.GetTagInstance<shader_block>(shader.shader.Datum, SerializationFlags.None);

                if (shinst == null)
                    continue;

                // Returning here leaves the buffers created above and the datums of earlier
                // shaders in place while isInitialized stays false.
                if (!shinst.InitializeGraphics(manager))
                    return false;

                // The lock serializes the datum lookup with other code locking
                // GeometryRenderQueue.
                lock (renderer.GeometryRenderQueue)
                    shader.render_queue_datum = renderer.GetShaderRenderQueueDatum(shinst.GetFullTagPath());
            }

            isInitialized = true;

            return true;
        }

        public bool DrawFrame(RenderManager manager, params object[] args)
        {
            return true;
        }
        #endregion
        #region IRawDataOwner Implementation
        public void CacheRawData(ISerializationContext context, EngineVersion version, SerializationFlags flags)
        {
            if (flags.HasFlag(SerializationFlags.Operation_Decompile))
            {
                // For Halo2Xbox, a nonzero cache-file location for the offset ends the method,
                // leaving offset, size and raw_data unchanged.
                if (version == EngineVersion.Halo2Xbox &&
                        Halo.Cache.Map.ResourceMapCache.GetCacheFileLocationForOffset(geometry_section_info.block_offset) != 0)
                    return;

                geometry_section_info.raw_data = new TagData(context.LocateRawData(geometry_section_info.block_offset, geometry_section_info.block_size));
                // Zeroing offset and size after the copy means the tag now carries its geometry
                // inline instead of pointing into the cache.
                geometry_section_info.block_offset = 0;
                geometry_section_info.block_size = 0;
            }
            else
            {
                if (geometry_section_info.raw_data.Size == 0)
                    geometry_section_info.raw_data = new TagData(context.LocateRawData(geometry_section_info.block_offset, geometry_section_info.block_size));

                // Until specified, we are not going to bother regenerating the geometry tag block properties, collision, mopp codes, etc
            }
        }
        #endregion

        /// <summary>
        /// classIndex and permutationIndex select the permutation whose tint percentages and two
        /// tint colours are applied; both output vectors are modified in place.
        /// </summary>
        public void CalculateTintColors(ref Vector3 tintColor, ref Vector3 lightmapColor, int classIndex, int permutationIndex, int internalData)
        {
            float baseMapTintPercent = classes[classIndex].permutations[permutationIndex].base_map_tint_percentage.Clamp(0f, 1f);
            float lightmapTintPercent = classes[classIndex].permutations[permutationIndex].lightmap_tint_percentage.Clamp(0f, 1f);

            var tint1 = classes[classIndex].permutations[permutationIndex].tint_1.ToRealVector3();
            var tint2 = classes[classIndex].permutations[permutationIndex].tint_2.ToRealVector3();

            // Bits 13–15 of internalData give 0..7, scaled by 0.14285715 into t from 0 to 1; for
            // example 0x6000 gives 3 and t ≈ 0.4286.
            var t = (float)((internalData >> 13) & 0x7) * 0.14285715f;

            // A base-map percentage of 0 makes the first factor 1, so the result is just the
            // tint_1/tint_2 blend. A percentage of 1 multiplies the incoming colour by that blend.
            tintColor = (tintColor * baseMapTintPercent + (1f - baseMapTintPercent)) * ((1f - t) * tint1 + tint2 * t);
            // A percentage of 0 yields constant 0.5; with 0.5 and an incoming 1.0 the result is
            // 0.5 + 0.25 = 0.75.
            lightmapColor = lightmapColor * lightmapTintPercent + (1f - lightmapTintPercent) * 0.5f;
        }

        public Vector4 DecompressLightPosition(UInt32 compressedPos, UInt32 compressedPos2)
        {
            // Unpacks 11, 11 and 10 bit unsigned normalized fields into the three components,
            // which are then negated.
            var position = MeshUtilities.Decompress_R11G11B10_UNorm(compressedPos);

            position = -position;

            // The bits of compressedPos2 are reinterpreted as a float, not converted numerically.
            float angle = BitConverter.ToSingle(BitConverter.GetBytes(compressedPos2), 0);
            // With min 0.2 and max 2, an angle of 0.7 gives 1.0 and 0.1 gives -0.2, which the next
            // line clamps to 0.
            float intensity = (angle - lighting_min_scale) * lighting_max_scale;

            intensity = Math.Min(1.0f, Math.Max(intensity, 0.0f));

            return new Vector4(position, intensity);
        }

        /// <summary>
        /// Writes linear indices 0–12 of a zeroed SharpDX matrix, which are row-major so index 4 is
        /// M21; indices 13–15 stay zero. With all angles 0, indices 0, 1, 5 and 9 become 1 and the
        /// others 0.
        /// </summary>
        public static Matrix ComputeRotationMatrix(float x, float y, float z)
        {
            var result = Matrix.Zero;

            float cosZ = (float)Math.Cos(z);
            float sinZ = (float)Math.Sin(z);
            float cosY = (float)Math.Cos(y);
            float sinY = (float)Math.Sin(y);
            float cosX = (float)Math.Cos(x);
            float sinX = (float)Math.Sin(x);

            result[0] = 1f;
            result[1] = cosX * cosY;
            result[2] = sinX * cosZ - sinY * sinZ * cosX;
            result[3] = sinY * cosZ * cosX + sinX * sinZ;
            result[4] = -(sinX * cosY);
            result[5] = sinY * sinZ * sinX + cosX * cosZ;
            result[6] = cosX * sinZ - sinY * cosZ * sinX;
            result[7] = -sinY;
            result[8] = -(cosY * sinZ);
            result[9] = cosY * cosZ;
            result[10] = 0f;
            result[11] = 0f;
            result[12] = 0f;

            return result;
        }

        /// <summary>
        /// Zeroes the component of smallest magnitude and swaps and negates the other two, so the
        /// dot product with the input is always zero. For example, (1,2,3) gives (0,3,-2) and
        /// (3,2,1) gives (2,-3,0). A zero input gives a zero vector.
        /// </summary>
        public static Vector3 ComputePerpendicularVector(Vector3 input)
        {
            float absX = Math.Abs(input.X);
            float absY = Math.Abs(input.Y);
            float absZ = Math.Abs(input.Z);

            if (absY < absX || absZ < absX)
            {
                if (absZ < absY)
                    return new Vector3(input.Y, -input.X, 0f);

                return new Vector3(-input.Z, 0f, input.X);
            }

            return new Vector3(0f, input.Z, -input.Y);
        }
    }

    [TagBlockDefinition(68, 68, 108, 1, 4, 1)]
    public class global_geometry_section_struct_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "parts", "", "", "")]
        public tag_block<global_geometry_part_block_new> parts = new tag_block<global_geometry_part_block_new>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "subparts", "", "", "")]
        public tag_block<global_subparts_block> subparts = new tag_block<global_subparts_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "visibility bounds", "", "", "")]
        public tag_block<global_visibility_bounds_block> visibility_bounds = new tag_block<global_visibility_bounds_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "raw vertices", "", "", "")]
        public tag_block<global_geometry_section_raw_vertex_block> raw_vertices = new tag_block<global_geometry_section_raw_vertex_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "strip indices", "", "", "")]
        public tag_block<global_geometry_section_strip_index_block> strip_indices = new tag_block<global_geometry_section_strip_index_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "visibility mopp code", "", "", "")]
        [TagData(393216, 16, "k_maximum_structure_bsp_cluster_visibility_mopp_size")]
        public TagData visibility_mopp_code = new TagData();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "mopp reorder table", "", "", "")]
        public tag_block<global_geometry_section_strip_index_block> mopp_reorder_table = new tag_block<global_geometry_section_strip_index_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "vertex buffers", "", "", "")]
        public tag_block<global_geometry_section_vertex_buffer_block> vertex_buffers = new tag_block<global_geometry_section_vertex_buffer_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "index buffer", "", "", "")]
        [Padding(PaddingType.Padding, 4)]
        public byte[] index_buffer = new byte[4];

        /// <summary>
        /// The NonTagField members below are runtime data, not part of the serialized block.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public SharpDX.Direct3D11.Buffer d3d_index_buffer;
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public ushort[] unpacked_indices;
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public Vector3[] mesh_vertices;
    }

    [TagBlockDefinition(32, 32, 52, 0, 4, 0x400)]
    public class global_geometry_material_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "breakable surface index", "", "", "")]
        public byte breakable_surface_index;
        /// <summary>
        /// Runtime-only render queue handle that starts as datum_index.Null.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public datum_index RenderQueueDatum = datum_index.Null;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "old shader", "", "", "")]
        [TagReference("shad")]
        public TagReference old_shader = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, "shader", "", "", "")]
        [TagReference("shad")]
        public TagReference shader = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "properties", "", "", "")]
        public tag_block<global_geometry_material_property_block> properties = new tag_block<global_geometry_material_property_block>();
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding0 = new byte[4];
        [Padding(PaddingType.Padding, 3)]
        public byte[] _padding1 = new byte[3];
    }

    [TagBlockDefinition(8, 8, 16, 0, 4, 8)]
    public class decorator_shader_reference_block
    {
        /// <summary>
        /// Filled by decorator_set_block.InitializeGraphics and left Null when the shader reference
        /// does not resolve.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public datum_index render_queue_datum = datum_index.Null;
        [EditorMarkUp(EditorMarkUpFlags.None, "shader", "", "", "")]
        [TagReference("shad")]
        public TagReference shader = new TagReference();
    }

    public class PerFrameData
    {
        public float frameNumber;
        public Vector4 transformation;
    }
    /// <summary>
    /// The rotations, translations and scales arrays are indexed first by node, then by frame.
    /// </summary>
    public class AnimationData
    {
        public animation_codec codec;
        public float playbackRate;
        public bool[] rotationFlags;
        public bool[] translationFlags;
        public bool[] scaleFlags;
        public PerFrameData[][] rotations;
        public PerFrameData[][] translations;
        public PerFrameData[][] scales;

        /// <summary>
        /// Returns the first frame whose frameNumber is greater than time minus 1, or -1 if there
        /// is none. For frames 0, 1 and 2 at time 1.5, frame 0 fails (1.5) and frame 1 matches
        /// (0.5). A time before every frame matches index 0.
        /// </summary>
        public int GetPerFrameRotationForTime(int nodeIndex, float time)
        {
            // go through each node time and match the playback rate
            for (int i = 0; i < rotations[nodeIndex].Length; i++)
            {
                if (time - rotations[nodeIndex][i].frameNumber < 1f)
                    return i;
            }

            return -1;
        }
    }

    [TagBlockDefinition(32, 32, 32, 0, 4, 1)]
    public class cached_data_block1
    {
        /// <summary>
        /// Created by decorator_set_block.InitializeGraphics from the indices block; not
        /// serialized.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public SharpDX.Direct3D11.Buffer index_buffer;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "vertex buffer", "", "", "")]
        public VertexBuffer vertex_buffer;
    }
}
