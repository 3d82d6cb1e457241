/*
 * Turns element 0 of a shader pass tag's postprocess definition into Direct3D 11 state and a pixel
 * shader, then binds them for drawing. InitializeGraphics runs first, and only once. It resolves
 * each implementation's vertex shader tag and builds samplers from packed texture-state bytes. It
 * replays render-state entries into shaderRenderState through SetupRenderStates, and creates
 * depth-stencil, rasterizer and blend objects only where those entries ask for them. On the first
 * use of an implementation, DrawFrame creates its pixel shader from generated HLSL or from a .psh
 * file, then binds states and shaders. Implementations reach shared flat arrays through index and
 * count ranges.
 */
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.DirectX.Shaders;
using GameToolsDotNet.Rendering.Interfaces;
using Mutation.Halo.Debugging;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Code.Rendering.shaders.JIT;
using Mutation.Halo.TagGroups.FieldTypes;
using SharpDX.D3DCompiler;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using SharpDX.Mathematics.Interop;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Mutation.Halo.TagGroups.Tags;

/// <summary>
/// Tag group and block layout for shader_pass. It implements IRenderable: callers run
/// InitializeGraphics once and then DrawFrame for each draw, while the other three IRenderable
/// members throw NotSupportedException.
/// </summary>
[TagGroupDefinition(36, 36, 60, 0, "spas", "", "shader_pass")]
[TagBlockDefinition(36, 36, 60, 0, 0x4, 0x1)]
public class shader_pass_block : TagInstance, IRenderable
{
    /// <summary>
    /// Runtime-only flag, set at the end of InitializeGraphics. Once it is set, later
    /// InitializeGraphics calls return at once. While it is unset, DrawFrame returns false without
    /// binding anything.
    /// </summary>
    [TagFieldFlags(TagFieldFlags.NonTagField)]
    private bool isInitialized = false;

    /// <summary>
    /// Maps a (min, mag, mip) triple of legacy filter types to one Direct3D 11 Filter. The eight
    /// point/linear rows cover every mix of POINT and LINEAR, so any such triple finds a row.
    /// Anisotropic matches only when min and mag are both ANISOTROPIC and mip is LINEAR or
    /// ANISOTROPIC, and both of those rows give Filter.Anisotropic. Any other triple, such as
    /// anisotropic min and mag with a POINT mip, matches no row, and GetD3D11FilterFromD3D8 returns
    /// its -1 sentinel.
    /// </summary>
    public static readonly (D3DTEXTUREFILTERTYPE min, D3DTEXTUREFILTERTYPE mag, D3DTEXTUREFILTERTYPE mip, Filter filter)[] FilterLookupTable = [
        (D3DTEXTUREFILTERTYPE.D3DTEXF_POINT, D3DTEXTUREFILTERTYPE.D3DTEXF_POINT, D3DTEXTUREFILTERTYPE.D3DTEXF_POINT, Filter.MinMagMipPoint),
        (D3DTEXTUREFILTERTYPE.D3DTEXF_POINT, D3DTEXTUREFILTERTYPE.D3DTEXF_POINT, D3DTEXTUREFILTERTYPE.D3DTEXF_LINEAR, Filter.MinMagPointMipLinear),
        (D3DTEXTUREFILTERTYPE.D3DTEXF_POINT, D3DTEXTUREFILTERTYPE.D3DTEXF_LINEAR, D3DTEXTUREFILTERTYPE.D3DTEXF_POINT, Filter.MinPointMagLinearMipPoint),
        (D3DTEXTUREFILTERTYPE.D3DTEXF_POINT, D3DTEXTUREFILTERTYPE.D3DTEXF_LINEAR, D3DTEXTUREFILTERTYPE.D3DTEXF_LINEAR, Filter.MinPointMagMipLinear),
        (D3DTEXTUREFILTERTYPE.D3DTEXF_LINEAR, D3DTEXTUREFILTERTYPE.D3DTEXF_POINT, D3DTEXTUREFILTERTYPE.D3DTEXF_POINT, Filter.MinLinearMagMipPoint),
        (D3DTEXTUREFILTERTYPE.D3DTEXF_LINEAR, D3DTEXTUREFILTERTYPE.D3DTEXF_POINT, D3DTEXTUREFILTERTYPE.D3DTEXF_LINEAR, Filter.MinLinearMagPointMipLinear),
        (D3DTEXTUREFILTERTYPE.D3DTEXF_LINEAR, D3DTEXTUREFILTERTYPE.D3DTEXF_LINEAR, D3DTEXTUREFILTERTYPE.D3DTEXF_POINT, Filter.MinMagLinearMipPoint),
        (D3DTEXTUREFILTERTYPE.D3DTEXF_LINEAR, D3DTEXTUREFILTERTYPE.D3DTEXF_LINEAR, D3DTEXTUREFILTERTYPE.D3DTEXF_LINEAR, Filter.MinMagMipLinear),
        (D3DTEXTUREFILTERTYPE.D3DTEXF_ANISOTROPIC, D3DTEXTUREFILTERTYPE.D3DTEXF_ANISOTROPIC, D3DTEXTUREFILTERTYPE.D3DTEXF_LINEAR, Filter.Anisotropic),
        (D3DTEXTUREFILTERTYPE.D3DTEXF_ANISOTROPIC, D3DTEXTUREFILTERTYPE.D3DTEXF_ANISOTROPIC, D3DTEXTUREFILTERTYPE.D3DTEXF_ANISOTROPIC, Filter.Anisotropic)
    ];

    /// <summary>
    /// Free-form documentation data, capped at 65535 bytes by its TagData attribute. No method in
    /// this class reads it.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "documentation", "", "", "")]
    [TagData(65535, 4, "UNSIGNED_SHORT_MAX")]
    public TagData documentation = new TagData();
    /// <summary>
    /// No method in this class reads these parameters; the draw path works only from
    /// postprocess_definition.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "parameters", "", "", "")]
    public tag_block<shader_pass_parameter_block> parameters = new tag_block<shader_pass_parameter_block>();
    /// <summary>
    /// Reserved padding bytes in the tag layout; nothing here reads them.
    /// </summary>
    [Padding(PaddingType.Padding, 2)]
    public byte[] _padding0 = new byte[2];
    [Padding(PaddingType.Padding, 2)]
    public byte[] _padding1 = new byte[2];
    /// <summary>
    /// The rendering methods here read the implementations inside postprocess_definition[0], not
    /// this block.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "implementations", "", "", "")]
    public tag_block<shader_pass_implementation_block> implementations = new tag_block<shader_pass_implementation_block>();
    /// <summary>
    /// Read-only in the editor. Every rendering method uses only element 0, so that element must
    /// exist. It holds the implementations together with the shared flat arrays they point into by
    /// index and count: texture_states, render_states, ps_fragments, ps_permutations and
    /// ps_combiners.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "postprocess definition", "", "", "")]
    public tag_block<shader_pass_postprocess_definition_new_block> postprocess_definition = new tag_block<shader_pass_postprocess_definition_new_block>();

