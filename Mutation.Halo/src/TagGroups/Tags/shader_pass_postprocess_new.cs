/*
 * Declares the layout of a post-processing shader pass as plain classes. Field order, field types
 * and padding arrays give each record its shape, and each EditorMarkUp attribute supplies the
 * label the editor shows for a field or enum option. The texture, texture-state, extern, constant
 * and permutation blocks are small fixed records. shader_pass_postprocess_implementation_block
 * ties the larger pieces together: GPU state structs, a vertex shader reference, three extern
 * lists and four pixel shader lists. No type has methods or shared state, so the declared order,
 * widths and enum backing types are what must be kept when changing it.
 */
using System;
using System.Linq;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// The four one-byte fields, including the byte-backed enum, add up to 4 bytes. That matches
    /// the figure that opens the TagBlockDefinition arguments, so widening or reordering a field
    /// breaks that agreement.
    /// </summary>
    [TagBlockDefinition(4, 4, 4, 0, 4, 1024)]
    public class shader_pass_postprocess_texture_new_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "bitmap parameter index", "", "", "")]
        public byte bitmap_parameter_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "bitmap extern index", "", "", "")]
        public e_bitmap_extern_index bitmap_extern_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "texture stage index", "", "", "")]
        public byte texture_stage_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public byte flags;
        /// <summary>
        /// Backed by byte so every option fits the one-byte slot. The values run unbroken from 0 to
        /// 27, and the UNUSED entries hold their numbers so that later options, such as FIRST
        /// PERSON: Scope at 27, keep their values.
        /// </summary>
        public enum e_bitmap_extern_index : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "None", "", "", "")]
            none = 0,

            [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL: Vector Normalization", "", "", "")]
            global__vector_normalization = 1,

            /// <summary>
            /// Each UNUSED entry needs its own C# name, hence unused, unused1, unused2 and unused3,
            /// while all of them share one display label.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "UNUSED", "", "", "")]
            unused = 2,

            [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL: Target texaccum", "", "", "")]
            global__target_texaccum = 3,

            [EditorMarkUp(EditorMarkUpFlags.None, "UNUSED", "", "", "")]
            unused1 = 4,

            [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL: Target Frame Buffer", "", "", "")]
            global__target_frame_buffer = 5,

            [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL: Target z", "", "", "")]
            global__target_z = 6,

            [EditorMarkUp(EditorMarkUpFlags.None, "UNUSED", "", "", "")]
            unused2 = 7,

            [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL: Target Shadow", "", "", "")]
            global__target_shadow = 8,

            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHT: Falloff", "", "", "")]
            light__falloff = 9,

            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHT: Gel", "", "", "")]
            light__gel = 10,

            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHTMAP", "", "", "")]
            lightmap = 11,

            [EditorMarkUp(EditorMarkUpFlags.None, "UNUSED", "", "", "")]
            unused3 = 12,

            [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL: Shadow Buffer", "", "", "")]
            global__shadow_buffer = 13,

            [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL: Gradient Separate", "", "", "")]
            global__gradient_separate = 14,

            [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL: Gradient Product", "", "", "")]
            global__gradient_product = 15,

            [EditorMarkUp(EditorMarkUpFlags.None, "HUD: Bitmap", "", "", "")]
            hud__bitmap = 16,

            [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL: active camo", "", "", "")]
            global__active_camo = 17,

            [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL: Texture Camera", "", "", "")]
            global__texture_camera = 18,

            [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL: Water Reflection", "", "", "")]
            global__water_reflection = 19,

            [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL: Water Refraction", "", "", "")]
            global__water_refraction = 20,

            [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL: Aux 1", "", "", "")]
            global__aux_1 = 21,

            [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL: Aux 2", "", "", "")]
            global__aux_2 = 22,

            [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL: Particle Distortion", "", "", "")]
            global__particle_distortion = 23,

            [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL: Convolution 1", "", "", "")]
            global__convolution_1 = 24,

            [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL: Convolution 2", "", "", "")]
            global__convolution_2 = 25,

            [EditorMarkUp(EditorMarkUpFlags.None, "SHADER: Active Camo Bump", "", "", "")]
            shader__active_camo_bump = 26,

            [EditorMarkUp(EditorMarkUpFlags.None, "FIRST PERSON: Scope", "", "", "")]
            first_person__scope = 27
        }
    }

    /// <summary>
    /// The four leading byte fields each name two settings in their labels, such as
    /// mag-filter/mip-filter. They are stored as single raw bytes with no enum or bit layout
    /// declared here.
    /// </summary>
    [TagBlockDefinition(24, 24, 24, 0, 4, 1024)]
    public class shader_pass_postprocess_texture_state_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "min-filter", "", "", "")]
        public byte min_filter;
        [EditorMarkUp(EditorMarkUpFlags.None, "mag-filter/mip-filter", "", "", "")]
        public byte mag_filter_mip_filter;
        [EditorMarkUp(EditorMarkUpFlags.None, "alpha kill/color key", "", "", "")]
        public byte alpha_kill_color_key;
        [EditorMarkUp(EditorMarkUpFlags.None, "max-anisotropy/max mip level", "", "", "")]
        public byte max_anisotropy_max_mip_level;
        [EditorMarkUp(EditorMarkUpFlags.None, "texture address U", "", "", "")]
        public e_texture_address_u texture_address_u;
        /// <summary>
        /// U, V and W all use e_texture_address_u, so one option list serves every axis.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "texture address V", "", "", "")]
        public e_texture_address_u texture_address_v;
        [EditorMarkUp(EditorMarkUpFlags.None, "texture address W", "", "", "")]
        public e_texture_address_u texture_address_w;
        [EditorMarkUp(EditorMarkUpFlags.None, "border color", "", "", "")]
        public ColorArgb border_color;
        [EditorMarkUp(EditorMarkUpFlags.None, "color key", "", "", "")]
        public ColorArgb color_key;
        [EditorMarkUp(EditorMarkUpFlags.None, "color sign", "", "", "")]
        public b_color_sign color_sign;
        [EditorMarkUp(EditorMarkUpFlags.None, "mip map lod bias", "", "", "")]
        public float mip_map_lod_bias;
        /// <summary>
        /// The array length must stay equal to the attribute's count of 1.
        /// </summary>
        [Padding(PaddingType.Padding, 1)]
        public byte[] _padding0 = new byte[1];
        /// <summary>
        /// Flags enum on uint where only the top four bits are named, so combined values stack
        /// there. For example, alpha signed plus blue signed gives 0x10000000 | 0x80000000 =
        /// 0x90000000, and the low 28 bits carry no label. The uint backing is what allows
        /// 0x80000000, which is beyond int's range.
        /// </summary>
        [Flags]
        public enum b_color_sign : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "alpha signed", "", "", "")]
            alpha_signed = 0x10000000,
            [EditorMarkUp(EditorMarkUpFlags.None, "red signed", "", "", "")]
            red_signed = 0x20000000,
            [EditorMarkUp(EditorMarkUpFlags.None, "green signed", "", "", "")]
            green_signed = 0x40000000,
            [EditorMarkUp(EditorMarkUpFlags.None, "blue signed", "", "", "")]
            blue_signed = 0x80000000
        }

        /// <summary>
        /// Starts at 1, so a zero byte matches no named option. Zero is also the default each
        /// address field holds in a new instance.
        /// </summary>
        public enum e_texture_address_u : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "wrap", "", "", "")]
            wrap = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "mirror", "", "", "")]
            mirror = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "clamp", "", "", "")]
            clamp = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "border", "", "", "")]
            border = 4
        }
    }

    /// <summary>
    /// Here enum index and flags are raw shorts, unlike pixel_shader_permutation_block, whose flags
    /// use b_flags.
    /// </summary>
    [TagBlockDefinition(6, 6, 6, 0, 4, 1024)]
    public class pixel_shader_permutation_new_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "enum index", "", "", "")]
        public short enum_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public short flags;
        /// <summary>
        /// The initializer means a newly constructed entry never holds null in combiners.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "combiners", "", "", "")]
        [TagStruct("shtb")]
        public tag_block_index_struct_block combiners = new tag_block_index_struct_block();
    }

    /// <summary>
    /// A short plus two bytes make 4, matching the leading TagBlockDefinition figure.
    /// </summary>
    [TagBlockDefinition(4, 4, 4, 0, 4, 1024)]
    public class shader_pass_postprocess_extern_new_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public short flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "extern flags", "", "", "")]
        public byte extern_flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "extern index", "", "", "")]
        public byte extern_index;
    }

    [TagBlockDefinition(7, 131, 7, 0, 4, 1024)]
    public class shader_pass_postprocess_constant_new_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "component mask", "", "", "")]
        public byte component_mask;
        [EditorMarkUp(EditorMarkUpFlags.None, "scale by texture stage", "", "", "")]
        public byte scale_by_texture_stage;
        [EditorMarkUp(EditorMarkUpFlags.None, "function index", "", "", "")]
        public byte function_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "parameter name", "", "", "")]
        public string_id parameter_name = (string_id)0;
    }

    /// <summary>
    /// Shares its TagBlockDefinition figures with shader_pass_postprocess_constant_new_block and
    /// likewise ends in parameter_name. It replaces the three single bytes there with a short and
    /// one byte.
    /// </summary>
    [TagBlockDefinition(7, 131, 7, 0, 4, 1024)]
    public class shader_pass_postprocess_constant_info_new_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "unknown index", "", "", "")]
        public short unknown_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "unknown", "", "", "")]
        public byte unknown;
        [EditorMarkUp(EditorMarkUpFlags.None, "parameter name", "", "", "")]
        public string_id parameter_name = (string_id)0;
    }

    /// <summary>
    /// Joins the pieces of one pass: bitmap_parameter_count, the GPU state structs, the vertex
    /// shader reference, the extern lists and the pixel shader lists. Skip and padding arrays sit
    /// between them and must keep their declared lengths for the later fields to stay in place.
    /// </summary>
    [TagBlockDefinition(438, 438, 502, 0, 4, 1024)]
    public class shader_pass_postprocess_implementation_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "bitmap parameter count", "", "", "")]
        public short bitmap_parameter_count;
        [EditorMarkUp(EditorMarkUpFlags.None, "GPU state", "", "", "")]
        [TagStruct("GPUS")]
        public shader_gpu_state_struct_block gpu_state = new shader_gpu_state_struct_block();
        /// <summary>
        /// Three fields share shader_gpu_state_reference_struct_block under the GPUR struct tag,
        /// while gpu_state uses a different struct under GPUS. Each is created in its initializer,
        /// so none starts null.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "GPU constant state", "", "", "")]
        [TagStruct("GPUR")]
        public shader_gpu_state_reference_struct_block gpu_constant_state = new shader_gpu_state_reference_struct_block();
        [EditorMarkUp(EditorMarkUpFlags.None, "GPU volatile state", "", "", "")]
        [TagStruct("GPUR")]
        public shader_gpu_state_reference_struct_block gpu_volatile_state = new shader_gpu_state_reference_struct_block();
        [EditorMarkUp(EditorMarkUpFlags.None, "GPU default state", "", "", "")]
        [TagStruct("GPUR")]
        public shader_gpu_state_reference_struct_block gpu_default_state = new shader_gpu_state_reference_struct_block();
        /// <summary>
        /// The attribute names vrtx as the tag group for this reference.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "vertex shader", "", "", "")]
        [TagReference("vrtx")]
        public TagReference vertex_shader = new TagReference();
        /// <summary>
        /// Four Skip arrays of 8, 8, 4 and 4 bytes sit between the vertex shader reference and the
        /// extern lists. Each array length repeats its attribute count.
        /// </summary>
        [Padding(PaddingType.Skip, 8)]
        public byte[] _padding0 = new byte[8];
        [Padding(PaddingType.Skip, 8)]
        public byte[] _padding1 = new byte[8];
        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding2 = new byte[4];
        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding3 = new byte[4];
        /// <summary>
        /// The extern lists are split by kind but all use extern_reference_block, a two-byte pair
        /// of parameter index and extern index.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "value externs", "", "", "")]
        public tag_block<extern_reference_block> value_externs = new tag_block<extern_reference_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "color externs", "", "", "")]
        public tag_block<extern_reference_block> color_externs = new tag_block<extern_reference_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "switch externs", "", "", "")]
        public tag_block<extern_reference_block> switch_externs = new tag_block<extern_reference_block>();
        /// <summary>
        /// Two bytes of Padding come before a 240-byte Skip. Keep each attribute type as declared,
        /// since Padding and Skip are different PaddingType values.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding4 = new byte[2];
        [Padding(PaddingType.Skip, 240)]
        public byte[] _padding5 = new byte[240];
        /// <summary>
        /// pixel_shader_permutations holds pixel_shader_permutation_block, not the
        /// pixel_shader_permutation_new_block declared earlier.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "pixel shader fragments", "", "", "")]
        public tag_block<pixel_shader_fragment_block> pixel_shader_fragments = new tag_block<pixel_shader_fragment_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "pixel shader permutations", "", "", "")]
        public tag_block<pixel_shader_permutation_block> pixel_shader_permutations = new tag_block<pixel_shader_permutation_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "pixel shader combiners", "", "", "")]
        public tag_block<pixel_shader_combiner_block> pixel_shader_combiners = new tag_block<pixel_shader_combiner_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "pixel shader constants", "", "", "")]
        public tag_block<pixel_shader_constant_block> pixel_shader_constants = new tag_block<pixel_shader_constant_block>();
        /// <summary>
        /// Two trailing 4-byte Skip arrays close the block.
        /// </summary>
        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding6 = new byte[4];
        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding7 = new byte[4];
    }

    /// <summary>
    /// The two one-byte fields make the 2 bytes named first in its TagBlockDefinition.
    /// </summary>
    [TagBlockDefinition(2, 2, 2, 0, 4, 1024)]
    public class extern_reference_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "parameter index", "", "", "")]
        public byte parameter_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "extern index", "", "", "")]
        public byte extern_index;
    }

    /// <summary>
    /// Unlike the _new variant, this block carries both constants and combiners as shtb structs,
    /// followed by two 4-byte Skip arrays.
    /// </summary>
    [TagBlockDefinition(16, 16, 16, 0, 4, 1024)]
    public class pixel_shader_permutation_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "enum index", "", "", "")]
        public short enum_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "constants", "", "", "")]
        [TagStruct("shtb")]
        public tag_block_index_struct_block constants = new tag_block_index_struct_block();
        [EditorMarkUp(EditorMarkUpFlags.None, "combiners", "", "", "")]
        [TagStruct("shtb")]
        public tag_block_index_struct_block combiners = new tag_block_index_struct_block();
        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding0 = new byte[4];
        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding1 = new byte[4];
        /// <summary>
        /// Backed by short to fit the two-byte flags slot. Only bit 0x1 is named, so any other set
        /// bit shows up as an unnamed flag value.
        /// </summary>
        [Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "has final combiner", "", "", "")]
            has_final_combiner = 0x1
        }
    }

    /// <summary>
    /// Four one-byte fields plus two one-byte padding arrays total 6 bytes, the figure at the head
    /// of its TagBlockDefinition.
    /// </summary>
    [TagBlockDefinition(6, 6, 6, 0, 4, 1024)]
    public class pixel_shader_constant_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "parameter type", "", "", "")]
        public e_parameter_type parameter_type;
        [EditorMarkUp(EditorMarkUpFlags.None, "combiner index", "", "", "")]
        public byte combiner_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "register index", "", "", "")]
        public byte register_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "component mask", "", "", "")]
        public e_component_mask component_mask;
        [Padding(PaddingType.Padding, 1)]
        public byte[] _padding0 = new byte[1];
        [Padding(PaddingType.Padding, 1)]
        public byte[] _padding1 = new byte[1];
        /// <summary>
        /// Despite the name, these values are choices, not bits: x, y, z and w are 0 to 3, and
        /// xyz/rgb is 4. OR-ing them yields a different option, for example y | z = 1 | 2 = 3,
        /// which reads as w (value).
        /// </summary>
        public enum e_component_mask : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "x (value)", "", "", "")]
            x__value = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "y (value)", "", "", "")]
            y__value = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "z (value)", "", "", "")]
            z__value = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "w (value)", "", "", "")]
            w__value = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "xyz/rgb (color)", "", "", "")]
            xyz_rgb__color = 4
        }

        /// <summary>
        /// The value, color and switch kinds match the implementation block's three extern lists by
        /// name only; nothing in the code links them.
        /// </summary>
        public enum e_parameter_type : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "bitmap", "", "", "")]
            bitmap = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "value", "", "", "")]
            value = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "color", "", "", "")]
            color = 2,
            /// <summary>
            /// The @ prefix lets the C# keyword switch serve as the member name, while the label
            /// stays switch.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "switch", "", "", "")]
            @switch = 3
        }
    }
}
