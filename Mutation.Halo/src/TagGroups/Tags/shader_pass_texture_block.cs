/*
 * Describes one texture stage inside a shader pass: where its texture comes from (an external or
 * global source, or a string_id parameter), how it is sampled (mode and dot mapping) and which
 * input stage feeds it. Sampler settings are split into five child block lists for address,
 * filter, kill, misc and constant state. The three selectors are Int16 enums with explicit values,
 * and each one defaults to numeric 0, so a new stage starts as source none, mode 2D and dot
 * mapping zero to one. Four two-byte padding arrays sit between the scalar fields and the child
 * lists, and one of them is marked Skip instead of Padding.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Mutation.Halo.TagGroups.Tags;

[TagBlockDefinition(0x3C, 0xB8, 0x50, 0x0, 0x4, 0x8)]
public class shader_pass_texture_block
    {
    /// <summary>
    /// Values are explicit, so the UNUSED entries hold 2, 4, 7 and 12 in place: a stored 7 still
    /// reads back as unused2, and global_target_shadow stays 8.
    /// </summary>
    public enum e_source_extern : Int16
        {
        [EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")] none = 0,
        [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL vector-normalization", "", "", "")] global_vector_normalization = 1,
        [EditorMarkUp(EditorMarkUpFlags.None, "UNUSED", "", "", "")] unused = 2,
        [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL target texaccum", "", "", "")] global_target_texaccum = 3,
        /// <summary>
        /// The UNUSED label repeats, so the member names add digits, unused1 through unused3, to
        /// stay distinct.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "UNUSED", "", "", "")] unused1 = 4,
        [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL target framebuffer", "", "", "")] global_target_framebuffer = 5,
        [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL target z", "", "", "")] global_target_z = 6,
        [EditorMarkUp(EditorMarkUpFlags.None, "UNUSED", "", "", "")] unused2 = 7,
        [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL target shadow", "", "", "")] global_target_shadow = 8,
        [EditorMarkUp(EditorMarkUpFlags.None, "LIGHT falloff", "", "", "")] light_falloff = 9,
        [EditorMarkUp(EditorMarkUpFlags.None, "LIGHT gel", "", "", "")] light_gel = 10,
        [EditorMarkUp(EditorMarkUpFlags.None, "LIGHTMAP", "", "", "")] lightmap = 11,
        [EditorMarkUp(EditorMarkUpFlags.None, "UNUSED", "", "", "")] unused3 = 12,
        [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL shadow buffer", "", "", "")] global_shadow_buffer = 13,
        [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL gradient separate", "", "", "")] global_gradient_separate = 14,
        [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL gradient product", "", "", "")] global_gradient_product = 15,
        [EditorMarkUp(EditorMarkUpFlags.None, "HUD bitmap", "", "", "")] hud_bitmap = 16,
        [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL active camo", "", "", "")] global_active_camo = 17,
        [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL texture camera", "", "", "")] global_texture_camera = 18,
        [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL water reflection", "", "", "")] global_water_reflection = 19,
        [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL water refraction", "", "", "")] global_water_refraction = 20,
        [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL aux1", "", "", "")] global_aux1 = 21,
        [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL aux2", "", "", "")] global_aux2 = 22,
        [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL particle distortion", "", "", "")] global_particle_distortion = 23,
        [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL convolution1", "", "", "")] global_convolution1 = 24,
        [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL convolution2", "", "", "")] global_convolution2 = 25,
        [EditorMarkUp(EditorMarkUpFlags.None, "SHADER active camo bump", "", "", "")] shader_active_camo_bump = 26,
        /// <summary>
        /// 27 is the highest source; any larger stored value has no named member.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "FIRST-PERSON scope", "", "", "")] first_person_scope = 27
        }
    /// <summary>
    /// Defaults to (e_source_extern)0, which is none.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "source extern", "", "", "")]
    public e_source_extern source_extern = (e_source_extern)0;
    /// <summary>
    /// Here none is the last value, 18, not 0; the mode field's default of 0 is 2D.
    /// </summary>
    public enum e_mode : Int16
        {
        /// <summary>
        /// C# identifiers cannot start with a digit, so 2D becomes _2d and 3D becomes _3d.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "2D", "", "", "")] _2d = 0,
        [EditorMarkUp(EditorMarkUpFlags.None, "3D", "", "", "")] _3d = 1,
        [EditorMarkUp(EditorMarkUpFlags.None, "cube map", "", "", "")] cube_map = 2,
        [EditorMarkUp(EditorMarkUpFlags.None, "passthrough", "", "", "")] passthrough = 3,
        [EditorMarkUp(EditorMarkUpFlags.None, "texkill", "", "", "")] texkill = 4,
        [EditorMarkUp(EditorMarkUpFlags.None, "2D dependent AR", "", "", "")] _2d_dependent_ar = 5,
        [EditorMarkUp(EditorMarkUpFlags.None, "2D dependent GB", "", "", "")] _2d_dependent_gb = 6,
        [EditorMarkUp(EditorMarkUpFlags.None, "2D bumpenv", "", "", "")] _2d_bumpenv = 7,
        [EditorMarkUp(EditorMarkUpFlags.None, "2D bumpenv luminance", "", "", "")] _2d_bumpenv_luminance = 8,
        [EditorMarkUp(EditorMarkUpFlags.None, "3D BRDF", "", "", "")] _3d_brdf = 9,
        [EditorMarkUp(EditorMarkUpFlags.None, "dot product", "", "", "")] dot_product = 10,
        [EditorMarkUp(EditorMarkUpFlags.None, "dot product 2D", "", "", "")] dot_product_2d = 11,
        [EditorMarkUp(EditorMarkUpFlags.None, "dot product 3D", "", "", "")] dot_product_3d = 12,
        [EditorMarkUp(EditorMarkUpFlags.None, "dot product cube map", "", "", "")] dot_product_cube_map = 13,
        [EditorMarkUp(EditorMarkUpFlags.None, "dot product ZW", "", "", "")] dot_product_zw = 14,
        [EditorMarkUp(EditorMarkUpFlags.None, "dot reflect diffuse", "", "", "")] dot_reflect_diffuse = 15,
        [EditorMarkUp(EditorMarkUpFlags.None, "dot reflect specular", "", "", "")] dot_reflect_specular = 16,
        [EditorMarkUp(EditorMarkUpFlags.None, "dot reflect specular const", "", "", "")] dot_reflect_specular_const = 17,
        [EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")] none = 18
        }
    [EditorMarkUp(EditorMarkUpFlags.None, "mode", "", "", "")]
    public e_mode mode = (e_mode)0;
    /// <summary>
    /// The HILO mappings repeat the first four in the same order, each 4 higher: zero to one 0 and
    /// HILO zero to one 4, signed GL 2 and HILO signed hemisphere GL 6.
    /// </summary>
    public enum e_dot_mapping : Int16
        {
        [EditorMarkUp(EditorMarkUpFlags.None, "zero to one", "", "", "")] zero_to_one = 0,
        [EditorMarkUp(EditorMarkUpFlags.None, "signed D3D", "", "", "")] signed_d3d = 1,
        [EditorMarkUp(EditorMarkUpFlags.None, "signed GL", "", "", "")] signed_gl = 2,
        [EditorMarkUp(EditorMarkUpFlags.None, "signed NV", "", "", "")] signed_nv = 3,
        [EditorMarkUp(EditorMarkUpFlags.None, "HILO zero to one", "", "", "")] hilo_zero_to_one = 4,
        [EditorMarkUp(EditorMarkUpFlags.None, "HILO signed hemisphere D3D", "", "", "")] hilo_signed_hemisphere_d3d = 5,
        [EditorMarkUp(EditorMarkUpFlags.None, "HILO signed hemisphere GL", "", "", "")] hilo_signed_hemisphere_gl = 6,
        [EditorMarkUp(EditorMarkUpFlags.None, "HILO signed hemisphere NV", "", "", "")] hilo_signed_hemisphere_nv = 7,
        }
    /// <summary>
    /// Defaults to 0, which is zero to one.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "dot mapping", "", "", "")]
    public e_dot_mapping dot_mapping = (e_dot_mapping)0;
    /// <summary>
    /// The markup's third argument gives [0,3] as the range for the editor; this class stores any
    /// Int16 it is given, from -32768 to 32767.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "input stage", "[0,3]", "", "")] public Int16 input_stage = 0;
    /// <summary>
    /// Names the source by string_id and starts as the value cast from 0.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "source parameter", "", "", "")] public string_id source_parameter = (string_id)0;
    [Padding(PaddingType.Padding, 0x2)] public byte[] _padding0 = new byte[0x2];
    /// <summary>
    /// Marked Skip, unlike the Padding arrays on either side, though it is also two bytes.
    /// </summary>
    [Padding(PaddingType.Skip, 0x2)] public byte[] _padding1 = new byte[0x2];
    [Padding(PaddingType.Padding, 0x2)] public byte[] _padding2 = new byte[0x2];
    [Padding(PaddingType.Padding, 0x2)] public byte[] _padding3 = new byte[0x2];
    /// <summary>
    /// Per-texture sampler state; each of these five lists starts as a new instance for every
    /// stage.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "address state", "", "", "")] public tag_block<shader_texture_state_address_state_block> address_state = new tag_block<shader_texture_state_address_state_block>();
    [EditorMarkUp(EditorMarkUpFlags.None, "filter state", "", "", "")] public tag_block<shader_texture_state_filter_state_block> filter_state = new tag_block<shader_texture_state_filter_state_block>();
    [EditorMarkUp(EditorMarkUpFlags.None, "kill state", "", "", "")] public tag_block<shader_texture_state_kill_state_block> kill_state = new tag_block<shader_texture_state_kill_state_block>();
    [EditorMarkUp(EditorMarkUpFlags.None, "misc state", "", "", "")] public tag_block<shader_texture_state_misc_state_block> misc_state = new tag_block<shader_texture_state_misc_state_block>();
    [EditorMarkUp(EditorMarkUpFlags.None, "constants", "", "", "")] public tag_block<shader_texture_state_constant_block> constants = new tag_block<shader_texture_state_constant_block>();
    }