    /// <summary>
    /// Builds each implementation's sampler, depth-stencil, rasterizer and blend objects and
    /// records its vertex shader tag; the pixel shader is left for DrawFrame. manager must be a
    /// PrometheusRenderer or the cast throws InvalidCastException, and args is not read. It returns
    /// true even when some implementations are skipped. Exceptions from SetupRenderStates, such as
    /// an unmapped blend operation or blend factor, propagate out and leave isInitialized false.
    /// </summary>
    public bool InitializeGraphics(RenderManager manager, params object[] args)
    {
        if (isInitialized)
            return true;

        PrometheusRenderer renderer = (PrometheusRenderer)manager;

        // Each pass handles one implementation and stores what it creates on that implementation
        // object, so DrawFrame finds the objects again by the same index.
        for (int i = 0; i < postprocess_definition[0].implementations.Count; i++)
        {
            // Resolves the vertex shader datum through the tag cache and keeps the instance on the
            // implementation; DrawFrame later forwards the draw to it.
            postprocess_definition[0].implementations[i].VertexShaderTag = TagCacheOwner.GetTagInstance<vertex_shader_block>
                (postprocess_definition[0].implementations[i].vertex_shader.Datum);

            // An unresolved vertex shader skips the whole implementation, so no samplers or state
            // objects are built for it. DrawFrame can still be called for that index: it binds the
            // manager's default states and sets no vertex shader.
            if (postprocess_definition[0].implementations[i].VertexShaderTag == null)
            {
                DebugLog.WriteLine(DebugLogLevel.Warning, string.Format("Shader pass '{0}' references null or invalid vertex shader tag in implementation block {1}",
                    GetFullTagPath(), i));
                continue;
            }

            // texture_states on the implementation is a (start index, count) range into the shared
            // postprocess_definition[0].texture_states array, not a list of its own. Entry j of
            // that range becomes sampler slot j.
            int texture_state_index = postprocess_definition[0].implementations[i].texture_states.GetIndex();
            int texture_state_count = postprocess_definition[0].implementations[i].texture_states.GetCount();
            for (int j = 0; j < texture_state_count; j++)
            {
                shader_pass_postprocess_texture_state_block texture_state = postprocess_definition[0].texture_states[texture_state_index + j];

                // Each legacy setting is a 4-bit field packed inside a byte. min_filter uses its
                // high nibble, while mag_filter_mip_filter holds mag in the low nibble and mip in
                // the high one, so 0x21 gives mag 1 and mip 2.
                D3DTEXTUREFILTERTYPE minFilter = (D3DTEXTUREFILTERTYPE)(texture_state.min_filter >> 4);
                D3DTEXTUREFILTERTYPE magFilter = (D3DTEXTUREFILTERTYPE)(texture_state.mag_filter_mip_filter & 0xF);
                D3DTEXTUREFILTERTYPE mipFilter = (D3DTEXTUREFILTERTYPE)(texture_state.mag_filter_mip_filter >> 4);
                D3DTEXTUREALPHAKILL alphaKill = (D3DTEXTUREALPHAKILL)(texture_state.alpha_kill_color_key >> 4);
                D3DTEXTURECOLORKEYOP colorKeyOp = (D3DTEXTURECOLORKEYOP)(texture_state.alpha_kill_color_key & 0xF);
                // The mip level is in the high nibble and the anisotropy in the low one: 0x34
                // gives maxMipLevel 3 and maxAnisotropy 4. Neither can exceed 15.
                int maxMipLevel = (int)(texture_state.max_anisotropy_max_mip_level >> 4);
                int maxAnisotropy = (int)(texture_state.max_anisotropy_max_mip_level & 0xF);

                // A triple with no row in FilterLookupTable comes back as (Filter)(-1), which is
                // not a valid D3D11 filter, so it is replaced before the sampler description is
                // built.
                Filter filter = GetD3D11FilterFromD3D8(minFilter, magFilter, mipFilter);
                if (filter == (Filter)(-1))
                {
                    DebugLog.WriteLine(DebugLogLevel.Warning, string.Format("Shader pass '{0}' texture state {1} uses unsupported filter mode min: {2} mag: {3} mip: {4}",
                        new object[] { GetFullTagPath(), texture_state_index + j, minFilter, magFilter, mipFilter }));
                    DebugLog.WriteLine(DebugLogLevel.Warning, "Defaulting to MinMagMipLinear");
                    filter = Filter.MinMagMipLinear;
                }

                SamplerStateDescription samplerDesc = new SamplerStateDescription();
                samplerDesc.Filter = filter;
                // The three address modes are cast across directly, so the stored numbers must
                // already match TextureAddressMode values.
                samplerDesc.AddressU = (TextureAddressMode)texture_state.texture_address_u;
                samplerDesc.AddressV = (TextureAddressMode)texture_state.texture_address_v;
                samplerDesc.AddressW = (TextureAddressMode)texture_state.texture_address_w;
                samplerDesc.MipLodBias = texture_state.mip_map_lod_bias;
                samplerDesc.MaximumAnisotropy = maxAnisotropy;
                samplerDesc.ComparisonFunction = Comparison.Never;
                // Border colour bytes are scaled to the 0..1 range: a channel byte of 255 gives
                // 1.0, and 128 gives about 0.502.
                samplerDesc.BorderColor = new RawColor4(texture_state.border_color.r / 255.0f, texture_state.border_color.g / 255.0f, texture_state.border_color.b / 255.0f, texture_state.border_color.a / 255.0f);
                // The unpacked mip level becomes the minimum LOD. A value of 2 keeps the sampler
                // off the two largest mip levels, and MaximumLod is left unbounded.
                samplerDesc.MinimumLod = maxMipLevel;
                samplerDesc.MaximumLod = float.MaxValue;

                // Sampler slot j matches position j in the range, so TextureSamplerStates must
                // have at least texture_state_count elements.
                postprocess_definition[0].implementations[i].TextureSamplerStates[j] = new SamplerState(manager.Device, samplerDesc);
            }

            // Defaults are replayed before the implementation's own render states. Both ranges
            // index the same shared render_states array, and SetupRenderStates overwrites fields
            // in place, so an entry in the second range beats a default for the same state.
            int default_render_state_index = postprocess_definition[0].implementations[i].default_render_states.GetIndex();
            int default_render_state_count = postprocess_definition[0].implementations[i].default_render_states.GetCount();
            SetupRenderStates(i, default_render_state_index, default_render_state_count);

            int render_state_index = postprocess_definition[0].implementations[i].render_states.GetIndex();
            int render_state_count = postprocess_definition[0].implementations[i].render_states.GetCount();
            SetupRenderStates(i, render_state_index, render_state_count);

            int render_state_extern_index = postprocess_definition[0].implementations[i].render_state_externs.GetIndex();
            int render_state_extern_count = postprocess_definition[0].implementations[i].render_state_externs.GetCount();

            // Only SetupRenderStates raises the Create flags, so each object exists only when some
            // entry touched its group; otherwise the field stays null and DrawFrame binds the
            // manager's default. Stencil is enabled on both faces with an always-pass test that
            // replaces the stencil value when it passes.
            if (postprocess_definition[0].implementations[i].shaderRenderState.CreateDepthStencilState)
            {
                DepthStencilStateDescription desc = new DepthStencilStateDescription();
                desc.IsDepthEnabled = postprocess_definition[0].implementations[i].shaderRenderState.ZEnabled;
                desc.DepthWriteMask = postprocess_definition[0].implementations[i].shaderRenderState.ZWriteEnabled ? DepthWriteMask.All : DepthWriteMask.Zero;
                desc.DepthComparison = postprocess_definition[0].implementations[i].shaderRenderState.ZFunc;
                desc.IsStencilEnabled = true;
                desc.StencilReadMask = 0xFF;
                desc.StencilWriteMask = 0xFF;
                desc.FrontFace.FailOperation = StencilOperation.Keep;
                desc.FrontFace.DepthFailOperation = StencilOperation.Keep;
                desc.FrontFace.PassOperation = StencilOperation.Replace;
                desc.FrontFace.Comparison = Comparison.Always;
                desc.BackFace.FailOperation = StencilOperation.Keep;
                desc.BackFace.DepthFailOperation = StencilOperation.Keep;
                desc.BackFace.PassOperation = StencilOperation.Replace;
                desc.BackFace.Comparison = Comparison.Always;

                postprocess_definition[0].implementations[i].depthStencilState = new DepthStencilState(manager.Device, desc);
            }

            if (postprocess_definition[0].implementations[i].shaderRenderState.CreateRasterizerState)
            {
                // Fill mode and depth clipping are fixed here; only the cull mode and the
                // front-face winding come from the tag.
                RasterizerStateDescription desc = new RasterizerStateDescription();
                desc.FillMode = FillMode.Solid;
                desc.CullMode = postprocess_definition[0].implementations[i].shaderRenderState.CullMode;
                desc.IsDepthClipEnabled = true;
                desc.IsFrontCounterClockwise = postprocess_definition[0].implementations[i].shaderRenderState.FrontCCW;

                postprocess_definition[0].implementations[i].rasterizerState = new RasterizerState(manager.Device, desc);
            }

            if (postprocess_definition[0].implementations[i].shaderRenderState.CreateBlendState)
            {
                // Only render target 0 is filled in, because IndependentBlendEnable is false.
                // Colour blending follows the tag, while alpha always uses One, Zero and Add, so
                // with blending on the source alpha is written unchanged.
                BlendStateDescription desc = new BlendStateDescription();
                desc.AlphaToCoverageEnable = false;
                desc.IndependentBlendEnable = false;
                desc.RenderTarget[0].IsBlendEnabled = postprocess_definition[0].implementations[i].shaderRenderState.AlphaBlendEnabled;
                desc.RenderTarget[0].SourceBlend = postprocess_definition[0].implementations[i].shaderRenderState.SourceBlend;
                desc.RenderTarget[0].DestinationBlend = postprocess_definition[0].implementations[i].shaderRenderState.DestinationBlend;
                desc.RenderTarget[0].BlendOperation = postprocess_definition[0].implementations[i].shaderRenderState.BlendOp;
                desc.RenderTarget[0].SourceAlphaBlend = BlendOption.One;
                desc.RenderTarget[0].DestinationAlphaBlend = BlendOption.Zero;
                desc.RenderTarget[0].AlphaBlendOperation = BlendOperation.Add;
                desc.RenderTarget[0].RenderTargetWriteMask = postprocess_definition[0].implementations[i].shaderRenderState.ColorWriteFlags;

                postprocess_definition[0].implementations[i].blendState = new BlendState(manager.Device, desc);
            }
        }

        // Set only after the loop completes. If an exception escapes midway, the next call starts
        // again from the first implementation.
        isInitialized = true;

        return true;
    }

