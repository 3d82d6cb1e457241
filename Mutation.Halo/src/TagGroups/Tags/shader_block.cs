using System;
using System.IO;
using System.Linq;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.DirectX.Shaders;
using GameToolsDotNet.Rendering.Interfaces;
using Mutation.Halo.Cache;
using Mutation.Halo.Debugging;
using Mutation.Halo.Geometry.Shaders;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.Utilities;
using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SharpDX.Mathematics.Interop;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagGroupDefinition(84, 216, 128, 0, "shad", "", "shader")]
    [TagBlockDefinition(84, 216, 128, 0, 4, 1)]
    public class shader_block : TagInstance, IRenderable
    {
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        private DepthStencilState transparencyDepthState;
        [Flags]
        public enum b_postprocess_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "unknown", "", "", "")]
            unknown = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "validation failed", "", "", "")]
            validation_failed = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "transparent", "", "", "")]
            transparent = 1 << 2,
        }
        [Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "water", "", "", "")]
            water = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "sort first", "", "", "")]
            sort_first = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "no active camo", "", "", "")]
            no_active_camo = 1 << 2,
        }
        public enum e_shader_lod_bias : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
            none,
            [EditorMarkUp(EditorMarkUpFlags.None, "4 times size", "", "", "")]
            _4_times_size,
            [EditorMarkUp(EditorMarkUpFlags.None, "2 times size", "", "", "")]
            _2_times_size,
            [EditorMarkUp(EditorMarkUpFlags.None, "1/2 size", "", "", "")]
            _1_2_size,
            [EditorMarkUp(EditorMarkUpFlags.None, "1/4 size", "", "", "")]
            _1_4_size,
            [EditorMarkUp(EditorMarkUpFlags.None, "never", "", "", "")]
            never,
            [EditorMarkUp(EditorMarkUpFlags.None, "cinematic", "", "", "")]
            cinematic,
            [EditorMarkUp(EditorMarkUpFlags.None, "lowest", "", "", "")]
            lowest,
        }
        public enum e_specular_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
            none,
            [EditorMarkUp(EditorMarkUpFlags.None, "default", "", "", "")]
            @default,
            [EditorMarkUp(EditorMarkUpFlags.None, "dull", "", "", "")]
            dull,
            [EditorMarkUp(EditorMarkUpFlags.None, "shiny", "", "", "")]
            shiny,
        }
        public enum e_lightmap_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "diffuse", "", "", "")]
            diffuse,
            [EditorMarkUp(EditorMarkUpFlags.None, "default specular", "", "", "")]
            default_specular,
            [EditorMarkUp(EditorMarkUpFlags.None, "dull specular", "", "", "")]
            dull_specular,
            [EditorMarkUp(EditorMarkUpFlags.None, "shiny specular", "", "", "")]
            shiny_specular,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "postprocess_flags", "", "", "")]
        public b_postprocess_flags postprocess_flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "shader LOD bias", "", "", "")]
        public e_shader_lod_bias shader_lod_bias;
        [EditorMarkUp(EditorMarkUpFlags.None, "specular type", "", "", "")]
        public e_specular_type specular_type;
        [EditorMarkUp(EditorMarkUpFlags.None, "lightmap type", "", "", "")]
        public e_lightmap_type lightmap_type;
        [EditorMarkUp(EditorMarkUpFlags.None, "lightmap specular brightness", "", "", "")]
        public float lightmap_specular_brightness;
        [EditorMarkUp(EditorMarkUpFlags.None, "lightmap ambient bias", "[-1,1]", "", "")]
        public float lightmap_ambient_bias;
        [EditorMarkUp(EditorMarkUpFlags.None, "Added depth bias offset", "", "", "")]
        public float added_depth_bias_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "Added depth bias slope scale", "", "", "")]
        public float added_depth_bias_slope_scale;

        [TagFieldFlags(TagFieldFlags.NonTagField)]
        private ShaderPassData[] shaderPassData = new ShaderPassData[22];
        [EditorMarkUp(EditorMarkUpFlags.None, "template", "", "", "")]
        [Attributes.TagReference("stem")]
        public FieldTypes.TagReference template = new FieldTypes.TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "material name", "", "", "")]
        public string_id material_name = (string_id)0;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "runtime properties", "", "", "")]
        public tag_block<shader_properties_block> runtime_properties = new tag_block<shader_properties_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "parameters", "", "", "")]
        public tag_block<global_shader_parameter_block> parameters = new tag_block<global_shader_parameter_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "postprocess definition", "", "", "")]
        public tag_block<shader_postprocess_definition_new_block> postprocess_definition = new tag_block<shader_postprocess_definition_new_block>();
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding0 = new byte[4];
        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding1 = new byte[12];
        [EditorMarkUp(EditorMarkUpFlags.None, "predicted resources", "", "", "")]
        public tag_block<predicted_resource_block> predicted_resources = new tag_block<predicted_resource_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "light response", "", "", "")]
        [Attributes.TagReference("slit")]
        public FieldTypes.TagReference light_response = new FieldTypes.TagReference();
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding2 = new byte[2];
        [EditorMarkUp(EditorMarkUpFlags.None, "postprocess properties", "", "", "")]
        [EngineVersion(EngineVersion.Halo2Vista | EngineVersion.Halo2MCC)]
        public tag_block<long_block> postprocess_properties = new tag_block<long_block>();

        public static readonly uint[] PixelConstantMaskTable = new uint[]
        {
            0x00FF0000, 0x0000FF00, 0x000000FF, 0xFF000000, 0x00FFFFFF,
            0x00FF0000, 0x0000FF00, 0x000000FF, 0xFF000000,
            0x00FFFF00, 0xFF0000FF, 0x00FFFF00, 0xFF0000FF,
            0xFFFFFFFF, 0xFFFFFF00, 0xFFFFFF00, 0x00FFFFFF, 0x00FFFFFF,
            0xFFFFFFFF, 0xFFFFFFFF, 0xFFFFFFFF,
        };

        public void BuildPredictedResources()
        {
            this.predicted_resources.Clear();
            predicted_resource_block.AddPredictedResourcesForShaderBlock((TagDependencyCache)this.TagCacheOwner, this, this.predicted_resources);
        }

        public bool PostprocessForImport(TagFileCollection<TagFile> tagCollection, bool analysisPath = false)
        {
            // Validate the tag
            if (this.template.Datum == (datum_index)UInt32.MaxValue)
            {
                DebugLog.WriteLine(DebugLogLevel.Warning, $"Shader tag '{this.GetFullTagPath()}' doesn't reference a shader template");
                return false;
            }

            // Assign bitmaps from the shader parameters to the postprocess definition
            for (int i = 0; i < this.parameters.Count; i++)
            {
                if ((((UInt16)this.parameters[i].type) & 0x8000) == 0)
                {
                    continue;
                }

                global_shader_parameter_block.e_type type = (global_shader_parameter_block.e_type)((UInt16)this.parameters[i].type & ~0x8000);
                switch (type)
                {
                    case global_shader_parameter_block.e_type.bitmap:
                        short extraTextureIndex = this.parameters[i]._padding0[0];
                        string currentBitmapPath = this.TagCacheOwner[this.parameters[i].bitmap.Datum].GetFullTagPath();
                        this.postprocess_definition[0].bitmaps[extraTextureIndex].bitmap_group = ((TagDependencyCache)this.TagCacheOwner).ReferenceTag(currentBitmapPath);
                        break;
                    default:
                        throw new NotSupportedException("Shader parameter type not supported");
                }
            }

            // Setup postprocess definition
            string shaderTemplateTagPath = this.TagCacheOwner[this.template.Datum].GetFullTagPath();
            this.postprocess_definition[0].shader_template_index = ((TagDependencyCache)this.TagCacheOwner).ReferenceTag(shaderTemplateTagPath);

            // Remove existing postprocess pass data
            for (int i = this.postprocess_definition.Count - 1; i > 0; i--)
                this.postprocess_definition.RemoveAt(i);

            // Remove shader parameters
            this.parameters.Clear();
            this.predicted_resources.Clear();

            // Modify postprocess definition based on shader template
            switch (shaderTemplateTagPath)
            {
                case @"shaders\shader_templates\hud\text_flash.shader_template":
                {
                    this.postprocess_definition[0].pixel_constants.Swap(0, 1);
                    break;
                }
                                        
                case @"shaders\shader_templates\hud\widget_simple_flash.shader_template":
                {
                    this.postprocess_definition[0].pixel_constants.Swap(0, 1);
                    break;
                }

                case @"shaders\shader_templates\opaque\emblem_flag.shader_template":
                {
                    this.postprocess_definition[0].vertex_constants.Swap(3, 7);

                    this.postprocess_definition[0].vertex_constants[4].vector3 = new RealVector3d(
                        this.postprocess_definition[0].vertex_constants[4].vector3.i * -1.0f,
                        this.postprocess_definition[0].vertex_constants[5].vector3.j * -1.0f,
                        this.postprocess_definition[0].vertex_constants[6].vector3.k * -1.0f);
                    // remove last constants (5,6)
                    this.postprocess_definition[0].vertex_constants.RemoveAt(5);
                    this.postprocess_definition[0].vertex_constants.RemoveAt(5);
                    break;
                }

                case @"shaders\shader_templates\opaque\illum_3_channel.shader_template":
                {
                    this.postprocess_definition[0].pixel_constants.Swap(4, 5);
                    SetOrAddBitmap(this.postprocess_definition[0].bitmaps[2], @"rasterizer\default_2d.bitmap");
                    break;
                }

                case @"shaders\shader_templates\opaque\illum_3_channel_opaque.shader_template":
                {
                    this.postprocess_definition[0].pixel_constants.Swap(4, 5);
                    SetOrAddBitmap(this.postprocess_definition[0].bitmaps[1], @"rasterizer\default_2d.bitmap");
                    break;
                }

                case @"shaders\shader_templates\opaque\illum_bloom_3_channel_opaque.shader_template":
                {
                    this.postprocess_definition[0].pixel_constants.Swap(4, 5);
                    break;
                }

                case @"shaders\shader_templates\opaque\illum_detail.shader_template":
                {
                    this.postprocess_definition[0].bitmaps.RemoveAt(3);
                    this.postprocess_definition[0].vertex_constants.RemoveAt(4);
                    break;
                }

                case @"shaders\shader_templates\opaque\prt_lightmap.shader_template":
                {
                    this.postprocess_definition[0].vertex_constants.RemoveAt(4);

                    real_vector4d_block vertex3 = this.postprocess_definition[0].vertex_constants[3];

                    this.postprocess_definition[0].vertex_constants.RemoveAt(3);
                    this.postprocess_definition[0].vertex_constants.Insert(0, vertex3);
                    this.postprocess_definition[0].pixel_constants.RemoveAt(2);
                    this.postprocess_definition[0].pixel_constants.Swap(0, 1);
                    break;
                }

                case @"shaders\shader_templates\opaque\prt_scarab.shader_template":
                {
                    break;
                }

                case @"shaders\shader_templates\opaque\prt_simple_lm_emissive.shader_template":
                {
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_alpha_test.shader_template":
                {
                    this.postprocess_definition[0].pixel_constants.Clear();
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_alpha_test.shader_template":
                {
                    this.postprocess_definition[0].vertex_constants.Swap(1, 2);
                    this.postprocess_definition[0].vertex_constants.Swap(0, 1);

                    this.postprocess_definition[0].vertex_constants[5].vector3 = new RealVector3d(
                        this.postprocess_definition[0].vertex_constants[4].vector3.i * -1.0f,
                        this.postprocess_definition[0].vertex_constants[5].vector3.j * -1.0f,
                        this.postprocess_definition[0].vertex_constants[6].vector3.k * -1.0f);
                    this.postprocess_definition[0].vertex_constants.Swap(3, 6);

                    this.postprocess_definition[0].vertex_constants[3].vector3 = new RealVector3d(0.0f, 0.0f, 1.0f);
                    this.postprocess_definition[0].vertex_constants[3].w = 1.0f;
                    this.postprocess_definition[0].vertex_constants[4].vector3 = new RealVector3d(1.0f, 1.0f, 0.0f);
                    this.postprocess_definition[0].vertex_constants[4].w = 0.0f;
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_alpha_test_clamped.shader_template":
                {
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_alpha_test_clamped_single_pass.shader_template":
                {
                    this.postprocess_definition[0].bitmaps.RemoveAt(4);
                    this.postprocess_definition[0].vertex_constants.RemoveAt(3);
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_detail_blend_detail.shader_template":
                {
                    this.postprocess_definition[0].bitmaps.AddNewBlock();
                    SetOrAddBitmap(this.postprocess_definition[0].bitmaps[6], @"shaders\default_bitmaps\bitmaps\default_detail.bitmap");

                    real_vector4d_block[] vertex_constants_copy = this.postprocess_definition[0].vertex_constants.ToArray();
                    this.postprocess_definition[0].vertex_constants.Clear();

                    this.postprocess_definition[0].vertex_constants.Add(vertex_constants_copy[2]);
                    this.postprocess_definition[0].vertex_constants.Add(vertex_constants_copy[3]);
                    this.postprocess_definition[0].vertex_constants.Add(vertex_constants_copy[4]);
                    this.postprocess_definition[0].vertex_constants.Add(vertex_constants_copy[1]);
                    this.postprocess_definition[0].vertex_constants.Add(vertex_constants_copy[0]);
                    this.postprocess_definition[0].vertex_constants.Add(vertex_constants_copy[7]);
                    this.postprocess_definition[0].vertex_constants.Add(vertex_constants_copy[8]);
                    this.postprocess_definition[0].vertex_constants.Add(vertex_constants_copy[5]);
                    this.postprocess_definition[0].vertex_constants.Add(vertex_constants_copy[6]);
                    this.postprocess_definition[0].vertex_constants.Add(new real_vector4d_block
                    {
                        vector3 = new RealVector3d(1.0f, 1.0f, 0.0f),
                        w = 0.0f
                    });
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_detail_blend_specular.shader_template":
                {
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_detail_blend_specular_combined.shader_template":
                {
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_detail_blend_specular_dblmult.shader_template":
                {
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_detail_keep_blend.shader_template":
                {
                    real_vector4d_block vertex0 = this.postprocess_definition[0].vertex_constants[0];
                    real_vector4d_block vertex1 = this.postprocess_definition[0].vertex_constants[1];
                    this.postprocess_definition[0].vertex_constants.RemoveAt(0);
                    this.postprocess_definition[0].vertex_constants.RemoveAt(0);
                    this.postprocess_definition[0].vertex_constants.Insert(2, vertex1);
                    this.postprocess_definition[0].vertex_constants.Insert(3, vertex0);
                    this.postprocess_definition[0].vertex_constants.Insert(4, new real_vector4d_block
                    {
                        vector3 = new RealVector3d(0.276f, 0.276f, 0.93f),
                        w = 0.0f
                    });
                    this.postprocess_definition[0].vertex_constants.Insert(5, new real_vector4d_block
                    {
                        vector3 = new RealVector3d(0.39f, 0.0f, 0.93f),
                        w = 0.0f
                    });
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_detail_overlay.shader_template":
                {
                    this.postprocess_definition[0].vertex_constants.Swap(0, 2);
                    this.postprocess_definition[0].vertex_constants.Swap(1, 3);
                    this.postprocess_definition[0].vertex_constants.Swap(2, 3);
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_env_alpha_test_combined.shader_template":
                {
                    this.postprocess_definition[0].vertex_constants.Swap(0, 2);
                    this.postprocess_definition[0].vertex_constants.Insert(3, new real_vector4d_block
                    {
                        vector3 = new RealVector3d(0.0f, 0.0f, 1.0f),
                        w = 1.0f
                    });

                    if (this.postprocess_definition[0].bitmaps[1].bitmap_group != (datum_index)UInt32.MaxValue)
                    {
                        string currentDetailTag = this.TagCacheOwner[this.postprocess_definition[0].bitmaps[1].bitmap_group].GetFullTagPath();
                        if (currentDetailTag == @"shaders\default_bitmaps\bitmaps\alpha_white.bitmap")
                        {
                            this.postprocess_definition[0].bitmaps[1].bitmap_group = ((TagDependencyCache)this.TagCacheOwner).ReferenceTag(@"shaders\default_bitmaps\bitmaps\default_multiplicative.bitmap");
                        }
                    }
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_env_combined.shader_template":
                {
                    this.postprocess_definition[0].vertex_constants.Swap(0, 2);
                    this.postprocess_definition[0].pixel_constants.Insert(0, new pixel32_block
                    {
                        color = new ColorArgb(0, 255, 255, 255)
                    });
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_env_detail_overlay.shader_template":
                {
                    this.postprocess_definition[0].vertex_constants.Swap(0, 2);
                    this.postprocess_definition[0].vertex_constants.Swap(1, 3);

                    for (int i = 0; i < 4; i++)
                        this.postprocess_definition[0].vertex_constants.RemoveAt(6);

                    pixel32_block color2 = this.postprocess_definition[0].pixel_constants[2];
                        pixel32_block color3 = this.postprocess_definition[0].pixel_constants[3];
                    this.postprocess_definition[0].pixel_constants.RemoveAt(2);
                    this.postprocess_definition[0].pixel_constants.RemoveAt(2);
                    this.postprocess_definition[0].pixel_constants.Add(color2);
                    this.postprocess_definition[0].pixel_constants.Add(color3);
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_env_illum_3_channel.shader_template":
                {
                    this.postprocess_definition[0].pixel_constants.Swap(8, 9);
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_env_illum_3_channel_combined.shader_template":
                {
                    this.postprocess_definition[0].vertex_constants.Swap(0, 2);
                    this.postprocess_definition[0].pixel_constants.Insert(0, new pixel32_block
                    {
                        color = new ColorArgb(0, 255, 255, 255)
                    });
                    this.postprocess_definition[0].pixel_constants.Swap(11, 12);
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_env_illum_3_channel_occlusion_combined.shader_template":
                {
                    // Fix vertex constants:
                    real_vector4d_block[] vertex_constants_temp =
                    {
                        this.postprocess_definition[0].vertex_constants[2],  // 0
                        this.postprocess_definition[0].vertex_constants[1],  // 1
                        this.postprocess_definition[0].vertex_constants[0],  // 2
                        this.postprocess_definition[0].vertex_constants[15], // 3
                        this.postprocess_definition[0].vertex_constants[3],  // 4
                        this.postprocess_definition[0].vertex_constants[11], // 5
                        this.postprocess_definition[0].vertex_constants[12], // 6
                        this.postprocess_definition[0].vertex_constants[13], // 7
                        this.postprocess_definition[0].vertex_constants[14], // 8
                    };
                    this.postprocess_definition[0].vertex_constants.Clear();
                    this.postprocess_definition[0].vertex_constants.AddRange(vertex_constants_temp);

                    // Fix pixel constants:
                    pixel32_block[] pixel_constants_temp =
                    {
                        new pixel32_block { color = new ColorArgb(0, 255, 255, 255) }, // 0
                        this.postprocess_definition[0].pixel_constants[13], // 1
                        this.postprocess_definition[0].pixel_constants[14], // 2
                        this.postprocess_definition[0].pixel_constants[15], // 3
                        this.postprocess_definition[0].pixel_constants[16], // 4
                        this.postprocess_definition[0].pixel_constants[0],  // 5
                        this.postprocess_definition[0].pixel_constants[1],  // 6
                        this.postprocess_definition[0].pixel_constants[4],  // 7
                        this.postprocess_definition[0].pixel_constants[5],  // 8
                        this.postprocess_definition[0].pixel_constants[7],  // 9
                        this.postprocess_definition[0].pixel_constants[6],  // 10
                        this.postprocess_definition[0].pixel_constants[8],  // 11
                        this.postprocess_definition[0].pixel_constants[9],  // 12
                        this.postprocess_definition[0].pixel_constants[10], // 13
                        this.postprocess_definition[0].pixel_constants[11], // 14
                        this.postprocess_definition[0].pixel_constants[12], // 15
                    };
                    this.postprocess_definition[0].pixel_constants.Clear();
                    this.postprocess_definition[0].pixel_constants.AddRange(pixel_constants_temp);
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_env_illum_tiling_specular.shader_template":
                {
                    pixel32_block[] pixel_constants_temp =
                    {
                        this.postprocess_definition[0].pixel_constants[0], // 0
                        this.postprocess_definition[0].pixel_constants[1], // 1
                        ToPixel(this.postprocess_definition[0].vertex_constants[8]), // 2
                        ToPixel(this.postprocess_definition[0].vertex_constants[9]), // 3
                        ToPixel(this.postprocess_definition[0].vertex_constants[10]), // 4
                        ToPixel(this.postprocess_definition[0].vertex_constants[11]), // 5
                        this.postprocess_definition[0].pixel_constants[2], // 6
                        this.postprocess_definition[0].pixel_constants[3], // 7
                    };
                    this.postprocess_definition[0].pixel_constants.Clear();
                    this.postprocess_definition[0].pixel_constants.AddRange(pixel_constants_temp);

                    this.postprocess_definition[0].vertex_constants.Swap(0, 2);
                    for (int i = 0; i < 4; i++)
                        this.postprocess_definition[0].vertex_constants.RemoveAt(8);
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_env_no_detail.shader_template":
                {
                    // Add the detail bitmap.
                    this.postprocess_definition[0].bitmaps.Insert(4, new shader_postprocess_bitmap_new_block());
                    SetOrAddBitmap(this.postprocess_definition[0].bitmaps[4], @"shaders\default_bitmaps\bitmaps\default_detail.bitmap");

                    // Add the detail texture scale constant.
                    this.postprocess_definition[0].vertex_constants.Add(new real_vector4d_block()
                    {
                        vector3 = new RealVector3d(1, 1, 0),
                        w = 0
                    });
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_env_tiling_specular.shader_template":
                {
                    pixel32_block[] pixel_constants_temp =
                    {
                        this.postprocess_definition[0].pixel_constants[0], // 0
                        ToPixel(this.postprocess_definition[0].vertex_constants[6]), // 1
                        ToPixel(this.postprocess_definition[0].vertex_constants[7]), // 2
                        ToPixel(this.postprocess_definition[0].vertex_constants[8]), // 3
                        ToPixel(this.postprocess_definition[0].vertex_constants[9]), // 4
                        this.postprocess_definition[0].pixel_constants[1], // 5
                        this.postprocess_definition[0].pixel_constants[2], // 6
                    };
                    this.postprocess_definition[0].pixel_constants.Clear();
                    this.postprocess_definition[0].pixel_constants.AddRange(pixel_constants_temp);

                    this.postprocess_definition[0].vertex_constants.Swap(0, 2);
                    this.postprocess_definition[0].vertex_constants.Swap(2, 3);
                    for (int i = 0; i < 4; i++)
                        this.postprocess_definition[0].vertex_constants.RemoveAt(6);
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_env_two_detail.shader_template":
                {
                    this.postprocess_definition[0].vertex_constants.Swap(0, 2);
                    this.postprocess_definition[0].vertex_constants.Swap(1, 3);
                    this.postprocess_definition[0].vertex_constants.Swap(2, 3);
                    for (int i = 0; i < 4; i++)
                        this.postprocess_definition[0].vertex_constants.RemoveAt(6);

                    pixel32_block color2 = this.postprocess_definition[0].pixel_constants[2];
                    pixel32_block color3 = this.postprocess_definition[0].pixel_constants[3];
                    for (int i = 0; i < 4; i++)
                        this.postprocess_definition[0].pixel_constants.RemoveAt(2);
                    this.postprocess_definition[0].pixel_constants.Add(color2);
                    this.postprocess_definition[0].pixel_constants.Add(color3);
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_illum.shader_template":
                {
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_illum_3_channel.shader_template":
                {
                    this.postprocess_definition[0].bitmaps.RemoveAt(4);
                    this.postprocess_definition[0].vertex_constants.RemoveAt(5);

                    this.postprocess_definition[0].vertex_constants.Add(new real_vector4d_block
                    {
                        vector3 = new RealVector3d(1.0f, 1.0f, 0.0f)
                    });

                    this.postprocess_definition[0].pixel_constants.Swap(5, 6);

                    this.postprocess_definition[0].pixel_constants.RemoveAt(8);
                    this.postprocess_definition[0].pixel_constants.RemoveAt(8);
                    this.postprocess_definition[0].pixel_constants.RemoveAt(8);
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_illum_alpha_test.shader_template":
                {
                    real_vector4d_block[] vertex_constants_temp =
                    {
                        this.postprocess_definition[0].vertex_constants[0], // 0
                        this.postprocess_definition[0].vertex_constants[1], // 1
                        this.postprocess_definition[0].vertex_constants[2], // 2
                        new real_vector4d_block()                  // 3
                        {
                            vector3 = new RealVector3d(0.0f, 0.0f, this.postprocess_definition[0].vertex_constants[3].vector3.i),
                            w = this.postprocess_definition[0].vertex_constants[3].vector3.j
                        },
                        new real_vector4d_block()                  // 4
                        {
                            vector3 = new RealVector3d(1.0f, 1.0f, 0.0f),
                            w = 0.0f
                        },
                        new real_vector4d_block()                  // 5
                        {
                            vector3 = new RealVector3d(
                                this.postprocess_definition[0].vertex_constants[5].vector3.i * -1.0f,
                                this.postprocess_definition[0].vertex_constants[6].vector3.j * -1.0f,
                                this.postprocess_definition[0].vertex_constants[7].vector3.k * -1.0f),
                    },
                        
                        this.postprocess_definition[0].vertex_constants[4],  // 6
                        new real_vector4d_block()                   // 7
                        {
                            vector3 = new RealVector3d(1.0f, 1.0f, 0.0f),
                            w = 0.0f
                        },
                        this.postprocess_definition[0].vertex_constants[8],  // 8
                        this.postprocess_definition[0].vertex_constants[9],  // 9
                    };
                    this.postprocess_definition[0].vertex_constants.Clear();
                    this.postprocess_definition[0].vertex_constants.AddRange(vertex_constants_temp);

                    this.postprocess_definition[0].pixel_constants.Swap(1, 2);
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_three_detail_blend.shader_template":
                {
                    this.postprocess_definition[0].bitmaps.AddNewBlock();
                    SetOrAddBitmap(this.postprocess_definition[0].bitmaps[6], @"shaders\default_bitmaps\bitmaps\default_detail.bitmap");

                    real_vector4d_block temp2 = this.postprocess_definition[0].vertex_constants[0];
                    this.postprocess_definition[0].vertex_constants.RemoveAt(0);
                    this.postprocess_definition[0].vertex_constants.Insert(4, temp2);

                    this.postprocess_definition[0].vertex_constants.Swap(5, 7);
                    this.postprocess_definition[0].vertex_constants.Swap(6, 8);

                    this.postprocess_definition[0].vertex_constants.Add(
                        new real_vector4d_block
                        {
                            vector3 = new RealVector3d(1.0f, 1.0f, 0.0f),
                            w = 0.0f,
                        }
                    );
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_tiling_specular.shader_template":
                {
                    real_vector4d_block v2 = this.postprocess_definition[0].vertex_constants[2];
                    this.postprocess_definition[0].vertex_constants.RemoveAt(2);
                    this.postprocess_definition[0].vertex_constants.Insert(0, v2);
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_bump_two_detail.shader_template":
                {
                    this.postprocess_definition[0].vertex_constants.Swap(0, 2);
                    this.postprocess_definition[0].vertex_constants.Swap(1, 3);
                    this.postprocess_definition[0].vertex_constants.Swap(2, 3);
                    break;
                }

                case @"shaders\shader_templates\opaque\tex_detail_blend.shader_template":
                {
                    this.postprocess_definition[0].vertex_constants.Swap(0, 2);
                    this.postprocess_definition[0].vertex_constants.Swap(1, 3);
                    this.postprocess_definition[0].vertex_constants.Swap(4, 6);
                    this.postprocess_definition[0].vertex_constants.Swap(5, 7);

                    break;
                }

                case @"shaders\shader_templates\opaque\tex_env.shader_template":
                {
                    this.postprocess_definition[0].bitmaps.Insert(4, new shader_postprocess_bitmap_new_block());
                    SetOrAddBitmap(this.postprocess_definition[0].bitmaps[4], @"shaders\default_bitmaps\bitmaps\color_black_alpha_black.bitmap");

                    this.postprocess_definition[0].vertex_constants.Add(new real_vector4d_block()
                    {
                        vector3 = new RealVector3d(1, 1, 0),
                        w = 0f
                    });

                    this.postprocess_definition[0].pixel_constants.RemoveAt(5);
                    break;
                }

                case @"shaders\shader_templates\transparent\one_alpha_env.shader_template":
                {
                    this.postprocess_definition[0].pixel_constants.Swap(1, 2);
                    break;
                }

                case @"shaders\shader_templates\transparent\one_alpha_env_illum.shader_template":
                {
                    this.postprocess_definition[0].pixel_constants.Swap(1, 2);
                    break;
                }

                case @"shaders\shader_templates\transparent\sky_one_alpha_env_illum.shader_template":
                {
                    this.postprocess_definition[0].pixel_constants.Swap(1, 2);
                    break;
                }
                case @"shaders\shader_templates\transparent\two_add_env_illum.shader_template":
                {
                    this.postprocess_definition[0].pixel_constants.Swap(1, 2);
                    break;
                }

                case @"shaders\shader_templates\transparent\two_add_env_illum_3_channel.shader_template":
                {
                    this.postprocess_definition[0].pixel_constants.Swap(1, 2);
                    this.postprocess_definition[0].pixel_constants.Swap(7, 8);
                    break;
                }

                case @"shaders\shader_templates\transparent\two_alpha_env_illum.shader_template":
                {
                    this.postprocess_definition[0].pixel_constants.Swap(1, 2);
                    break;
                }

                case @"shaders\shader_templates\transparent\two_alpha_env_illum_bumped_environment_masked.shader_template":
                {
                    this.postprocess_definition[0].pixel_constants.Swap(1, 2);
                    break;
                }

                default:
                    break;
            }

            // Set LOD data for animated parameters
            if (!analysisPath)
            {
                for (int i = 0; i < postprocess_definition[0].bitmaps.Count; i++)
                {
                    if (postprocess_definition[0].bitmaps[i].bitmap_group == (datum_index)uint.MaxValue)
                        continue;
                    bitmap_block bitmap = this.TagCacheOwner.GetTagInstance<bitmap_block>(postprocess_definition[0].bitmaps[i].bitmap_group);
                    bitmap_data_block bitmapData = bitmap.bitmaps[postprocess_definition[0].bitmaps[i].bitmap_index];
                    postprocess_definition[0].bitmaps[i].log_bitmap_dimension = (float)(Math.Log(Math.Max(bitmapData.width, bitmapData.height)) * Math.Log(2));
                }

                // Copy over LOD data from existing shader templates for our new shader template
                shader_template_block templateTag = (shader_template_block)tagCollection.GetTagInstance(shaderTemplateTagPath);
                if (templateTag == null)
                    throw new InvalidDataException("Failed to load existing shader template");

                postprocess_definition[0].levels_of_detail.Clear();
                for (int i = 0; i < templateTag.postprocess_definition[0].levels_of_detail.Count; i++)
                {
                    shader_postprocess_level_of_detail_new_block lod = postprocess_definition[0].levels_of_detail.AddNewBlock();
                    lod.available_layer_flags = 0;
                    lod.layers = templateTag.postprocess_definition[0].levels_of_detail[i].layers;
                    if (postprocess_definition[0].animated_parameter_references.Count > 0)
                        lod.available_layer_flags = templateTag.postprocess_definition[0].levels_of_detail[i].available_layers;
                }

                // Copy over layer/pass data from existing shader templates for our new shader template
                postprocess_definition[0].layers.Clear();
                postprocess_definition[0].layers.AddRange(templateTag.postprocess_definition[0].layers);

#if DEBUG
                if (postprocess_definition[0].passes.Count != templateTag.postprocess_definition[0].passes.Count)
                {
                    System.Diagnostics.Debug.WriteLine($"Shader passes count doesn't match template {postprocess_definition[0].passes.Count} != {templateTag.postprocess_definition[0].passes.Count}");
                }
#endif

                postprocess_definition[0].passes.Clear();
                for (int i = 0; i < templateTag.postprocess_definition[0].passes.Count; i++)
                {
                    tag_block_index_block tag = postprocess_definition[0].passes.AddNewBlock();
                    tag.indices = templateTag.postprocess_definition[0].passes[i].implementations;
                }
            }

            return true;
        }

        public bool InitializeGraphics(RenderManager manager, params object[] args)
        {
            // Initialize any bitmaps we might need
            for (int i = 0; i < predicted_resources.Count; i++)
            {
                bitmap_block bitmapTag = this.TagCacheOwner.GetTagInstance<bitmap_block>(predicted_resources[i].tag_index);
                if (bitmapTag == null)
                    continue;

                if (!bitmapTag.InitializeGraphics(manager))
                    DebugLog.WriteLine(DebugLogLevel.Debug, $"Failed to initialize bitmap '{bitmapTag.TagFilePath}'");
            }

            // Initialize instance rendering data
            if (this.RenderState.State == Mutation.Halo.Rendering.RenderState.Initialized)
                return true;
            else if (this.RenderState.State == Mutation.Halo.Rendering.RenderState.Uninitialized)
            {
                this.RenderState.EnsureResourcesAreInitializeAsync(manager, args);
                return true;
            }
            else if (!this.RenderState.BeginInitialization())
                return true;

            // This state is stored in our instance, not the file itself, so we can change it as we wish
            DepthStencilStateDescription desc = new DepthStencilStateDescription();
            {
                desc.IsDepthEnabled = true;
                desc.DepthWriteMask = DepthWriteMask.All;
                desc.DepthComparison = Comparison.Less;
                desc.IsStencilEnabled = true;
                desc.StencilReadMask = 0xFF;
                desc.StencilWriteMask = 0xFF;
                desc.FrontFace.FailOperation = StencilOperation.Replace;
                desc.FrontFace.DepthFailOperation = StencilOperation.Replace;
                desc.FrontFace.PassOperation = StencilOperation.Keep;
                desc.FrontFace.Comparison = Comparison.Always;
                desc.BackFace.FailOperation = StencilOperation.Replace;
                desc.BackFace.DepthFailOperation = StencilOperation.Replace;
                desc.BackFace.PassOperation = StencilOperation.Keep;
                desc.BackFace.Comparison = Comparison.Always;
            }
            transparencyDepthState = new DepthStencilState(manager.Device, desc);

            // We initialize and cache a variety of things here:
            shader_template_block shaderTemplate = this.TagCacheOwner.GetTagInstance<shader_template_block>(template.Datum);
            if (shaderTemplate != null)
            {
                // Initialize shaders and vertex buffers
                InitializeResourcesForLayer(manager, shaderTemplate, ShaderPassLayer.texaccum);
                InitializeResourcesForLayer(manager, shaderTemplate, ShaderPassLayer.lightmap_indirect);
                InitializeResourcesForLayer(manager, shaderTemplate, ShaderPassLayer.sh_prt);
                InitializeResourcesForLayer(manager, shaderTemplate, ShaderPassLayer.self_illumination);
                InitializeResourcesForLayer(manager, shaderTemplate, ShaderPassLayer.overlay);
                InitializeResourcesForLayer(manager, shaderTemplate, ShaderPassLayer.transparent);
                InitializeResourcesForLayer(manager, shaderTemplate, ShaderPassLayer.fog);
            }
            
            return this.RenderState.EndInitialization(true);
        }

        public bool DrawFrame(RenderManager manager, params object[] args)
        {
            PrometheusRenderer renderer = (PrometheusRenderer)manager;
            ShaderPassLayer layer = (ShaderPassLayer)args[0];
            GeometryClassification geometryClassification = (GeometryClassification)args[1];
            int shaderPassImplementation = (int)args[2];
            VertexBuffer[] vertexBuffers = (VertexBuffer[])args[3];

            ShaderResourceView lightmapBitmap = (ShaderResourceView)args[4];

            return DrawFrame(renderer, layer, geometryClassification, shaderPassImplementation, vertexBuffers, lightmapBitmap, (datum_index)uint.MaxValue);
        }

        public bool DrawFrame(PrometheusRenderer renderer, ShaderPassLayer layer, GeometryClassification geometryClassification, int shaderPassImplementation, VertexBuffer[] vertexBuffers, ShaderResourceView lightmapBitmap, datum_index instanceDataDatum)
        {
            try
            {
                return DrawFrameInternal(renderer, layer, geometryClassification, shaderPassImplementation, vertexBuffers, lightmapBitmap, instanceDataDatum);
            }
            catch (Exception)
            {
                this.RenderState.RuntimeError = true;
                RenderIssuesLog.ReportIssue(new ShaderDrawFrameFailedIssue()
                {
                    IssueType = RenderIssueType.ShaderDrawFrameFailed,
                    Description = "Shader contains invalid data and cannot be rendered",
                    Source = this.GetFullTagPath(),
                    RenderState = RenderState,
                    Manager = renderer,
                    Layer = layer,
                    GeometryClassification = geometryClassification,
                    ShaderPassImplementationIndex = shaderPassImplementation
                });
                return false;
            }
        }

        private bool DrawFrameInternal(PrometheusRenderer renderer, ShaderPassLayer layer, GeometryClassification geometryClassification, int shaderPassImplementation, VertexBuffer[] vertexBuffers, ShaderResourceView lightmapBitmap, datum_index instanceDataDatum)
        {
            // Wait until shader resource is initialized
            if (!this.RenderState.EnsureResourcesAreInitializeAsync(renderer))
                return false;
            if (shaderPassData[(short)layer] == null)
                return true;
            var shaderData = shaderPassData[(short)layer];

            // Set up state
            bool changedShader = renderer.GlobalShaderState.ShaderTag != this;
            bool changedPass = renderer.GlobalShaderState.ShaderPassPostprocessDefinition != shaderData.ShaderPassTag.postprocess_definition[0] || renderer.GlobalShaderState.ShaderPassImplementation != shaderData.ShaderPassTag.postprocess_definition[0].implementations[shaderPassImplementation];
            if (changedShader)
                renderer.GlobalShaderState.ShaderTag = this;
            if (changedPass)
            {
                renderer.GlobalShaderState.ShaderPassPostprocessDefinition = shaderData.ShaderPassTag.postprocess_definition[0];
                renderer.GlobalShaderState.ShaderPassImplementation = shaderData.ShaderPassTag.postprocess_definition[0].implementations[shaderPassImplementation];
            }
            shader_template_block shaderTemplateTag = this.TagCacheOwner.GetTagInstance<shader_template_block>(template.Datum);
            if (shaderTemplateTag == null)
                return false;
            ShaderConstantManager<HaloVertexShaderConstants> vsConstants = renderer.HaloVertexShaderConstants;
            ShaderConstantManager<GenericPixelShaderConstants> psConstants = renderer.GenericPixelShaderConstants;

            // Set shader resources
            uint[] psC0 = new uint[8];
            uint[] psC1 = new uint[8];
            uint psC0Flags = 0;
            uint psC1Flags = 0;
            uint psCombinerConstantC0 = 0;
            uint psCombinerConstantC1 = 0;
            int psFragmentIndex = shaderData.ShaderPassTag.postprocess_definition[0].implementations[shaderPassImplementation].ps_fragments.GetIndex();
            int psFragmentCount = shaderData.ShaderPassTag.postprocess_definition[0].implementations[shaderPassImplementation].ps_fragments.GetCount();

            // Initialize relevant geometry for this pass
            if (!shaderData.ShaderPassTag.DrawFrame(renderer, geometryClassification, shaderPassImplementation, vertexBuffers))
            {
                return false;
            }

            // Set shader textures
            int texStart = shaderData.ShaderPassTag.postprocess_definition[0].implementations[shaderPassImplementation].textures.GetIndex();
            int texCount = shaderData.ShaderPassTag.postprocess_definition[0].implementations[shaderPassImplementation].textures.GetCount();
            int bitmapStart = shaderTemplateTag.postprocess_definition[0].implementations[shaderData.ShaderTemplateImplementationIndex].bitmaps.GetIndex();
            int bitmapCount = shaderTemplateTag.postprocess_definition[0].implementations[shaderData.ShaderTemplateImplementationIndex].bitmaps.GetCount();
            for (int i = 0; i < texCount; i++)
            {
                var tex = shaderData.ShaderPassTag.postprocess_definition[0].textures[texStart + i];
                if (tex.bitmap_parameter_index == 255)
                {
                    switch ((BitmapExtern)tex.bitmap_extern_index)
                    {
                        case BitmapExtern.none:
                            renderer.GlobalShaderState.SetShaderResource(tex.texture_stage_index, null);
                            break;
                        case BitmapExtern.global_vector_normalization:
                            renderer.GlobalShaderState.SetShaderResource(tex.texture_stage_index, renderer.GlobalVectorNormalizationBitmap.bitmaps[0].GetShaderResourceView(renderer));
                            break;
                        case BitmapExtern.global_gradient_product:
                            renderer.GlobalShaderState.SetShaderResource(tex.texture_stage_index, renderer.GlobalGradientBitmap.bitmaps[0].GetShaderResourceView(renderer));
                            break;
                        case BitmapExtern.global_target_texaccum:
                            renderer.GlobalShaderState.SetShaderResource(tex.texture_stage_index, renderer.GlobalTexacumResource);
                            break;
                        case BitmapExtern.global_water_reflection:
                            renderer.GlobalShaderState.SetShaderResource(tex.texture_stage_index, renderer.GlobalWaterReflectionResource);
                            break;
                        case BitmapExtern.global_water_refraction:
                            renderer.GlobalShaderState.SetShaderResource(tex.texture_stage_index, renderer.GlobalWaterRefractionResource);
                            break;
                        case BitmapExtern.lightmap:
                            if (renderer.RenderOptions.DrawLightmap)
                                renderer.GlobalShaderState.SetShaderResource(tex.texture_stage_index, lightmapBitmap);
                            else
                                renderer.GlobalShaderState.SetShaderResource(tex.texture_stage_index, renderer.AlternativeLightmapTextureView);
                            break;
                        default:
                            if (GameToolsDotNet.Utilities.DebugUtilities.DebugTimeExceptionsEnabled)
                                throw new Exception("Texture extern type not supported");
                            renderer.GlobalShaderState.SetShaderResource(tex.texture_stage_index, null);
                            break;
                    }
                }
                else
                {
                    int bitmapIndex = shaderTemplateTag.postprocess_definition[0].remappings[bitmapStart + tex.bitmap_parameter_index].source_index;

                    if (tex.flags != 0)
                    {
                        throw new NotSupportedException();
                    }

                    if (!renderer.RenderOptions.DrawBasemap && (layer == ShaderPassLayer.texaccum || layer == ShaderPassLayer.lightmap_indirect))
                    {
                        renderer.GlobalShaderState.SetShaderResource(tex.texture_stage_index, renderer.AlternativeBasemapTextureView);
                    }
                    else
                    {
                        bitmap_block bitmapTag = this.TagCacheOwner.GetTagInstance<bitmap_block>(postprocess_definition[0].bitmaps[bitmapIndex].bitmap_group);
                        if (bitmapTag == null)
                        {
                            renderer.GlobalShaderState.SetShaderResource(tex.texture_stage_index, renderer.CheckerboardTextureResource);
                        }
                        else
                        {
                            if (postprocess_definition[0].bitmaps[bitmapIndex].bitmap_index < bitmapTag.bitmaps.Count)
                            {
                                renderer.GlobalShaderState.SetShaderResource(tex.texture_stage_index, bitmapTag.bitmaps[postprocess_definition[0].bitmaps[bitmapIndex].bitmap_index].GetShaderResourceView(renderer));
                            }
                            else
                            {
                                renderer.GlobalShaderState.SetShaderResource(tex.texture_stage_index, renderer.CheckerboardTextureResource);
                            }
                        }
                    }
                }
            }

            // Update constants if needed
            if (changedShader || changedPass)
            {
                PixHelper.SetMarker(default(RawColorBGRA), $"sdr {GetFullTagPath()} layer {layer}");
                PixHelper.SetMarker(default(RawColorBGRA), $"tpl {shaderTemplateTag.GetFullTagPath()} impl {shaderData.ShaderTemplateImplementationIndex}");
                PixHelper.SetMarker(default(RawColorBGRA), $"pass {shaderData.ShaderPassTag.GetFullTagPath()} impl {shaderPassImplementation}");

                // Set bitmap sampler state
                psCombinerConstantC0 = shaderData.ShaderPassTag.postprocess_definition[0].implementations[shaderPassImplementation].shaderPermutations[8].Item3;
                psCombinerConstantC1 = shaderData.ShaderPassTag.postprocess_definition[0].implementations[shaderPassImplementation].shaderPermutations[8].Item4;

                // Set vertex constants
                int vsConstantsStart = shaderData.ShaderPassTag.postprocess_definition[0].implementations[shaderPassImplementation].vs_constants.GetIndex();
                int vsConstantsCount = shaderData.ShaderPassTag.postprocess_definition[0].implementations[shaderPassImplementation].vs_constants.GetCount();
                int vsExternsStart = shaderTemplateTag.postprocess_definition[0].implementations[shaderData.ShaderTemplateImplementationIndex].vertex_constants.GetIndex();
                int vsExternsCount = shaderTemplateTag.postprocess_definition[0].implementations[shaderData.ShaderTemplateImplementationIndex].vertex_constants.GetCount();
                for (int i = 0; i < vsExternsCount; i++)
                {
                    int index = shaderTemplateTag.postprocess_definition[0].remappings[vsExternsStart + i].flags & 0xF;
                    int vertexIndex = shaderTemplateTag.postprocess_definition[0].remappings[vsExternsStart + i].source_index;
                    bool isPixelShaderConstant = ((shaderTemplateTag.postprocess_definition[0].remappings[vsExternsStart + i].flags >> 4) & 0x1) != 0;
                    shader_pass_vertex_shader_constant_block.e_component_mask componentMask = (shader_pass_vertex_shader_constant_block.e_component_mask)((shaderTemplateTag.postprocess_definition[0].remappings[vsExternsStart + i].flags >> 5) & 0x1F);

                    var c = vsConstants.ShaderConstants[(isPixelShaderConstant ? 18 : 192) + index];
                    switch (componentMask)
                    {
                        case shader_pass_vertex_shader_constant_block.e_component_mask.x__value:
                        case shader_pass_vertex_shader_constant_block.e_component_mask.x__uniform_scale:
                            c.X = postprocess_definition[0].vertex_constants[vertexIndex].vector3.i;
                            break;
                        case shader_pass_vertex_shader_constant_block.e_component_mask.y__value:
                        case shader_pass_vertex_shader_constant_block.e_component_mask.y__uniform_scale:
                            c.Y = postprocess_definition[0].vertex_constants[vertexIndex].vector3.j;
                            break;
                        case shader_pass_vertex_shader_constant_block.e_component_mask.z__value:
                        case shader_pass_vertex_shader_constant_block.e_component_mask.z__uniform_scale:
                            c.Z = postprocess_definition[0].vertex_constants[vertexIndex].vector3.k;
                            break;
                        case shader_pass_vertex_shader_constant_block.e_component_mask.w__value:
                        case shader_pass_vertex_shader_constant_block.e_component_mask.w__uniform_scale:
                            c.W = postprocess_definition[0].vertex_constants[vertexIndex].w;
                            break;
                        case shader_pass_vertex_shader_constant_block.e_component_mask.xy__2d_scale:
                        case shader_pass_vertex_shader_constant_block.e_component_mask.xy__2d_translation:
                            c.X = postprocess_definition[0].vertex_constants[vertexIndex].vector3.i;
                            c.Y = postprocess_definition[0].vertex_constants[vertexIndex].vector3.j;
                            break;
                        case shader_pass_vertex_shader_constant_block.e_component_mask.zw__2d_scale:
                        case shader_pass_vertex_shader_constant_block.e_component_mask.zw__2d_translation:
                            c.Z = postprocess_definition[0].vertex_constants[vertexIndex].vector3.k;
                            c.W = postprocess_definition[0].vertex_constants[vertexIndex].w;
                            break;
                        case shader_pass_vertex_shader_constant_block.e_component_mask.xyz_rgb__color:
                        case shader_pass_vertex_shader_constant_block.e_component_mask.xyz__3d_scale:
                        case shader_pass_vertex_shader_constant_block.e_component_mask.xyz__3d_translation:
                            c.X = postprocess_definition[0].vertex_constants[vertexIndex].vector3.i;
                            c.Y = postprocess_definition[0].vertex_constants[vertexIndex].vector3.j;
                            c.Z = postprocess_definition[0].vertex_constants[vertexIndex].vector3.k;
                            break;
                        case shader_pass_vertex_shader_constant_block.e_component_mask.xyzw__2d_simple_xform:
                        case shader_pass_vertex_shader_constant_block.e_component_mask.xyzw_row1__3d_affine_xform:
                        case shader_pass_vertex_shader_constant_block.e_component_mask.xyzw_row2__3d_affine_xform:
                        case shader_pass_vertex_shader_constant_block.e_component_mask.xyzw_row3__3d_affine_xform:
                            c.X = postprocess_definition[0].vertex_constants[vertexIndex].vector3.i;
                            c.Y = postprocess_definition[0].vertex_constants[vertexIndex].vector3.j;
                            c.Z = postprocess_definition[0].vertex_constants[vertexIndex].vector3.k;
                            c.W = postprocess_definition[0].vertex_constants[vertexIndex].w;
                            break;
                        case shader_pass_vertex_shader_constant_block.e_component_mask.xyw_row1__2d_affine_xform:
                        case shader_pass_vertex_shader_constant_block.e_component_mask.xyw_row2__2d_affine_xform:
                            c.X = postprocess_definition[0].vertex_constants[vertexIndex].vector3.i;
                            c.Y = postprocess_definition[0].vertex_constants[vertexIndex].vector3.j;
                            c.W = postprocess_definition[0].vertex_constants[vertexIndex].w;
                            break;
                    }
                    vsConstants.ShaderConstants[(isPixelShaderConstant ? 18 : 192) + index] = c;
                }

                // Set pixel constants
                int psConstantsStart = shaderTemplateTag.postprocess_definition[0].implementations[shaderData.ShaderTemplateImplementationIndex].pixel_constants.GetIndex();
                int psConstantsCount = shaderTemplateTag.postprocess_definition[0].implementations[shaderData.ShaderTemplateImplementationIndex].pixel_constants.GetCount();
                for (int i = 0; i < 8; i++)
                {
                    // Skip if not valid
                    int constantMaskIndex = shaderData.ShaderPassTag.postprocess_definition[0].implementations[shaderPassImplementation].shaderPermutations[i].Item1;
                    if (constantMaskIndex != -1)
                    {
                        int param = (int)GetPixelShaderExternValue(renderer, shaderData, ShaderExternType.Integer, constantMaskIndex, instanceDataDatum);
                        psC0[i] = shaderData.ShaderPassTag.postprocess_definition[0].implementations[shaderPassImplementation].shaderPermutations[i].Item2[param].Item2;
                        psC1[i] = shaderData.ShaderPassTag.postprocess_definition[0].implementations[shaderPassImplementation].shaderPermutations[i].Item2[param].Item3;
                    }
                    else
                    {
                        psC0[i] = shaderData.ShaderPassTag.postprocess_definition[0].implementations[shaderPassImplementation].shaderPermutations[i].Item3;
                        psC1[i] = shaderData.ShaderPassTag.postprocess_definition[0].implementations[shaderPassImplementation].shaderPermutations[i].Item4;
                    }
                    psC0Flags |= (uint)(1 << i);
                    psC1Flags |= (uint)(1 << i);
                }
                for (int i = 0; i < psConstantsCount; i++)
                {
                    int pixelIndex = shaderTemplateTag.postprocess_definition[0].remappings[psConstantsStart + i].source_index;
                    uint color = (uint)this.postprocess_definition[0].pixel_constants[pixelIndex].color;
                    uint mask = PixelConstantMaskTable[shaderTemplateTag.postprocess_definition[0].remappings[psConstantsStart + i].misc_index & 7]; // 3 bitmask

                    if ((shaderTemplateTag.postprocess_definition[0].remappings[psConstantsStart + i].flags & (0x1 << 6 | 0x1 << 7 | 0x1 << 8 | 0x1 << 9)) == (0x1 << 9))
                    {
                        if ((shaderTemplateTag.postprocess_definition[0].remappings[psConstantsStart + i].flags & (0x1 << 10)) == 0)
                        {
                            psCombinerConstantC0 = (psCombinerConstantC0 & ~mask) | (color & mask);
                        }
                        else
                        {
                            psCombinerConstantC1 = (psCombinerConstantC1 & ~mask) | (color & mask);
                        }
                        continue;
                    }

                    // Skip shader switch constants that don't match fragment code
                    if (psFragmentCount > 0)
                    {
                        int switchIndex = shaderTemplateTag.postprocess_definition[0].remappings[psConstantsStart + i].flags & 0x7;
                        int switchParam = shaderData.ShaderPassTag.postprocess_definition[0].ps_fragments[psFragmentIndex + switchIndex].switch_parameter_index;
                        if (switchParam != -1)
                        {
                            int param = (int)GetPixelShaderExternValue(renderer, shaderData, ShaderExternType.Integer, switchParam, instanceDataDatum);
                            if (param != ((shaderTemplateTag.postprocess_definition[0].remappings[psConstantsStart + i].flags & (0x7 << 3)) >> 3))
                                continue;
                        }
                    }

                    int index = (shaderTemplateTag.postprocess_definition[0].remappings[psConstantsStart + i].flags & (0xF << 6)) >> 6;
                    if ((shaderTemplateTag.postprocess_definition[0].remappings[psConstantsStart + i].flags & (1 << 10)) == 0)
                    {
                        psC0[index] = (psC0[index] & ~mask) | (color & mask);
                        psC0Flags |= (uint)(1 << index);
                    }
                    else
                    {
                        psC1[index] = (psC1[index] & ~mask) | (color & mask);
                        psC1Flags |= (uint)(1 << index);
                    }
                }
                if (changedPass)
                {
                    for (int i = 0; i < shaderData.ShaderPassTag.postprocess_definition[0].implementations[shaderPassImplementation].TextureSamplerStates.Length; i++)
                        renderer.Device.ImmediateContext.PixelShader.SetSampler(i, shaderData.ShaderPassTag.postprocess_definition[0].implementations[shaderPassImplementation].TextureSamplerStates[i]);
                }
            }

            // Set vertex externs
            int vsParametersStart = shaderData.ShaderPassTag.postprocess_definition[0].implementations[shaderPassImplementation].vertex_constant_externs.GetIndex();
            int vsParametersCount = shaderData.ShaderPassTag.postprocess_definition[0].implementations[shaderPassImplementation].vertex_constant_externs.GetCount();
            for (int i = 0; i < vsParametersCount; i++)
            {
                var vsParameter = shaderData.ShaderPassTag.postprocess_definition[0].externs[vsParametersStart + i];
                int destIndex = vsParameter.flags & 0xF;
                bool isPixelShaderConstant = ((vsParameter.flags >> 4) & 0x1) == 1;
                int componentMask = ((vsParameter.flags >> 5) & 0x1F);
                ShaderExternType externType = (ShaderExternType)(vsParameter.flags >> 13);
                Vector4 u = vsConstants.ShaderConstants[(isPixelShaderConstant ? 18 : 192) + destIndex];

                GetPixelShaderExtern(renderer, shaderData, externType, vsParameter.extern_index, componentMask, ShaderExternConstantFunction.Identity, ref u, instanceDataDatum);
                
                vsConstants.ShaderConstants[(isPixelShaderConstant ? 18 : 192) + destIndex] = u;
            }

            // Set externs
            int psParametersStart = shaderData.ShaderPassTag.postprocess_definition[0].implementations[shaderPassImplementation].pixel_constant_externs.GetIndex();
            int psParametersCount = shaderData.ShaderPassTag.postprocess_definition[0].implementations[shaderPassImplementation].pixel_constant_externs.GetCount();
            for (int i = 0; i < psParametersCount; i++)
            {
                int fragOffset = 0;
                var psParameter = shaderData.ShaderPassTag.postprocess_definition[0].externs[psParametersStart + i];
                if (psFragmentCount > 0)
                {
                    int switchIndex = psParameter.flags & 0x7;
                    int switchParam = shaderData.ShaderPassTag.postprocess_definition[0].ps_fragments[psFragmentIndex + switchIndex].switch_parameter_index;
                    if (switchParam != -1)
                    {
                        int param = (int)GetPixelShaderExternValue(renderer, shaderData, ShaderExternType.Integer, switchParam, instanceDataDatum);
                        if (param != ((psParameter.flags & (0x7 << 3)) >> 3))
                            continue;
                    }
                    fragOffset = shaderData.ShaderPassTag.postprocess_definition[0].implementations[shaderPassImplementation].shaderFragmentStartingStage[switchIndex];
                }

                int colorValueIndex = psParameter.extern_flags & 0x7;
                ShaderExternConstantFunction transformationType = (ShaderExternConstantFunction)((psParameter.extern_flags >> 3) & 0x7);
                uint mask = PixelConstantMaskTable[colorValueIndex];

                Vector4 d = new Vector4(0.0f, 0.0f, 0.0f, 0.0f);
                GetPixelShaderExtern(renderer, shaderData, ShaderExternType.None, psParameter.extern_index, colorValueIndex, transformationType, ref d, instanceDataDatum);
                if ((psParameter.flags & (1 << 11)) != 0)
                    d = (d + new Vector4(1.0f, 1.0f, 1.0f, 1.0f)) * (1.0f / 2.0f);

                // Clamp all values to be on the safe side:
                d.X = Clamp(0.0f, 1.0f, d.X);
                d.Y = Clamp(0.0f, 1.0f, d.Y);
                d.Z = Clamp(0.0f, 1.0f, d.Z);
                d.W = Clamp(0.0f, 1.0f, d.W);

                // Write result:
                uint u = Vector4ColorToU32(d);
                if ((psParameter.flags & (0x1 << 6 | 0x1 << 7 | 0x1 << 8 | 0x1 << 9)) == (0x1 << 9))
                {
                    if ((psParameter.flags & (0x1 << 10)) == 0)
                    {
                        psCombinerConstantC0 = (psCombinerConstantC0 & ~mask) | (u & mask);
                    }
                    else
                    {
                        psCombinerConstantC1 = (psCombinerConstantC1 & ~mask) | (u & mask);
                    }
                    continue;
                }

                int index = fragOffset + ((psParameter.flags & (0xF << 6)) >> 6);
                if ((psParameter.flags & (1 << 10)) == 0)
                {
                    psC0[index] = (psC0[index] & ~mask) | (u & mask);
                }
                else
                {
                    psC1[index] = (psC1[index] & ~mask) | (u & mask);
                }
            }

            // Update LOD bitmap constants if needed (only the first level of detail is used)
            for (int lodIndex = 0; lodIndex < postprocess_definition[0].levels_of_detail.Count; lodIndex++)
            {
                if ((postprocess_definition[0].levels_of_detail[lodIndex].available_layer_flags & (1 << (short)layer)) == 0)
                    break;

                int layerStart = postprocess_definition[0].levels_of_detail[lodIndex].layers.GetIndex();
                int layerCount = postprocess_definition[0].levels_of_detail[lodIndex].layers.GetCount();
                if ((short)layer >= layerCount)
                    break;

                int passStart = postprocess_definition[0].layers[layerStart + (short)layer].indices.GetIndex();
                int passCount = postprocess_definition[0].layers[layerStart + (short)layer].indices.GetCount();
                if (shaderData.ShaderTemplatePassIndex >= passCount)
                    break;

                int implIndex = postprocess_definition[0].passes[passStart + shaderData.ShaderTemplatePassIndex].indices.GetIndex();
                int implCount = postprocess_definition[0].passes[passStart + shaderData.ShaderTemplatePassIndex].indices.GetCount();
                if (shaderPassImplementation >= implCount)
                    break;

                shader_postprocess_implementation_new_block impl = postprocess_definition[0].implementations[implIndex + shaderPassImplementation];
                int transformsStart = impl.bitmap_transforms.GetIndex();
                int transformsCount = impl.bitmap_transforms.GetCount();
                for (int i = 0; i < transformsCount; i++)
                {
                    var animatedParameterRef = postprocess_definition[0].animated_parameter_references[transformsStart + i];
                    int overlaysStart = postprocess_definition[0].animated_parameters[animatedParameterRef.parameter_index].overlay_references.GetIndex();
                    int overlaysCount = postprocess_definition[0].animated_parameters[animatedParameterRef.parameter_index].overlay_references.GetCount();
                    for (int j = overlaysStart; j < overlaysStart + overlaysCount; j++)
                    {
                        var overlayRef = postprocess_definition[0].overlay_references[j];
                        var overlaysBlock = postprocess_definition[0].overlays[overlayRef.overlay_index];
                        Function function = Function.FromByteArray(overlaysBlock.function.function1.data.Select(b => b.value).ToArray());

                        float value = EvaluateOverlayFunction(renderer, function, overlaysBlock, instanceDataDatum);
                        if (!BitUtilities.HasFlags((byte)function.flags, 0xF0))
                            value = ((function.GetColorAsFloat(1) - function.GetColorAsFloat(0)) * (MathUtilities.Clamp(value, 0.0f, 1.0f))) + function.GetColorAsFloat(0);
                        shaderData.BitmapTransforms[animatedParameterRef.ps_fragments_index & 0xFF][(int)overlayRef.transform_index] = value;
                    }
                }

                // First we update pixel constants to animate bright/color of objects if needed
                int psAnimatedConstantsStart = impl.pixel_constants.GetIndex();
                int psAnimatedConstantsCount = impl.pixel_constants.GetCount();
                for (int i = 0; i < psAnimatedConstantsCount; i++)
                {
                    var animatedParameterRef = postprocess_definition[0].animated_parameter_references[psAnimatedConstantsStart + i];
                    int overlaysStart = postprocess_definition[0].animated_parameters[animatedParameterRef.parameter_index].overlay_references.GetIndex();
                    var overlayRef = postprocess_definition[0].overlay_references[overlaysStart];
                    int overlaysIndex = overlayRef.overlay_index;
                    var overlaysBlock = postprocess_definition[0].overlays[overlaysIndex];
                    uint animatedColor = EvaluateAnimatedPixelShaderConstant(renderer, overlaysBlock, animatedParameterRef.flags, instanceDataDatum);
                    AssignPixelConstant(animatedParameterRef.ps_fragments_index, animatedColor, PixelConstantMaskTable[animatedParameterRef.flags & 7]);
                }

                // Animated 2d/3d scale functions update which need to modify the constant buffer and bitmap transform information
                int vsAnimatedConstantsStart = impl.vertex_constants.GetIndex();
                int vsAnimatedConstantsCount = impl.vertex_constants.GetCount();
                for (int i = 0; i < vsAnimatedConstantsCount; i++)
                {
                    var animatedParameterRef = postprocess_definition[0].animated_parameter_references[vsAnimatedConstantsStart + i];
                    int overlaysStart = postprocess_definition[0].animated_parameters[animatedParameterRef.parameter_index].overlay_references.GetIndex();
                    var overlayRef = postprocess_definition[0].overlay_references[overlaysStart];
                    int overlaysIndex = overlayRef.overlay_index;
                    var overlaysBlock = postprocess_definition[0].overlays[overlaysIndex];

                    shader_pass_vertex_shader_constant_block.e_component_mask m = (shader_pass_vertex_shader_constant_block.e_component_mask)((animatedParameterRef.ps_fragments_index >> 5) & 0x1F);
                    bool isPixelShaderConstant = ((animatedParameterRef.ps_fragments_index >> 4) & 0x1) != 0;
                    int c0 = animatedParameterRef.ps_fragments_index & 0xF;
                    var c = vsConstants.ShaderConstants[(isPixelShaderConstant ? 18 : 192) + c0];

                    if ((animatedParameterRef.ps_fragments_index & 0x3E0) >= (5 << 5))
                    {
                        int bitmapIndex = (animatedParameterRef.ps_fragments_index >> 10) & 0x7;
                        GetAnimatedBitmapTransform(shaderData, bitmapIndex, m, ref c);
                    }
                    else
                    {
                        Function function = Function.FromByteArray(overlaysBlock.function.function1.data.Select(b => b.value).ToArray());

                        float evaluatedValue = EvaluateOverlayFunction(renderer, function, overlaysBlock, instanceDataDatum);
                        if (m == shader_pass_vertex_shader_constant_block.e_component_mask.xyz_rgb__color)
                        {
                            Vector4 colRgb = new Vector4(1, 1, 1, 0);
                            if (overlaysBlock.function.function1.data.Count > 0)
                            {
                                colRgb = U32ColorToVector4(function.EvaluateColor(evaluatedValue));
                            }
                                
                            c.X = colRgb.X;
                            c.Y = colRgb.Y;
                            c.Z = colRgb.Z;
                        }
                        else
                        {
                            if (!BitUtilities.HasFlags((byte)function.flags, 0xF0))
                                evaluatedValue = ((function.GetColorAsFloat(1) - function.GetColorAsFloat(0)) * (MathUtilities.Clamp(evaluatedValue, 0.0f, 1.0f))) + function.GetColorAsFloat(0);
                            c[(int)m] = evaluatedValue;
                        }
                    }
                    vsConstants.ShaderConstants[(isPixelShaderConstant ? 18 : 192) + c0] = c;
                }
                break;
            }

            for (int i = 0; i < 8; i++)
            {
                if ((psC0Flags & (1 << i)) != 0)
                    psConstants.ShaderConstants[i + 0] = U32ColorToVector4(psC0[i]);
                if ((psC1Flags & (1 << i)) != 0)
                    psConstants.ShaderConstants[i + 8] = U32ColorToVector4(psC1[i]);
            }
            if (changedShader || changedPass)
            {
                psConstants.ShaderConstants.FinalCombinerConstantC0 = U32ColorToVector4(psCombinerConstantC0);
                psConstants.ShaderConstants.FinalCombinerConstantC1 = U32ColorToVector4(psCombinerConstantC1);
            }
            psConstants.ShaderConstants.ShaderSpecularType = (short)specular_type;
            psConstants.ShaderConstants.ShaderLightmapType = (short)lightmap_type;
            psConstants.ShaderConstants.LightDefinitionSpecularEnabled = 0;
            renderer.GlobalShaderState.BindShaderResources(renderer.Device);
            return true;

            void AssignPixelConstant(int constantFlags, uint constantValue, uint maskValue)
            {
                if ((constantFlags & (0x1 << 6 | 0x1 << 7 | 0x1 << 8 | 0x1 << 9)) == (0x1 << 9))
                {
                    if ((constantFlags & (0x1 << 10)) == 0)
                    {
                        psCombinerConstantC0 = (psCombinerConstantC0 & ~maskValue) | (constantValue & maskValue);
                    }
                    else
                    {
                        psCombinerConstantC1 = (psCombinerConstantC1 & ~maskValue) | (constantValue & maskValue);
                    }
                }
                else
                {
                    // Skip shader switch constants that don't match fragment code
                    if (psFragmentCount > 0)
                    {
                        int switchIndex = constantFlags & 0x7;
                        int switchParam = shaderData.ShaderPassTag.postprocess_definition[0].ps_fragments[psFragmentIndex + switchIndex].switch_parameter_index;
                        if (switchParam != -1)
                        {
                            int param = (int)GetPixelShaderExternValue(renderer, shaderData, ShaderExternType.Integer, switchParam, instanceDataDatum);
                            if (param != ((constantFlags & (0x7 << 3)) >> 3))
                                return;
                        }
                    }
                    int index = (constantFlags & (0xF << 6)) >> 6;
                    if ((constantFlags & (1 << 10)) == 0)
                    {
                        psC0[index] = (psC0[index] & ~maskValue) | (constantValue & maskValue);
                        psC0Flags |= (uint)(1 << index);
                    }
                    else
                    {
                        psC1[index] = (psC1[index] & ~maskValue) | (constantValue & maskValue);
                        psC1Flags |= (uint)(1 << index);
                    }
                }
            }
        }

        #region FilterShaderTemplate

        internal static pixel32_block ToPixel(real_vector4d_block vertex)
        {
            return new pixel32_block
            {
                color = new ColorArgb(
                    (byte)(vertex.w * 255),
                    (byte)(vertex.vector3.i * 255),
                    (byte)(vertex.vector3.j * 255),
                    (byte)(vertex.vector3.k * 255)),
            };
        }

        private void SetOrAddBitmap(shader_postprocess_bitmap_new_block bitmapBlock, string defaultBitmapTagPath)
        {
            if (bitmapBlock.bitmap_group == (datum_index)UInt32.MaxValue)
                bitmapBlock.bitmap_group = ((TagDependencyCache)this.TagCacheOwner).ReferenceTag(defaultBitmapTagPath);
        }

        private void PrintTags()
        {
            for (int i = 0; i < postprocess_definition[0].bitmaps.Count; i++)
            {
                string tagName = postprocess_definition[0].bitmaps[i].bitmap_group != (datum_index)uint.MaxValue ? this.TagCacheOwner[postprocess_definition[0].bitmaps[i].bitmap_group].GetFullTagPath() : "Null";
                System.Diagnostics.Debug.WriteLine($"Bitmap {i}: {tagName}");
            }
        }

        private void PrintVertexConstants()
        {
            for (int i = 0; i < postprocess_definition[0].vertex_constants.Count; i++)
            {
                real_vector4d_block pixel = postprocess_definition[0].vertex_constants[i];
                System.Diagnostics.Debug.WriteLine($"{pixel.vector3.i} {pixel.vector3.j} {pixel.vector3.k} {pixel.w}");
            }
        }

        private void PrintPixelConstants()
        {
            for (int i = 0; i < postprocess_definition[0].pixel_constants.Count; i++)
            {
                System.Diagnostics.Debug.WriteLine($"{postprocess_definition[0].pixel_constants[i].color}");
            }
        }

        #endregion

        public void CleanupGraphics(RenderManager manager, object context = null)
        {
            throw new NotSupportedException();
        }

        public bool DoClippingTest(RenderManager manager, FastBoundingBox viewBox, object context = null)
        {
            throw new NotSupportedException();
        }

        public void DrawObjectPropertiesUI(RenderManager manager, object context = null)
        {
            throw new NotSupportedException();
        }

        private bool InitializeResourcesForLayer(RenderManager manager, shader_template_block shaderTemplate, ShaderPassLayer layer)
        {
            var shaderData = new ShaderPassData();
            shaderData.ShaderTemplateLayerIndex = shaderTemplate.GetLayerIndexForLevelOfDetail(0, layer);
            if (shaderData.ShaderTemplateLayerIndex == -1)
                return true;

            shaderData.ShaderTemplatePassIndex = shaderTemplate.postprocess_definition[0].layers[shaderData.ShaderTemplateLayerIndex].indices.GetIndex();
            if (postprocess_definition[0].layers[shaderData.ShaderTemplateLayerIndex].indices.GetCount() == 0)
                return false;
            shaderData.ShaderTemplateImplementationIndex = shaderTemplate.postprocess_definition[0].passes[shaderData.ShaderTemplatePassIndex].implementations.GetIndex();
            shaderData.ShaderTemplateImplementationCount = shaderTemplate.postprocess_definition[0].passes[shaderData.ShaderTemplatePassIndex].implementations.GetCount();

            shaderData.ShaderPassTag = shaderTemplate.TagCacheOwner.GetTagInstance<shader_pass_block>(shaderTemplate.postprocess_definition[0].passes[shaderData.ShaderTemplatePassIndex].pass.Datum);
            if (shaderData.ShaderPassTag == null)
            {
                DebugLog.WriteLine(DebugLogLevel.Error, $"Shader template '{shaderTemplate.GetFullTagPath()}' references null or invalid shader pass tag in pass block {shaderData.ShaderTemplatePassIndex}");
                return false;
            }
            if (!shaderData.ShaderPassTag.InitializeGraphics(manager))
            {
                return false;
            }

            shaderPassData[(short)layer] = shaderData;
            return true;
        }

        private void GetPixelShaderExtern(PrometheusRenderer renderer, ShaderPassData shaderData, ShaderExternType externType, int externIndex, int maskIndex, ShaderExternConstantFunction transformationType, ref Vector4 vector, datum_index instanceDataDatum)
        {
            if (maskIndex < 4)
            {
                float vectorComponent = (float)GetPixelShaderExternValue(renderer, shaderData, ShaderExternType.Float, externIndex, instanceDataDatum);

                switch (transformationType)
                {
                    case ShaderExternConstantFunction.Invert:
                        vectorComponent = 1.0f - vectorComponent;
                        break;
                    case ShaderExternConstantFunction.Cos:
                        vectorComponent = (float)(Math.Cos(vectorComponent * 2.0f * Math.PI) + 1.0f) * 0.5f;
                        vectorComponent = Clamp(0.0f, 1.0f, vectorComponent);
                        break;
                    case ShaderExternConstantFunction.CosInv:
                        vectorComponent = 0.5f - (float)Math.Cos(vectorComponent * 2.0f * Math.PI) * 0.5f;
                        vectorComponent = Clamp(0.0f, 1.0f, vectorComponent);
                        break;
                    case ShaderExternConstantFunction.Sin:
                        vectorComponent = (float)(Math.Sin(vectorComponent * 2.0f * Math.PI) + 1.0f) * 0.5f;
                        vectorComponent = Clamp(0.0f, 1.0f, vectorComponent);
                        break;
                    case ShaderExternConstantFunction.SinInv:
                        vectorComponent = 0.5f - (float)Math.Sin(vectorComponent * 2.0f * Math.PI) * 0.5f;
                        vectorComponent = Clamp(0.0f, 1.0f, vectorComponent);
                        break;
                }

                switch (maskIndex)
                {
                    case 0:
                        vector.X = vectorComponent;
                        break;
                    case 1:
                        vector.Y = vectorComponent;
                        break;
                    case 2:
                        vector.Z = vectorComponent;
                        break;
                    case 3:
                        vector.W = vectorComponent;
                        break;
                    default:
                        throw new Exception();
                }
            }
            else if (maskIndex == 4)
            {
                Vector3 f = (Vector3)GetPixelShaderExternValue(renderer, shaderData, ShaderExternType.Vector3, externIndex, instanceDataDatum);
                vector.X = f.X;
                vector.Y = f.Y;
                vector.Z = f.Z;
            }
            else
            {
                float textureScaleX = 1.0f;
                float textureScaleY = 1.0f;
                switch ((int)externType)
                {
                    case 0:
                        break;
                    default:
                        throw new NotSupportedException();
                }
                switch (maskIndex)
                {
                    case 5:
                        vector.X = textureScaleX;
                        break;
                    case 6:
                        vector.Y = textureScaleX;
                        break;
                    case 7:
                        vector.Z = textureScaleX;
                        break;
                    case 8:
                        vector.W = textureScaleX;
                        break;
                    case 9:
                        vector.X = textureScaleX;
                        vector.Y = textureScaleY;
                        break;
                    case 10:
                        vector.Z = textureScaleX;
                        vector.W = textureScaleY;
                        break;
                    case 11:
                        vector.X = 0.0f;
                        vector.Y = 0.0f;
                        break;
                    case 12:
                        vector.Z = 0.0f;
                        vector.W = 0.0f;
                        break;
                    case 13:
                        vector = new Vector4(textureScaleX, textureScaleY, 0.0f, 0.0f);
                        break;
                    case 14:
                    case 18:
                        vector = new Vector4(textureScaleX, 0.0f, 0.0f, 0.0f);
                        break;
                    case 15:
                    case 19:
                        vector = new Vector4(0.0f, textureScaleY, 0.0f, 0.0f);
                        break;
                    case 16:
                        vector.X = textureScaleX;
                        vector.Y = textureScaleY;
                        vector.Z = 1.0f;
                        break;
                    case 17:
                        vector.X = 0.0f;
                        vector.Y = 0.0f;
                        vector.Z = 0;
                        break;
                    case 20:
                        vector = new Vector4(0.0f, 0.0f, 0.0f, 0.0f);
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Gets the current value of an external parameter.
        /// </summary>
        private object GetPixelShaderExternValue(PrometheusRenderer renderer, ShaderPassData shaderData, ShaderExternType type, int externIndex, datum_index instanceDataDatum)
        {
            ObjectInstanceData instanceData = null;
            if (instanceDataDatum != (datum_index)uint.MaxValue)
                instanceData = renderer.ActiveScenario.ObjectInstanceDataTable[instanceDataDatum];

            switch (type)
            {
                case ShaderExternType.Float:
                    switch ((FloatShaderExtern)externIndex)
                    {
                        case FloatShaderExtern.SHADER_lightmap_specular_brightness:
                            return lightmap_specular_brightness * 0.5f;
                        case FloatShaderExtern.LIGHTMAP_object_env_brightness:
                            return 1.0f;
                        case FloatShaderExtern.FOG_planar_eye_density_adj_inv:
                            return 1.0f;
                        case FloatShaderExtern.FOG_planar_eye_density_adj:
                            return 0.0f;
                        case FloatShaderExtern.OBJECT_active_camo_amount:
                            return 0.0f;
                        default:
                            throw new Exception("Shader extern not supported");
                    }
                case ShaderExternType.Vector3:
                    switch ((Vector3ShaderExtern)externIndex)
                    {
                        case Vector3ShaderExtern.OBJECT_change_color_primary:
                            if (instanceData != null)
                            {
                                return instanceData.LightingData.ObjectChangeColors[0];
                            }
                            else
                            {
                                return new Vector3(1.0f, 1.0f, 1.0f);
                            }
                        case Vector3ShaderExtern.OBJECT_change_color_secondary:
                            if (instanceData != null)
                            {
                                return instanceData.LightingData.ObjectChangeColors[1];
                            }
                            else
                            {
                                return new Vector3(1.0f, 1.0f, 1.0f);
                            }
                        case Vector3ShaderExtern.OBJECT_change_color_tertiary:
                            if (instanceData != null)
                            {
                                return instanceData.LightingData.ObjectChangeColors[2];
                            }
                            else
                            {
                                return new Vector3(1.0f, 1.0f, 1.0f);
                            }
                        case Vector3ShaderExtern.OBJECT_change_color_quaternary:
                            if (instanceData != null)
                            {
                                return instanceData.LightingData.ObjectChangeColors[3];
                            }
                            else
                            {
                                return new Vector3(1.0f, 1.0f, 1.0f);
                            }
                        case Vector3ShaderExtern.LIGHTMAP_object_direct_vector:
                            if (instanceData != null)
                            {
                                return instanceData.LightingData.LightmapObjectDirectVector;
                            }
                            else
                            {
                                float dx = (float)(Math.Cos(0) * Math.Cos(-72 * (2.0f * (float)Math.PI) / 360));
                                float dy = (float)(Math.Sin(0) * Math.Cos(-72 * (2.0f * (float)Math.PI) / 360));
                                float dz = (float)Math.Sin(-72 * (2.0f * (float)Math.PI) / 360);
                                return new Vector3(dx, dy, dz);
                            }
                        case Vector3ShaderExtern.LIGHTMAP_object_direct_color:
                            if (instanceData != null)
                            {
                                return instanceData.LightingData.LightmapObjectDirectColor;
                            }
                            else
                            {
                                return new Vector3(0.12f, 0.12f, 0.12f);
                            }
                        case Vector3ShaderExtern.LIGHTMAP_object_indirect_vector:
                            if (instanceData != null)
                            {
                                return instanceData.LightingData.LightmapObjectIndirectVector;
                            }
                            else
                            {
                                // Default value used when instance data is missing: the opposite of the default direct vector.
                                float dx = (float)(Math.Cos(0) * Math.Cos(-72 * (2.0f * (float)Math.PI) / 360));
                                float dy = (float)(Math.Sin(0) * Math.Cos(-72 * (2.0f * (float)Math.PI) / 360));
                                float dz = (float)Math.Sin(-72 * (2.0f * (float)Math.PI) / 360);
                                return new Vector3(-dx, -dy, -dz);
                            }
                        case Vector3ShaderExtern.LIGHTMAP_object_indirect_color:
                            if (instanceData != null)
                            {
                                return instanceData.LightingData.LightmapObjectIndirectColor;
                            }
                            else
                            {
                                return new Vector3(0.09f, 0.09f, 0.09f);
                            }
                        case Vector3ShaderExtern.LIGHTMAP_object_specular_color:
                            Vector3 lightObjectSpecularColor = new Vector3(0.12f, 0.12f, 0.12f);
                            lightObjectSpecularColor.X = Clamp(0.0f, 1.0f, lightObjectSpecularColor.X * lightmap_specular_brightness);
                            lightObjectSpecularColor.Y = Clamp(0.0f, 1.0f, lightObjectSpecularColor.Y * lightmap_specular_brightness);
                            lightObjectSpecularColor.Z = Clamp(0.0f, 1.0f, lightObjectSpecularColor.Z * lightmap_specular_brightness);
                            return lightObjectSpecularColor;
                        case Vector3ShaderExtern.LIGHTMAP_object_ambient_color:
                            Vector3 lightObjectAmbientColor = new Vector3(0.09f, 0.09f, 0.09f);
                            lightObjectAmbientColor.X = Clamp(0.0f, 1.0f, lightObjectAmbientColor.X * (lightmap_ambient_bias + 1.0f));
                            lightObjectAmbientColor.Y = Clamp(0.0f, 1.0f, lightObjectAmbientColor.Y * (lightmap_ambient_bias + 1.0f));
                            lightObjectAmbientColor.Z = Clamp(0.0f, 1.0f, lightObjectAmbientColor.Z * (lightmap_ambient_bias + 1.0f));
                            return lightObjectAmbientColor;
                        case Vector3ShaderExtern.FOG_planar_color:
                            return new Vector3(0.278431f, 0.356863f, 0.388235f);
                        case Vector3ShaderExtern.LIGHTMAP_object_specular_color_times_one_half:
                            Vector3 lightObjectSpecularColorTimesOneHalf = new Vector3(0.12f, 0.12f, 0.12f);
                            lightObjectSpecularColorTimesOneHalf.X = Clamp(0.0f, 1.0f, lightObjectSpecularColorTimesOneHalf.X * lightmap_specular_brightness * 0.5f);
                            lightObjectSpecularColorTimesOneHalf.Y = Clamp(0.0f, 1.0f, lightObjectSpecularColorTimesOneHalf.Y * lightmap_specular_brightness * 0.5f);
                            lightObjectSpecularColorTimesOneHalf.Z = Clamp(0.0f, 1.0f, lightObjectSpecularColorTimesOneHalf.Z * lightmap_specular_brightness * 0.5f);
                            return lightObjectSpecularColorTimesOneHalf;
                        default:
                            throw new Exception("Shader extern not supported");
                    }
                case ShaderExternType.Integer:
                    switch ((IntegerShaderExtern)externIndex)
                    {
                        case IntegerShaderExtern.SHADER_specular_type:
                            return (int)specular_type;
                        case IntegerShaderExtern.SHADER_lightmap_type:
                            return (int)lightmap_type;
                        default:
                            throw new Exception("Shader extern not supported");
                    }
                default:
                    throw new Exception("Shader extern not supported");
            }
        }

        private uint EvaluateAnimatedPixelShaderConstant(PrometheusRenderer renderer, shader_postprocess_overlay_new_block overlayBlock, int flags, datum_index instanceDataDatum)
        {
            Function function = Function.FromByteArray(overlayBlock.function.function1.data.Select(b => b.value).ToArray());
            float x = EvaluateOverlayFunction(renderer, function, overlayBlock, instanceDataDatum);
            
            // If we're a color...
            if ((flags & 0x7) == 4)
            {
                if (overlayBlock.function.function1.data.Count == 0)
                    return Vector4ColorToU32(new Vector4(0, 1, .5f, .5f));
                else
                    return function.EvaluateColor(x);
            }

            // Evaluate as float:
            if (!BitUtilities.HasFlags((byte)function.flags, 0xF0))
                x = ((function.GetColorAsFloat(1) - function.GetColorAsFloat(0)) * (MathUtilities.Clamp(x, 0, 1))) + function.GetColorAsFloat(0);

            switch (((flags >> 3) & 0x7) - 1)
            {
                case 0:
                    x = 1.0f - x;
                    break;
                case 1:
                    x = ((float)Math.Cos((2.0f * (float)Math.PI) * x) + 1.0f) * 0.5f;
                    break;
                case 2:
                    x = 0.5f - ((float)Math.Cos((2.0f * (float)Math.PI) * x) * 0.5f);
                    break;
                case 3:
                    x = ((float)Math.Sin((2.0f * (float)Math.PI) * x) + 1.0f) * 0.5f;
                    break;
                case 4:
                    x = 0.5f - ((float)Math.Sin((2.0f * (float)Math.PI) * x) * 0.5f);
                    break;
            }

            x = MathUtilities.Clamp(x, 0, 1);
            uint n = (uint)(x * 255.0f);
            return (uint)(n << 8 * (flags & 0x7));
        }

        private float EvaluateOverlayFunction(PrometheusRenderer renderer, Function function, shader_postprocess_overlay_new_block overlayBlock, datum_index instanceDataDatum)
        {
            float x = 0.0f;
            float y = 0.0f;

            if (instanceDataDatum != (datum_index)uint.MaxValue)
            {
                ObjectInstanceData objectInstanceData = renderer.ActiveScenario.ObjectInstanceDataTable[instanceDataDatum];
            }

            if (overlayBlock.input_name == (string_id)0)
            {
                x = renderer.RenderTime.ElapsedTimeInSeconds / overlayBlock.time_period_in_seconds;
                if (!(function.type == FunctionType.Periodic))
                    x %= 1.0f;
            }
            return function.Evaluate(x, y);
        }

        private void GetAnimatedBitmapTransform(ShaderPassData shaderData, int bitmapIndex, shader_pass_vertex_shader_constant_block.e_component_mask componentMask, ref Vector4 vectorValue)
        {
            float sinRotation = 0.0f;
            float cosRotation = 1.0f;
            if (Math.Abs(shaderData.BitmapTransforms[bitmapIndex][7]) >= 0.0001f)
            {
                sinRotation = (float)Math.Sin(shaderData.BitmapTransforms[bitmapIndex][7] * 2.0f * (float)Math.PI);
                cosRotation = (float)Math.Cos(shaderData.BitmapTransforms[bitmapIndex][7] * 2.0f * (float)Math.PI);
            }

            float x = (1.0f - cosRotation + sinRotation) * shaderData.BitmapTransforms[bitmapIndex][1] * 0.5f + shaderData.BitmapTransforms[bitmapIndex][4];
            float y = (1.0f - cosRotation - sinRotation) * shaderData.BitmapTransforms[bitmapIndex][2] * 0.5f + shaderData.BitmapTransforms[bitmapIndex][5];
            float cos7 = shaderData.BitmapTransforms[bitmapIndex][1] * cosRotation;
            float cos7_transfer = shaderData.BitmapTransforms[bitmapIndex][2] * cosRotation;
            float sin7 = 0.0f - shaderData.BitmapTransforms[bitmapIndex][1] * sinRotation;
            float sin7_transfer = shaderData.BitmapTransforms[bitmapIndex][2] * sinRotation;
            switch (componentMask)
            {
                case shader_pass_vertex_shader_constant_block.e_component_mask.x__uniform_scale:
                case shader_pass_vertex_shader_constant_block.e_component_mask.y__uniform_scale:
                case shader_pass_vertex_shader_constant_block.e_component_mask.z__uniform_scale:
                case shader_pass_vertex_shader_constant_block.e_component_mask.w__uniform_scale:
                    vectorValue[(int)componentMask - 5] = cos7;
                    break;
                case shader_pass_vertex_shader_constant_block.e_component_mask.xy__2d_scale:
                    vectorValue.X = cos7;
                    vectorValue.Y = cos7_transfer;
                    break;
                case shader_pass_vertex_shader_constant_block.e_component_mask.zw__2d_scale:
                    vectorValue.Z = cos7;
                    vectorValue.W = cos7_transfer;
                    break;
                case shader_pass_vertex_shader_constant_block.e_component_mask.xy__2d_translation:
                    vectorValue.X = x;
                    vectorValue.Y = y;
                    break;
                case shader_pass_vertex_shader_constant_block.e_component_mask.zw__2d_translation:
                    vectorValue.Z = x;
                    vectorValue.W = y;
                    break;
                case shader_pass_vertex_shader_constant_block.e_component_mask.xyzw__2d_simple_xform:
                    vectorValue.X = cos7;
                    vectorValue.Y = cos7_transfer;
                    vectorValue.Z = x;
                    vectorValue.W = y;
                    break;
                case shader_pass_vertex_shader_constant_block.e_component_mask.xyw_row1__2d_affine_xform:
                    vectorValue.X = cos7;
                    vectorValue.Y = sin7;
                    vectorValue.Z = 0.0f;
                    vectorValue.W = x;
                    break;
                case shader_pass_vertex_shader_constant_block.e_component_mask.xyw_row2__2d_affine_xform:
                    vectorValue.X = sin7_transfer;
                    vectorValue.Y = cos7_transfer;
                    vectorValue.Z = 0.0f;
                    vectorValue.W = y;
                    break;
                case shader_pass_vertex_shader_constant_block.e_component_mask.xyz__3d_scale:
                    vectorValue.X = cos7;
                    vectorValue.Y = cos7_transfer;
                    vectorValue.Z = shaderData.BitmapTransforms[bitmapIndex][3];
                    break;
                case shader_pass_vertex_shader_constant_block.e_component_mask.xyz__3d_translation:
                    vectorValue.X = x;
                    vectorValue.Y = y;
                    vectorValue.Z = shaderData.BitmapTransforms[bitmapIndex][6];
                    break;
                case shader_pass_vertex_shader_constant_block.e_component_mask.xyzw_row1__3d_affine_xform:
                    vectorValue.X = cos7;
                    vectorValue.Y = sin7;
                    vectorValue.Z = shaderData.BitmapTransforms[bitmapIndex][8];
                    vectorValue.W = x;
                    break;
                case shader_pass_vertex_shader_constant_block.e_component_mask.xyzw_row2__3d_affine_xform:
                    vectorValue.X = sin7_transfer;
                    vectorValue.Y = cos7_transfer;
                    vectorValue.Z = x;
                    vectorValue.W = y;
                    break;
                case shader_pass_vertex_shader_constant_block.e_component_mask.xyzw_row3__3d_affine_xform:
                    vectorValue.X = shaderData.BitmapTransforms[bitmapIndex][4];
                    vectorValue.Y = shaderData.BitmapTransforms[bitmapIndex][7];
                    vectorValue.Z = shaderData.BitmapTransforms[bitmapIndex][3];
                    vectorValue.W = shaderData.BitmapTransforms[bitmapIndex][6];
                    break;
                default:
                    throw new NotSupportedException($"Component mask '{componentMask}' not supported for bitmap transform");
            }
        }

        public int GetShaderPassImplementationIndexForLayer(int lod, ShaderPassLayer layer)
        {
            shader_template_block shaderTemplate = this.TagCacheOwner.GetTagInstance<shader_template_block>(postprocess_definition[0].shader_template_index);

            int layerStart = shaderTemplate.postprocess_definition[0].levels_of_detail[lod].layers.GetIndex();
            if (shaderTemplate.postprocess_definition[0].layers[layerStart + (short)layer].indices.GetCount() == 0)
                return -1;

            switch (layer)
            {
                case ShaderPassLayer.lightmap_indirect:
                    return 3;

                case ShaderPassLayer.shadow_generate:
                case ShaderPassLayer.shadow_apply:
                case ShaderPassLayer.diffuse:
                case ShaderPassLayer.specular:
                    throw new NotSupportedException("Shader layer not supported");
                default:
                    return 0;
            }
        }

        public bool SupportsLayer(ShaderPassLayer layer)
        {
            return shaderPassData[(short)layer] != null;
        }

        public static shader_template_pass_reference_block.e_layer LayerTypeFromIndex(int index)
        {
            switch (index)
            {
                case 1: return shader_template_pass_reference_block.e_layer.texaccum;
                case 2: return shader_template_pass_reference_block.e_layer.overlay;
                case 3: return shader_template_pass_reference_block.e_layer.lightmap__indirect;
                case 5: return shader_template_pass_reference_block.e_layer.sh_prt;
                case 6: return shader_template_pass_reference_block.e_layer.water_edge_blend;
                case 7: return shader_template_pass_reference_block.e_layer.self_illumination;
                case 8: return shader_template_pass_reference_block.e_layer.environment_map;
                case 10: return shader_template_pass_reference_block.e_layer.shadow_generate;
                case 11: return shader_template_pass_reference_block.e_layer.shadow_apply;
                case 12: return shader_template_pass_reference_block.e_layer.diffuse;
                case 13: return shader_template_pass_reference_block.e_layer.specular;
                case 14: return shader_template_pass_reference_block.e_layer.light_albedo;
                case 15: return shader_template_pass_reference_block.e_layer.transparent;
                case 16: return shader_template_pass_reference_block.e_layer.fog;
                case 17: return shader_template_pass_reference_block.e_layer.bloom;
                case 18: return shader_template_pass_reference_block.e_layer.active_camo;
                case 19: return shader_template_pass_reference_block.e_layer.active_camo_stencil_modulate;
                case 20: return shader_template_pass_reference_block.e_layer.decal;
                case 21: return shader_template_pass_reference_block.e_layer.hologram;
                default: throw new NotSupportedException($"Layer type {index} not supported");
            }
        }

        public static Vector4 U32ColorToVector4(uint color)
        {
            return new Vector4
            {
                X = (color >> (8 * 0) & 0xff) / 255.0f,
                Y = (color >> (8 * 1) & 0xff) / 255.0f,
                Z = (color >> (8 * 2) & 0xff) / 255.0f,
                W = (color >> (8 * 3) & 0xff) / 255.0f,
            };
        }

        public static uint Vector4ColorToU32(Vector4 color)
        {
            return (((uint)(color.X * 255.0f)) & 0xff) << 8 * 0 | (((uint)(color.Y * 255.0f)) & 0xff) << 8 * 1 | (((uint)(color.Z * 255.0f)) & 0xff) << 8 * 2 | (((uint)(color.W * 255.0f)) & 0xff) << 8 * 3;
        }

        public static float Clamp(float min, float max, float value)
        {
            return Math.Max(Math.Min(max, value), min);
        }
    }
}