    /// <summary>
    /// Binds one implementation's states and shaders for a draw. args must hold, in order, a
    /// GeometryClassification, an int implementation index and a VertexBuffer array, or the casts
    /// throw. Returns false before InitializeGraphics has run, when the pixel shader cannot be
    /// created, when the vertex shader tag's DrawFrame fails, or when no pixel shader exists. A
    /// true result means the states and the pixel shader are bound.
    /// </summary>
    public bool DrawFrame(RenderManager manager, params object[] args)
    {
        GeometryClassification classification = (GeometryClassification)args[0];
        int implIndex = (int)args[1];
        VertexBuffer[] buffers = (VertexBuffer[])args[2];

        if (!isInitialized) return false;

        // Pixel shader creation is lazy and is tried only once per implementation, because the
        // flag is set before the attempt. If both the JIT and the fallback fail, later draws skip
        // creation, find d3d_pixel_shader null further down and return false without logging
        // again.
        if (!postprocess_definition[0].implementations[implIndex].shaderCreationAttemptMade)
        {
            postprocess_definition[0].implementations[implIndex].shaderCreationAttemptMade = true;

            // The JIT path runs first. Only when it returns false does the code look for a
            // hand-written .psh file for this tag and index.
            if (!JITPixelShader(manager, implIndex, out postprocess_definition[0].implementations[implIndex].d3d_pixel_shader))
            {
                if (!CompileFallbackShader(manager, implIndex, out postprocess_definition[0].implementations[implIndex].d3d_pixel_shader))
                {
                    DebugLog.WriteLine(DebugLogLevel.Error, string.Format("Failed to initialize pixel shader for implementation {0} in tag {1}",
                        implIndex, GetFullTagPath()));
                    return false;
                }
            }
        }

        // Each of the three state groups uses the implementation's own object when
        // InitializeGraphics built one, and the manager's shared default otherwise, so a draw does
        // not inherit the previous pass's state.
        if (postprocess_definition[0].implementations[implIndex].depthStencilState != null)
            manager.Device.ImmediateContext.OutputMerger.SetDepthStencilState(postprocess_definition[0].implementations[implIndex].depthStencilState);
        else
            manager.Device.ImmediateContext.OutputMerger.SetDepthStencilState(manager.DepthStencilState);

        if (postprocess_definition[0].implementations[implIndex].rasterizerState != null)
            manager.Device.ImmediateContext.Rasterizer.State = postprocess_definition[0].implementations[implIndex].rasterizerState;
        else
            manager.Device.ImmediateContext.Rasterizer.State = manager.RasterizerState;


        if (postprocess_definition[0].implementations[implIndex].blendState != null)
        {
            manager.Device.ImmediateContext.OutputMerger.BlendState = postprocess_definition[0].implementations[implIndex].blendState;
            // The blend factor is set only together with the implementation's own blend state;
            // with the default blend state, whatever factor is already on the context stays.
            manager.Device.ImmediateContext.OutputMerger.BlendFactor = postprocess_definition[0].implementations[implIndex].shaderRenderState.BlendColor;
        }
        else
            manager.Device.ImmediateContext.OutputMerger.BlendState = manager.DefaultBlendState;


        // A null VertexShaderTag, meaning the implementation was skipped during setup, is let
        // through and no vertex shader is set here. If the tag's DrawFrame fails, false is
        // returned with the depth-stencil, rasterizer and blend states already bound.
        if (postprocess_definition[0].implementations[implIndex].VertexShaderTag != null && !postprocess_definition[0].implementations[implIndex].VertexShaderTag.DrawFrame(manager, classification, buffers))
            return false;

        // This is the path every draw takes after a failed first creation attempt.
        if (postprocess_definition[0].implementations[implIndex].d3d_pixel_shader == null)
            return false;

        manager.Device.ImmediateContext.PixelShader.Set(postprocess_definition[0].implementations[implIndex].d3d_pixel_shader);

        return true;
    }

    /// <summary>
    /// This member and the two after it are not supported for this tag type and throw
    /// NotSupportedException on any call.
    /// </summary>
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

    /// <summary>
    /// Builds a D3DPIXELSHADERDEF for one implementation and fills shaderPermutations with the
    /// per-stage constants. It turns the fragment, permutation and combiner data into
    /// PixelShaderPermutation objects, has PixelShaderJIT emit HLSL, and compiles that for ps_4_0.
    /// It returns false on compile errors. A NotSupportedException from an unmapped switch
    /// parameter propagates out instead.
    /// </summary>
    private bool JITPixelShader(RenderManager manager, int implIndex, out PixelShader pixelShader)
    {
        // Assigned first, so the out parameter stays null on every path that does not finish
        // compiling.
        pixelShader = null;

        D3DPIXELSHADERDEF h_def = GetPixelShaderDefinition(implIndex);
        List<PixelShaderPermutation> permutations = new List<PixelShaderPermutation>();

        // With fragments, the combiner program comes from the fragment data below instead of the
        // implementation's fixed input and output fields. Without fragments, the else branch keeps
        // the implementation's own definition and passes an empty permutation list.
        if (postprocess_definition[0].implementations[implIndex].ps_fragments.GetCount() > 0)
        {
            // The base definition here is taken from the last implementation in the list; only the
            // texture modes, input texture and dot mapping come from implIndex.
            h_def = GetPixelShaderDefinition(postprocess_definition[0].implementations.Count - 1);
            h_def.PSTextureModes = postprocess_definition[0].implementations[implIndex].ps_texture_modes;
            h_def.PSInputTexture = postprocess_definition[0].implementations[implIndex].ps_input_texture;
            h_def.PSDotMapping = postprocess_definition[0].implementations[implIndex].ps_dot_mapping;

            shader_pass_postprocess_implementation_new_block implementation = postprocess_definition[0].implementations[implIndex];
            // Nine slots: 0 to 7 hold stage constants and slot 8 the final-combiner constants.
            // Each tuple is (switch parameter index or -1, per-enum constant list or null, c0,
            // c1). The slots start as the base definition's constants and are overwritten as
            // stages are used.
            postprocess_definition[0].implementations[implIndex].shaderPermutations = new (int, List<(int, uint, uint)>, uint, uint)[9];
            for (int i = 0; i < 8; i++)
                postprocess_definition[0].implementations[implIndex].shaderPermutations[i] = (-1, null, (uint)h_def.PSConstant0[i], (uint)h_def.PSConstant1[i]);

            postprocess_definition[0].implementations[implIndex].shaderPermutations[8] = (-1, null, (uint)h_def.PSFinalCombinerConstant0, (uint)h_def.PSFinalCombinerConstant1);

            int fragment_index = postprocess_definition[0].implementations[implIndex].ps_fragments.GetIndex();
            int fragment_count = postprocess_definition[0].implementations[implIndex].ps_fragments.GetCount();
            int stage = 0;

            bool FinalCombinerUsesNormalSettings = false;
            for (int k = 0; k < fragment_count; k++)
            {
                // Records the stage where fragment k begins. An unswitched fragment may take
                // several stages and a switched one takes exactly one, so the array needs a slot
                // for every fragment.
                postprocess_definition[0].implementations[implIndex].shaderFragmentStartingStage[k] = stage;

                int permutationIndex = postprocess_definition[0].ps_fragments[fragment_index + k].permutations_index.GetIndex();
                int permutationCount = postprocess_definition[0].ps_fragments[fragment_index + k].permutations_index.GetCount();

                // A switch_parameter_index of -1 marks a fragment with no switch. Otherwise the
                // index picks an HLSL switch name; 4 and 5 are the only mapped values, and any
                // other value throws NotSupportedException out through DrawFrame.
                bool usesHLSLSwitch = postprocess_definition[0].ps_fragments[fragment_index + k].switch_parameter_index != -1;
                string hlslSwitch = "";

                if (usesHLSLSwitch)
                {
                    switch (postprocess_definition[0].ps_fragments[fragment_index + k].switch_parameter_index)
                    {
                        case 4:
                            hlslSwitch = "ShaderSpecularType";
                            break;

                        case 5:
                            hlslSwitch = "ShaderLightmapType";
                            break;

                        default:
                            throw new NotSupportedException();
                    }

                    // A switched fragment takes this one stage slot. Its empty list collects (enum
                    // index, c0, c1) for each permutation's combiner, and the slot's own c0 and c1
                    // stay 0.
                    postprocess_definition[0].implementations[implIndex].shaderPermutations[stage] =
                        (postprocess_definition[0].ps_fragments[fragment_index + k].switch_parameter_index, new List<(int, uint, uint)>(), 0, 0);
                }

                List<PixelShaderPermutationCombiner>  combiners = new List<PixelShaderPermutationCombiner>();

                // Permutations and combiners are also ranges, into the shared ps_permutations and
                // ps_combiners arrays. For an unswitched fragment, every combiner of every
                // permutation gets a stage of its own, in order.
                for (int l = 0; l < permutationCount; l++)
                {
                    int combinerIndex = postprocess_definition[0].ps_permutations[permutationIndex + l].combiners.GetIndex();
                    int combinerCount = postprocess_definition[0].ps_permutations[permutationIndex + l].combiners.GetCount();

                    for (int c = 0; c < combinerCount; c++)
                    {
                        pixel_shader_combiner_block combiner = postprocess_definition[0].ps_combiners[combinerIndex + c];

                        CombinerInputToken[] rgb_inputs, alpha_inputs;
                        PS_REGISTER rgb_input_src, alpha_input_src, input_src;
                        PS_CHANNEL rgb_input_channel, alpha_input_channel, input_channel;
                        PS_INPUTMAPPING rgb_input_mapping, alpha_input_mapping, input_mapping;
                        PS_REGISTER rgb_output_src, rgb_output_dest0, rgb_output_dest1, alpha_output_src, alpha_output_dest0, alpha_output_dest1;
                        PS_COMBINEROUTPUT rgb_output_channel;
                        PS_COMBINEROUTPUT alpha_output_channel;
                        PS_FINALCOMBINERSETTING finalCombinerSetting;

                        // Bit 0 of a permutation's flags marks that permutation's last combiner as
                        // a final combiner. That combiner becomes a FinalCombinerOutputToken
                        // instead of a pair of RGB and alpha output tokens, and it does not
                        // advance stage.
                        if ((postprocess_definition[0].ps_permutations[permutationIndex + l].flags & 1) != 0 && c == combinerCount - 1)
                        {
                            // Seven inputs: positions 0 to 3 come from rgb_input and positions 4
                            // to 6 from alpha_input, with the last one flagged true. The value 8
                            // is passed where the other branch passes a stage number; it lines up
                            // with the final-combiner slot 8 in shaderPermutations.
                            rgb_inputs = new CombinerInputToken[7];
                            for (int i = 0; i < 4; i++)
                            {
                                D3DPIXELSHADERDEF.GetCombinerInputs(combiner.rgb_input, i, out rgb_input_src, out rgb_input_channel, out rgb_input_mapping, out finalCombinerSetting);
                                rgb_inputs[i] = new CombinerInputToken(rgb_input_src, rgb_input_channel, rgb_input_mapping, false, 8);
                            }

                            for (int i = 0; i < 3; i++)
                            {
                                D3DPIXELSHADERDEF.GetCombinerInputs(combiner.alpha_input, i + 4, out alpha_input_src, out alpha_input_channel, out alpha_input_mapping, out finalCombinerSetting);
                                rgb_inputs[i + 4] = new CombinerInputToken(alpha_input_src, alpha_input_channel, alpha_input_mapping, i == 2, 8);
                            }

                            // Position 7 of alpha_input is read only for its final combiner
                            // setting; its source, channel and mapping are discarded.
                            D3DPIXELSHADERDEF.GetCombinerInputs(combiner.alpha_input, 7, out input_src, out input_channel, out input_mapping, out PS_FINALCOMBINERSETTING settingsE);
                            FinalCombinerOutputToken token = new FinalCombinerOutputToken(rgb_inputs, settingsE);

                            // The combiner's own constants replace the slot-8 defaults. Setting
                            // FinalCombinerUsesNormalSettings then keeps the final-combiner inputs
                            // copied from the base definition from being overwritten after the
                            // loop.
                            postprocess_definition[0].implementations[implIndex].shaderPermutations[8] = (-1, null, (uint)combiner.constant_color0, (uint)combiner.constant_color1);
                            combiners.Add(new PixelShaderPermutationCombiner(token));

                            FinalCombinerUsesNormalSettings = true;
                        }
                        else
                        {
                            // When h_def has the unique-C0 (or unique-C1) flag, each stage reads
                            // its own constant slot; otherwise every stage reads slot 0. At stage
                            // 2 this gives 2 with the flag and 0 without it.
                            int color_selection0 = ((h_def.GetCombinerSeparateC0() & PS_COMBINERCOUNTFLAGS.PS_COMBINERCOUNT_UNIQUE_C0) != 0) ? stage : 0;
                            int color_selection1 = ((h_def.GetCombinerSeparateC1() & PS_COMBINERCOUNTFLAGS.PS_COMBINERCOUNT_UNIQUE_C1) != 0) ? stage : 0;

                            CombinerInputToken[] inputs_rgb = new CombinerInputToken[4];
                            CombinerInputToken[] inputs_alpha = new CombinerInputToken[4];
                            for (int i = 0; i < 4; i++)
                            {
                                D3DPIXELSHADERDEF.GetCombinerInputs(combiner.rgb_input, i, out rgb_input_src, out rgb_input_channel, out rgb_input_mapping, out finalCombinerSetting);
                                inputs_rgb[i] = new CombinerInputToken(rgb_input_src, rgb_input_channel, rgb_input_mapping, false, color_selection0);
                            }
                            for (int i = 0; i < 4; i++)
                            {
                                D3DPIXELSHADERDEF.GetCombinerInputs(combiner.alpha_input, i, out alpha_input_src, out alpha_input_channel, out alpha_input_mapping, out finalCombinerSetting);
                                inputs_alpha[i] = new CombinerInputToken(alpha_input_src, alpha_input_channel, alpha_input_mapping, true, color_selection1);
                            }

                            D3DPIXELSHADERDEF.GetCombinerOutputs(combiner.rgb_output, out rgb_output_src, out rgb_output_dest0, out rgb_output_dest1, out rgb_output_channel);
                            D3DPIXELSHADERDEF.GetCombinerOutputs(combiner.alpha_output, out alpha_output_src, out alpha_output_dest0, out alpha_output_dest1, out alpha_output_channel);

                            // Both output tokens carry the same mux setting from h_def and the
                            // current stage; the alpha token is flagged true to mark it as the
                            // alpha half.
                            CombinerOutputToken rgb_token = new CombinerOutputToken(rgb_output_src, rgb_output_dest0, rgb_output_dest1, rgb_output_channel, inputs_rgb, false, h_def.GetCombinerMux(), stage);
                            CombinerOutputToken alpha_token = new CombinerOutputToken(alpha_output_src, alpha_output_dest0, alpha_output_dest1, alpha_output_channel, inputs_alpha, true, h_def.GetCombinerMux(), stage);

                            // enum_index is passed boxed as an object. For a switched fragment,
                            // the same value keys this combiner's entry in the constant list
                            // below.
                            combiners.Add(new PixelShaderPermutationCombiner(stage, rgb_token, alpha_token, (object)postprocess_definition[0].ps_permutations[permutationIndex + l].enum_index));

                            // An unswitched combiner gets a fresh stage: its constants go to the
                            // current slot and stage advances, so two combiners fill two slots. A
                            // switched combiner adds (enum index, c0, c1) to the shared slot's
                            // list instead, so three permutations of one combiner each leave three
                            // entries. Stage indices above 8 are out of range for the nine-slot
                            // array.
                            if (!usesHLSLSwitch)
                            {
                                postprocess_definition[0].implementations[implIndex].shaderPermutations[stage] = (-1, null, (uint)combiner.constant_color0, (uint)combiner.constant_color1);
                                stage++;
                            }
                            else
                            {
                                postprocess_definition[0].implementations[implIndex].shaderPermutations[stage].Item2.Add(((int, uint, uint))((int)postprocess_definition[0].ps_permutations[permutationIndex + l].enum_index, (uint)combiner.constant_color0, (uint)combiner.constant_color1));
                            }
                        }
                    }
                }

                // A switched fragment uses exactly one stage, however many permutations it holds.
                if (usesHLSLSwitch)
                    stage++;

                // The stage passed in is the running total after this fragment, not the number of
                // stages the fragment itself used.
                permutations.Add(new PixelShaderPermutation(combiners.ToArray(), stage, usesHLSLSwitch, hlslSwitch));
            }

            // The combiner count is rebuilt from the number of stages actually used, ORed into
            // fixed upper bits: three stages give 0x11103.
            h_def.PSCombinerCount = 0x11100 | stage;

            // If no fragment supplied a final combiner, the final-combiner inputs copied from the
            // base definition are replaced with fixed values.
            if (!FinalCombinerUsesNormalSettings)
            {
                h_def.PSFinalCombinerInputsABCD = 12;

                h_def.PSFinalCombinerInputsEFG = 0x2000;
            }
        }
        else
        {
            // Without fragments, the constants come straight from this implementation's per-stage
            // fields, and h_def stays the implIndex definition fetched at the top.
            shader_pass_postprocess_implementation_new_block definition = postprocess_definition[0].implementations[implIndex];

            postprocess_definition[0].implementations[implIndex].shaderPermutations = 
                [
                    (-1, null, (uint)definition.ps_constant_c0_stage_0, (uint)definition.ps_constant_c1_stage_0),
                    (-1, null, (uint)definition.ps_constant_c0_stage_1, (uint)definition.ps_constant_c1_stage_1),
                    (-1, null, (uint)definition.ps_constant_c0_stage_2, (uint)definition.ps_constant_c1_stage_2),
                    (-1, null, (uint)definition.ps_constant_c0_stage_3, (uint)definition.ps_constant_c1_stage_3),
                    (-1, null, (uint)definition.ps_constant_c0_stage_4, (uint)definition.ps_constant_c1_stage_4),
                    (-1, null, (uint)definition.ps_constant_c0_stage_5, (uint)definition.ps_constant_c1_stage_5),
                    (-1, null, (uint)definition.ps_constant_c0_stage_6, (uint)definition.ps_constant_c1_stage_6),
                    (-1, null, (uint)definition.ps_constant_c0_stage_7, (uint)definition.ps_constant_c1_stage_7),
                    (-1, null, (uint)definition.ps_final_combiner_constant_0, (uint)definition.ps_final_combiner_constant_1),
                ];
        }

        // Include files resolve from a Shaders folder next to the running assembly. The generated
        // code has the render state's extra statements added and is compiled with entry point main
        // for ps_4_0.
        string root = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        ShaderIncludeResolver includeResolver = new ShaderIncludeResolver(root + "\\Shaders");

        byte[] code = PixelShaderJIT.JITShaderCode(GetFullTagPath(), h_def, 
            postprocess_definition[0].implementations[implIndex].shaderRenderState.GetAdditionalShaderStatements(), 
            permutations.ToArray());
        // The debug name combines the tag file name and the index: a path ending in
        // water.shader_pass at index 2 gives water_2.
        string name = string.Format("{0}_{1}", Path.GetFileNameWithoutExtension(GetFullTagPath()), implIndex);

        CompilationResult result = ShaderBytecode.Compile(code, "main", "ps_4_0", SharpDX.D3DCompiler.ShaderFlags.Debug,
            SharpDX.D3DCompiler.EffectFlags.None, null, includeResolver, name);
        // On compile errors the message is logged and Debug.Assert(false) halts debug builds. The
        // false result then sends DrawFrame on to the fallback .psh file.
        if (result.HasErrors)
        {
            DebugLog.WriteLine(DebugLogLevel.Error, string.Format("Failed to jit pixel shader implementation '{0}' for '{1}':",
                implIndex, GetFullTagPath()));
            DebugLog.WriteLine(DebugLogLevel.Error, result.Message);

            Debug.Assert(false);
            return false;
        }

        // A non-null message without errors means the compiler issued warnings. They are logged at
        // debug level and the shader is still created.
        if (result.Message != null)
        {
            DebugLog.WriteLine(DebugLogLevel.Warning, string.Format("Pixel shader implementation '{0}' for '{1}' compiled with warnings, see debug messages",
                new object[] { implIndex, GetFullTagPath() }));
            DebugLog.WriteLine(DebugLogLevel.Debug, result.Message);
        }

        pixelShader = new PixelShader(manager.Device, result.Bytecode, null);
        pixelShader.DebugName = name;
        return true;
    }

    /// <summary>
    /// Compiles a hand-written HLSL file named after the tag and implementation index and placed
    /// beside the running assembly: with TagFilePath shaders\water and index 1 the file is
    /// root\shaders\water_1.psh. It uses the same ps_4_0 target, entry point and include folder as
    /// the JIT path. It returns false with pixelShader null when the file is missing or fails to
    /// compile, and it sets no DebugName.
    /// </summary>
    private bool CompileFallbackShader(RenderManager manager, int implIndex, out PixelShader pixelShader)
    {
        pixelShader = null;

        string root = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        if (!File.Exists(root + String.Format("\\{0}_{1}.psh", TagFilePath, implIndex)))
        {
            DebugLog.WriteLine(DebugLogLevel.Error, "Pixel shader '" + GetFullTagPath() + "' not supported");
            return false;
        }

        ShaderIncludeResolver includeResolver = new ShaderIncludeResolver(root + "\\Shaders");

        CompilationResult result = ShaderBytecode.CompileFromFile
            (root + String.Format("\\{0}_{1}.psh", TagFilePath, implIndex),
            "main", "ps_4_0", SharpDX.D3DCompiler.ShaderFlags.Debug,
            SharpDX.D3DCompiler.EffectFlags.None, null, includeResolver);
        // Errors are handled as in JITPixelShader, including the debug assertion; a false result
        // makes DrawFrame log the failure and give up on this implementation.
        if (result.HasErrors)
        {
            DebugLog.WriteLine(DebugLogLevel.Error, string.Format("Failed to jit pixel shader implementation '{0}' for '{1}':",
                implIndex, GetFullTagPath()));
            DebugLog.WriteLine(DebugLogLevel.Error, result.Message);

            Debug.Assert(false);

            return false;
        }

        if (result.Message != null)
        {
            DebugLog.WriteLine(DebugLogLevel.Warning, string.Format("Pixel shader implementation '{0}' for '{1}' compiled with warnings, see debug messages",
                new object[] { implIndex, GetFullTagPath() }));
            DebugLog.WriteLine(DebugLogLevel.Debug, result.Message);
        }

        pixelShader = new PixelShader(manager.Device, result.Bytecode, null);
        return true;
    }

    /// <summary>
    /// Replays a range of the shared render_states array into one implementation's
    /// shaderRenderState. Entries run in order, so a later entry for the same state overwrites an
    /// earlier one. The alpha-test cases and the blend colour raise no Create flag, so they never
    /// create a D3D11 state object by themselves. Unknown state types only log a warning, while an
    /// unmapped blend operation or blend factor throws NotSupportedException.
    /// </summary>
    private void SetupRenderStates(int implIndex, int renderStateIndex, int renderStateCount)
    {
        for (int i = 0; i < renderStateCount; i++)
        {
            render_state_block block = postprocess_definition[0].render_states[renderStateIndex + i];

            switch ((D3DRENDERSTATETYPE)block.state_index)
            {
                case D3DRENDERSTATETYPE.D3DRS_ALPHATESTENABLE:
                    postprocess_definition[0].implementations[implIndex].shaderRenderState.AlphaTestEnabled = block.state_value != 0;
                    break;

                case D3DRENDERSTATETYPE.D3DRS_ALPHAFUNC:
                    // The stored value is offset by 512, so 515 becomes 3.
                    postprocess_definition[0].implementations[implIndex].shaderRenderState.AlphaTestComparison = block.state_value - 512;
                    break;

                case D3DRENDERSTATETYPE.D3DRS_ALPHAREF:
                    // The 0..255 reference value is scaled to 0..1: 128 gives about 0.502.
                    postprocess_definition[0].implementations[implIndex].shaderRenderState.AlphaTestReferenceValue = ((float)block.state_value / 255.0f);
                    break;

                case D3DRENDERSTATETYPE.D3DRS_ZWRITEENABLE:
                    postprocess_definition[0].implementations[implIndex].shaderRenderState.ZWriteEnabled = block.state_value != 0;
                    postprocess_definition[0].implementations[implIndex].shaderRenderState.CreateDepthStencilState = true;
                    break;

                case D3DRENDERSTATETYPE.D3DRS_PS_MAX:
                    // The value is offset by 512 and then shifted up by one into the Comparison
                    // enum, so 515 becomes 4. Any entry of this type forces a depth-stencil
                    // object.
                    postprocess_definition[0].implementations[implIndex].shaderRenderState.ZFunc = (Comparison)(block.state_value - 512 + 1);
                    postprocess_definition[0].implementations[implIndex].shaderRenderState.CreateDepthStencilState = true;
                    break;

                case D3DRENDERSTATETYPE.D3DRS_CULLMODE:
                    // 0 turns culling off. Other values are rebased from 2304 onto CullMode
                    // starting at 2, so 2304 gives 2 and 2305 gives 3.
                    if (block.state_value == 0)
                        postprocess_definition[0].implementations[implIndex].shaderRenderState.CullMode = CullMode.None;
                    else
                        postprocess_definition[0].implementations[implIndex].shaderRenderState.CullMode = (CullMode)(block.state_value - 2304 + 2);
                    postprocess_definition[0].implementations[implIndex].shaderRenderState.CreateRasterizerState = true;
                    break;

                case D3DRENDERSTATETYPE.D3DRS_FRONTFACE:
                    // Only 2305 selects counter-clockwise front faces; every other value,
                    // including 0, leaves FrontCCW false.
                    postprocess_definition[0].implementations[implIndex].shaderRenderState.FrontCCW = block.state_value == 2305;
                    postprocess_definition[0].implementations[implIndex].shaderRenderState.CreateRasterizerState = true;
                    break;

                // A value of 0 disables blending without raising CreateBlendState, so by itself it
                // keeps the manager's default blend state in use. A non-zero value requests a
                // blend object.
                case D3DRENDERSTATETYPE.D3DRS_ALPHABLENDENABLE:
                    postprocess_definition[0].implementations[implIndex].shaderRenderState.AlphaBlendEnabled = block.state_value != 0;
                    if (block.state_value != 0)
                        postprocess_definition[0].implementations[implIndex].shaderRenderState.CreateBlendState = true;
                    break;

                case D3DRENDERSTATETYPE.D3DRS_COLORWRITEENABLE:
                    // The flags are cleared first. Bit j is then set when bit j*8 of the value,
                    // the low bit of byte j, is set, so 0x01000101 sets bits 0, 1 and 3 and gives
                    // 0xB.
                    postprocess_definition[0].implementations[implIndex].shaderRenderState.ColorWriteFlags = 0;
                    for (int j = 0; j < 4; j++)
                    {
                        if ((block.state_value & (1 << (j * 8))) != 0)
                            postprocess_definition[0].implementations[implIndex].shaderRenderState.ColorWriteFlags |= (ColorWriteMaskFlags)(byte)(1 << j);
                    }
                    postprocess_definition[0].implementations[implIndex].shaderRenderState.CreateBlendState = true;
                    break;

                case D3DRENDERSTATETYPE.D3DRS_BLENDOP:
                    // The five standard operations map one to one. Any other value throws
                    // NotSupportedException, which aborts InitializeGraphics.
                    switch ((D3DBLENDOP)block.state_value)
                    {
                        case D3DBLENDOP.D3DBLENDOP_ADD:
                            postprocess_definition[0].implementations[implIndex].shaderRenderState.BlendOp = BlendOperation.Add;
                            break;

                        case D3DBLENDOP.D3DBLENDOP_SUBTRACT:
                            postprocess_definition[0].implementations[implIndex].shaderRenderState.BlendOp = BlendOperation.Subtract;
                            break;

                        case D3DBLENDOP.D3DBLENDOP_REVSUBTRACT:
                            postprocess_definition[0].implementations[implIndex].shaderRenderState.BlendOp = BlendOperation.ReverseSubtract;
                            break;

                        case D3DBLENDOP.D3DBLENDOP_MIN:
                            postprocess_definition[0].implementations[implIndex].shaderRenderState.BlendOp = BlendOperation.Minimum;
                            break;

                        case D3DBLENDOP.D3DBLENDOP_MAX:
                            postprocess_definition[0].implementations[implIndex].shaderRenderState.BlendOp = BlendOperation.Maximum;
                            break;

                        default:
                            throw new NotSupportedException("Blend operation uses unsupported xbox extension");
                    }
                    postprocess_definition[0].implementations[implIndex].shaderRenderState.CreateBlendState = true;
                    break;

                case D3DRENDERSTATETYPE.D3DRS_SRCBLEND:
                    // Translated by D3D11BlendOptionFromD3D9, which throws for any value it does
                    // not map.
                    postprocess_definition[0].implementations[implIndex].shaderRenderState.SourceBlend = D3D11BlendOptionFromD3D9((D3DBLEND)block.state_value);
                    postprocess_definition[0].implementations[implIndex].shaderRenderState.CreateBlendState = true;
                    break;

                case D3DRENDERSTATETYPE.D3DRS_DESTBLEND:
                    postprocess_definition[0].implementations[implIndex].shaderRenderState.DestinationBlend = D3D11BlendOptionFromD3D9((D3DBLEND)block.state_value);
                    postprocess_definition[0].implementations[implIndex].shaderRenderState.CreateBlendState = true;
                    break;

                case D3DRENDERSTATETYPE.D3DRS_BLENDCOLOR:
                    // Unpacks a 32-bit ARGB value: bits 16-23 are red, 8-15 green, 0-7 blue and
                    // 24-31 alpha, each divided by 255. 0x80FF0000 gives red 1, green 0, blue 0
                    // and alpha about 0.502. No Create flag is raised, so DrawFrame applies this
                    // colour only when another entry produced a blend state.
                    postprocess_definition[0].implementations[implIndex].shaderRenderState.BlendColor = new RawColor4(((block.state_value >> 16) & 0xFF) / 255.0f,
                        ((block.state_value >> 8) & 0xFF) / 255.0f, (block.state_value & 0xFF) / 255.0f, ((block.state_value >> 24) & 0xFF) / 255.0f);
                    break;

                default:
                    // Unhandled types are logged with their absolute position in the shared array
                    // and are otherwise ignored.
                    DebugLog.WriteLine(DebugLogLevel.Warning,             string.Format("Shader pass '{0}' render state {1} uses unsupported render state type: {2}",
                    GetFullTagPath(), renderStateIndex + i, (D3DRENDERSTATETYPE)block.state_index));
                    break;
            }
        }
    }

    /// <summary>
    /// Copies one implementation's raw combiner fields into a new D3DPIXELSHADERDEF, filling each
    /// eight-entry input, output and constant array by stage index. JITPixelShader later assigns to
    /// fields of the returned definition; those assignments do not change the tag's fields.
    /// </summary>
    public D3DPIXELSHADERDEF GetPixelShaderDefinition(int implementationIndex)
    {
        D3DPIXELSHADERDEF def = new D3DPIXELSHADERDEF();

        def.PSAlphaInputs[0] = postprocess_definition[0].implementations[implementationIndex].ps_alpha_inputs_0;
        def.PSAlphaInputs[1] = postprocess_definition[0].implementations[implementationIndex].ps_alpha_inputs_1;
        def.PSAlphaInputs[2] = postprocess_definition[0].implementations[implementationIndex].ps_alpha_inputs_2;
        def.PSAlphaInputs[3] = postprocess_definition[0].implementations[implementationIndex].ps_alpha_inputs_3;
        def.PSAlphaInputs[4] = postprocess_definition[0].implementations[implementationIndex].ps_alpha_inputs_4;
        def.PSAlphaInputs[5] = postprocess_definition[0].implementations[implementationIndex].ps_alpha_inputs_5;
        def.PSAlphaInputs[6] = postprocess_definition[0].implementations[implementationIndex].ps_alpha_inputs_6;
        def.PSAlphaInputs[7] = postprocess_definition[0].implementations[implementationIndex].ps_alpha_inputs_7;
        def.PSFinalCombinerInputsABCD = postprocess_definition[0].implementations[implementationIndex].ps_final_combiner_inputs_abcd;
        def.PSFinalCombinerInputsEFG = postprocess_definition[0].implementations[implementationIndex].ps_final_combiner_inputs_efg;
        def.PSConstant0[0] = postprocess_definition[0].implementations[implementationIndex].ps_constant_c0_stage_0;
        def.PSConstant0[1] = postprocess_definition[0].implementations[implementationIndex].ps_constant_c0_stage_1;
        def.PSConstant0[2] = postprocess_definition[0].implementations[implementationIndex].ps_constant_c0_stage_2;
        def.PSConstant0[3] = postprocess_definition[0].implementations[implementationIndex].ps_constant_c0_stage_3;
        def.PSConstant0[4] = postprocess_definition[0].implementations[implementationIndex].ps_constant_c0_stage_4;
        def.PSConstant0[5] = postprocess_definition[0].implementations[implementationIndex].ps_constant_c0_stage_5;
        def.PSConstant0[6] = postprocess_definition[0].implementations[implementationIndex].ps_constant_c0_stage_6;
        def.PSConstant0[7] = postprocess_definition[0].implementations[implementationIndex].ps_constant_c0_stage_7;
        def.PSConstant1[0] = postprocess_definition[0].implementations[implementationIndex].ps_constant_c1_stage_0;
        def.PSConstant1[1] = postprocess_definition[0].implementations[implementationIndex].ps_constant_c1_stage_1;
        def.PSConstant1[2] = postprocess_definition[0].implementations[implementationIndex].ps_constant_c1_stage_2;
        def.PSConstant1[3] = postprocess_definition[0].implementations[implementationIndex].ps_constant_c1_stage_3;
        def.PSConstant1[4] = postprocess_definition[0].implementations[implementationIndex].ps_constant_c1_stage_4;
        def.PSConstant1[5] = postprocess_definition[0].implementations[implementationIndex].ps_constant_c1_stage_5;
        def.PSConstant1[6] = postprocess_definition[0].implementations[implementationIndex].ps_constant_c1_stage_6;
        def.PSConstant1[7] = postprocess_definition[0].implementations[implementationIndex].ps_constant_c1_stage_7;
        def.PSAlphaOutputs[0] = postprocess_definition[0].implementations[implementationIndex].ps_alpha_outputs_0;
        def.PSAlphaOutputs[1] = postprocess_definition[0].implementations[implementationIndex].ps_alpha_outputs_1;
        def.PSAlphaOutputs[2] = postprocess_definition[0].implementations[implementationIndex].ps_alpha_outputs_2;
        def.PSAlphaOutputs[3] = postprocess_definition[0].implementations[implementationIndex].ps_alpha_outputs_3;
        def.PSAlphaOutputs[4] = postprocess_definition[0].implementations[implementationIndex].ps_alpha_outputs_4;
        def.PSAlphaOutputs[5] = postprocess_definition[0].implementations[implementationIndex].ps_alpha_outputs_5;
        def.PSAlphaOutputs[6] = postprocess_definition[0].implementations[implementationIndex].ps_alpha_outputs_6;
        def.PSAlphaOutputs[7] = postprocess_definition[0].implementations[implementationIndex].ps_alpha_outputs_7;
        def.PSRGBInputs[0] = postprocess_definition[0].implementations[implementationIndex].ps_rgb_inputs_0;
        def.PSRGBInputs[1] = postprocess_definition[0].implementations[implementationIndex].ps_rgb_inputs_1;
        def.PSRGBInputs[2] = postprocess_definition[0].implementations[implementationIndex].ps_rgb_inputs_2;
        def.PSRGBInputs[3] = postprocess_definition[0].implementations[implementationIndex].ps_rgb_inputs_3;
        def.PSRGBInputs[4] = postprocess_definition[0].implementations[implementationIndex].ps_rgb_inputs_4;
        def.PSRGBInputs[5] = postprocess_definition[0].implementations[implementationIndex].ps_rgb_inputs_5;
        def.PSRGBInputs[6] = postprocess_definition[0].implementations[implementationIndex].ps_rgb_inputs_6;
        def.PSRGBInputs[7] = postprocess_definition[0].implementations[implementationIndex].ps_rgb_inputs_7;
        def.PSCompareMode = postprocess_definition[0].implementations[implementationIndex].ps_compare_mode;
        def.PSFinalCombinerConstant0 = postprocess_definition[0].implementations[implementationIndex].ps_final_combiner_constant_0;
        def.PSFinalCombinerConstant1 = postprocess_definition[0].implementations[implementationIndex].ps_final_combiner_constant_1;
        def.PSRGBOutputs[0] = postprocess_definition[0].implementations[implementationIndex].ps_rgb_outputs_0;
        def.PSRGBOutputs[1] = postprocess_definition[0].implementations[implementationIndex].ps_rgb_outputs_1;
        def.PSRGBOutputs[2] = postprocess_definition[0].implementations[implementationIndex].ps_rgb_outputs_2;
        def.PSRGBOutputs[3] = postprocess_definition[0].implementations[implementationIndex].ps_rgb_outputs_3;
        def.PSRGBOutputs[4] = postprocess_definition[0].implementations[implementationIndex].ps_rgb_outputs_4;
        def.PSRGBOutputs[5] = postprocess_definition[0].implementations[implementationIndex].ps_rgb_outputs_5;
        def.PSRGBOutputs[6] = postprocess_definition[0].implementations[implementationIndex].ps_rgb_outputs_6;
        def.PSRGBOutputs[7] = postprocess_definition[0].implementations[implementationIndex].ps_rgb_outputs_7;
        def.PSCombinerCount = postprocess_definition[0].implementations[implementationIndex].ps_combiner_count;
        def.PSTextureModes = postprocess_definition[0].implementations[implementationIndex].ps_texture_modes;
        def.PSDotMapping = postprocess_definition[0].implementations[implementationIndex].ps_dot_mapping;
        def.PSInputTexture = postprocess_definition[0].implementations[implementationIndex].ps_input_texture;
        def.PSC0Mapping = postprocess_definition[0].implementations[implementationIndex].ps_c0_mapping;
        def.PSC1Mapping = postprocess_definition[0].implementations[implementationIndex].ps_c1_mapping;
        def.PSFinalCombinerConstants = postprocess_definition[0].implementations[implementationIndex].ps_final_combiner_constants;

        return def;
    }

    /// <summary>
    /// Linear scan of FilterLookupTable in which the first row matching all three types wins. If no
    /// row matches, it returns (Filter)(-1) as a not-found sentinel that callers must test for;
    /// InitializeGraphics replaces it with MinMagMipLinear.
    /// </summary>
    public static Filter GetD3D11FilterFromD3D8(D3DTEXTUREFILTERTYPE minFilter, D3DTEXTUREFILTERTYPE magFilter, D3DTEXTUREFILTERTYPE mipFilter)
    {
        for (int i = 0; i < FilterLookupTable.Length; i++)
        {
            if (FilterLookupTable[i].min == minFilter && FilterLookupTable[i].mag == magFilter && FilterLookupTable[i].mip == mipFilter)
                return FilterLookupTable[i].filter;
        }

        return (Filter)(-1);
    }

    /// <summary>
    /// Maps legacy blend factors one to one onto Direct3D 11 BlendOption. The constant-colour pair
    /// becomes BlendFactor and InverseBlendFactor, which DrawFrame feeds from the stored blend
    /// colour. Any other value throws NotSupportedException.
    /// </summary>
    public static BlendOption D3D11BlendOptionFromD3D9(D3DBLEND blend)
    {
        switch (blend)
        {
            case D3DBLEND.D3DBLEND_ZERO:
                return BlendOption.Zero;
            case D3DBLEND.D3DBLEND_ONE:
                return BlendOption.One;
            case D3DBLEND.D3DBLEND_SRCCOLOR:
                return BlendOption.SourceColor;
            case D3DBLEND.D3DBLEND_INVSRCCOLOR:
                return BlendOption.InverseSourceColor;
            case D3DBLEND.D3DBLEND_SRCALPHA:
                return BlendOption.SourceAlpha;
            case D3DBLEND.D3DBLEND_INVSRCALPHA:
                return BlendOption.InverseSourceAlpha;
            case D3DBLEND.D3DBLEND_DESTALPHA:
                return BlendOption.DestinationAlpha;
            case D3DBLEND.D3DBLEND_INVDESTALPHA:
                return BlendOption.InverseDestinationAlpha;
            case D3DBLEND.D3DBLEND_DESTCOLOR:
                return BlendOption.DestinationColor;
            case D3DBLEND.D3DBLEND_INVDESTCOLOR:
                return BlendOption.InverseDestinationColor;
            case D3DBLEND.D3DBLEND_SRCALPHASAT:
                return BlendOption.SourceAlphaSaturate;
            case D3DBLEND.D3DBLEND_CONSTANTCOLOR:
                return BlendOption.BlendFactor;
            case D3DBLEND.D3DBLEND_INVCONSTANTCOLOR:
                return BlendOption.InverseBlendFactor;
            default:
                throw new NotSupportedException("Blend option not supported");
        }
    }
}
