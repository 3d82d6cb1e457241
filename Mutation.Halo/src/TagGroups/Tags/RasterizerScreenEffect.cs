/*
 * Describes how a screen-effect pass is stored, using three block classes. The pass reference
 * block chooses a shader implementation for each state of the primary and secondary inputs, sets
 * how each of four texture stages generates coordinates, and picks a render target. It also owns
 * two child block lists: an advanced control list with per-stage flags and offsets, and a
 * convolution list. Editor labels, data limits and padding sizes are given by attributes on each
 * field, and every enum is backed by short.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;
using System.Linq;

namespace Mutation.Halo.TagGroups.Tags
{
    #region rasterizer_screen_effect_pass_reference_block
    /// <summary>
    /// One pass of a screen effect: implementation choice by input state, per-stage texcoord modes,
    /// target, and two nested block lists that start empty.
    /// </summary>
    [Attributes.TagBlockDefinition(172, 172, 192, 0, 4, 8)]
    public class rasterizer_screen_effect_pass_reference_block
    {
        /// <summary>
        /// Marked ReadOnly, and its editor hint asks that it stay -1 unless debugging.
        /// </summary>
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "layer pass index", "leave as -1 unless debugging", "", "")]
        public short layer_pass_index;
        /// <summary>
        /// First of four implementation-index bytes, one for each input case. In the order of their
        /// editor labels they cover both inputs zero, only primary above zero, only secondary above
        /// zero, and both above zero. Go by the labels rather than the field names when telling
        /// them apart.
        /// </summary>
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "primary=0 and secondary=0", "implementation index", "", "")]
        public byte primary_0_and_secondary_0;
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "primary>0 and secondary=0", "implementation index", "", "")]
        public byte primary_0_and_secondary_01;
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "primary=0 and secondary>0", "implementation index", "", "")]
        public byte primary_0_and_secondary_02;
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "primary>0 and secondary>0", "implementation index", "", "")]
        public byte primary_0_and_secondary_03;
        /// <summary>
        /// All four stage modes share the e_stage_0_mode enum, and each one matches by number with
        /// the stage flags and offsets in advanced_control. For example, framebuffer_relative (3)
        /// is the mode the TEXCOORD GENERATION text gives for copying from the framebuffer.
        /// </summary>
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "stage 0 mode", "", "", "")]
        public e_stage_0_mode stage_0_mode;
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "stage 1 mode", "", "", "")]
        public e_stage_0_mode stage_1_mode;
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "stage 2 mode", "", "", "")]
        public e_stage_0_mode stage_2_mode;
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "stage 3 mode", "", "", "")]
        public e_stage_0_mode stage_3_mode;
        /// <summary>
        /// Selects one of the five e_target values for this pass.
        /// </summary>
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "target", "", "", "")]
        public e_target target;
        /// <summary>
        /// The limit 65535 equals ushort.MaxValue, as the attribute's name string says. The field
        /// starts as a new TagData rather than null.
        /// </summary>
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "explanation", "", "", "")]
        [Attributes.TagData(65535, 4, "UNSIGNED_SHORT_MAX")]
        public FieldTypes.TagData explanation = new FieldTypes.TagData();
        /// <summary>
        /// Explanation fields hold only a title and text fixed at construction. This one documents
        /// the four implementation bytes above.
        /// </summary>
        public FieldTypes.Explanation _explanationField0 = new FieldTypes.Explanation("IMPLEMENTATIONS", "Used to control which shader pass implementations are used depending on whether the primary and/or secondary external inputs are greater than zero. An implementation of -1 will not draw anything.");
        /// <summary>
        /// Each padding array is created at the length its Padding attribute gives (2 here, 64
        /// below), so change both together.
        /// </summary>
        [Attributes.Padding(Attributes.PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];
        [Attributes.Padding(Attributes.PaddingType.Padding, 64)]
        public byte[] _padding1 = new byte[64];
        /// <summary>
        /// Describes the five stage modes selectable through e_stage_0_mode. For ZERO mode it
        /// states that an offset from advanced_control and the xy_scaled_by_z_far flag are both
        /// required.
        /// </summary>
        public FieldTypes.Explanation _explanationField1 = new FieldTypes.Explanation("TEXCOORD GENERATION", "* DEFAULT: Use for mask bitmaps that are mirrored and offset through the texcoords supplied to the screen effect (e.g. through the weapon HUD interface). The shader system must handle scaling.\n\n* VIEWPORT NORMALIZED: Use when copying from texaccum or some other buffer or when applying a texture that is not an interface mask (e.g. another kind of mask, a noise map, etc. which is not mirrored or offset through the weapon HUD interface). Texture coordinates will range from [0,1][0,1] within the viewport, and the shader system must handle scaling if the bitmap is a linear target or an interface bitmap.\n\n* VIEWPORT RELATIVE: Should not be used! This mode was necessary before we had he ability for the shader system to scale by texture resolution. Texture coordinates will range from [0,viewport_size_x][0,viewport_size_y] within the viewport.\n\n* FRAMEBUFFER RELATIVE: Use when copying from the framebuffer. Texture coordinates will range from [viewport_bounds.x0,viewport_bounds.x1][viewport_bounds.y0,viewport_bounds.y1] within the viewport. Let the shader system assume normalized [0,1] coordinate range.\n\n* ZERO: Use when doing dependent-z reads. Texture coordinates will be zero before applying offset (in advanced control block). Offset should be {1/(z_max-z_min), 0, -z_min/(z_max-z_min), 0} where z_min and z_max are in world units, and the \"xy scaled by z_far\" flag should be checked.");
        /// <summary>
        /// Optional per-stage flags and offsets, created as an empty block list. Stage modes that
        /// need an offset, such as ZERO, get it from here.
        /// </summary>
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "advanced control", "", "", "")]
        public FieldTypes.tag_block<rasterizer_screen_effect_texcoord_generation_advanced_control_block> advanced_control = new FieldTypes.tag_block<rasterizer_screen_effect_texcoord_generation_advanced_control_block>();
        /// <summary>
        /// Heading for the target field, with empty text.
        /// </summary>
        public FieldTypes.Explanation _explanationField2 = new FieldTypes.Explanation("TARGET", "");
        [Attributes.Padding(Attributes.PaddingType.Padding, 2)]
        public byte[] _padding2 = new byte[2];
        [Attributes.Padding(Attributes.PaddingType.Padding, 64)]
        public byte[] _padding3 = new byte[64];
        /// <summary>
        /// Optional convolution settings, created as an empty block list.
        /// </summary>
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "convolution", "", "", "")]
        public FieldTypes.tag_block<rasterizer_screen_effect_convolution_block> convolution = new FieldTypes.tag_block<rasterizer_screen_effect_convolution_block>();

        /// <summary>
        /// The explicit values 0 to 4 fix each mode's number apart from member order, so renaming
        /// members keeps values but renumbering changes them.
        /// </summary>
        public enum e_stage_0_mode : short
        {
            [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "default", "", "", "")]
            @default = 0,
            [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "viewport normalized", "", "", "")]
            viewport_normalized = 1,
            [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "viewport relative", "", "", "")]
            viewport_relative = 2,
            [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "framebuffer relative", "", "", "")]
            framebuffer_relative = 3,
            [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "zero", "", "", "")]
            zero = 4,
        }

        /// <summary>
        /// The explicit values 0 to 4 fix each target's number, as in e_stage_0_mode.
        /// </summary>
        public enum e_target : short
        {
            [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "framebuffer", "", "", "")]
            framebuffer = 0,
            [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "texaccum", "", "", "")]
            texaccum = 1,
            [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "texaccum small", "", "", "")]
            texaccum_small = 2,
            [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "texaccum tiny", "", "", "")]
            texaccum_tiny = 3,
            [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "copy fb to texaccum", "", "", "")]
            copy_fb_to_texaccum = 4,
        }
    }
    #endregion

    #region rasterizer_screen_effect_texcoord_generation_advanced_control_block
    /// <summary>
    /// Per-stage flags and offsets for texcoord generation. Field order pairs stage N flags with
    /// stage N offset.
    /// </summary>
    [Attributes.TagBlockDefinition(72, 72, 72, 0, 4, 1)]
    public class rasterizer_screen_effect_texcoord_generation_advanced_control_block
    {
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "stage 0 flags", "", "", "")]
        public b_stage_0_flags stage_0_flags;
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "stage 1 flags", "", "", "")]
        public b_stage_0_flags stage_1_flags;
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "stage 2 flags", "", "", "")]
        public b_stage_0_flags stage_2_flags;
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "stage 3 flags", "", "", "")]
        public b_stage_0_flags stage_3_flags;
        /// <summary>
        /// Per the ZERO mode text, with z_min 2 and z_max 10 world units, the offset is {1/8, 0,
        /// -2/8, 0}, that is {0.125, 0, -0.25, 0}. The same stage's flags then need
        /// xy_scaled_by_z_far.
        /// </summary>
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "stage 0 offset", "", "", "")]
        public RealPlane3d stage_0_offset;
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "stage 1 offset", "", "", "")]
        public RealPlane3d stage_1_offset;
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "stage 2 offset", "", "", "")]
        public RealPlane3d stage_2_offset;
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "stage 3 offset", "", "", "")]
        public RealPlane3d stage_3_offset;

        /// <summary>
        /// A single-bit flag set. A value of 0 means the flag is clear, and 1 sets
        /// xy_scaled_by_z_far.
        /// </summary>
        [Flags]
        public enum b_stage_0_flags : short
        {
            [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "xy scaled by z_far", "", "", "")]
            xy_scaled_by_z_far = 1,
        }
    }
    #endregion

    #region rasterizer_screen_effect_convolution_block
    /// <summary>
    /// Settings for blurring a pass's target into the convolution buffer that shaders can read.
    /// </summary>
    [Attributes.TagBlockDefinition(92, 92, 92, 0, 4, 2)]
    public class rasterizer_screen_effect_convolution_block
    {
        /// <summary>
        /// Bits 1, 2 and 4 combine. For example, 3 sets both the primary-only and secondary-only
        /// conditions, and 4 alone sets predator_zoom.
        /// </summary>
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        /// <summary>
        /// The hint gives the range [0,+inf). The field is a plain float with no clamp in this
        /// class.
        /// </summary>
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "convolution amount", "[0,+inf)", "", "")]
        public float convolution_amount;
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "filter scale", "", "", "")]
        public float filter_scale;
        /// <summary>
        /// Hinted to [0,1], and per the hint it is not used when zooming, which the predator_zoom
        /// flag selects.
        /// </summary>
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "filter box factor", "[0,1] not used for zoom", "", "")]
        public float filter_box_factor;
        /// <summary>
        /// The two zoom radii sit beside filter_box_factor, which its hint says zoom does not use.
        /// </summary>
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "zoom falloff radius", "", "", "")]
        public float zoom_falloff_radius;
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "zoom cutoff radius", "", "", "")]
        public float zoom_cutoff_radius;
        /// <summary>
        /// Hinted to [0,1]. The CONVOLUTION text says the resulting resolution is clamped to at
        /// least 64x64 and at most 768000 pixels.
        /// </summary>
        [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "resolution scale", "[0,1]", "", "")]
        public float resolution_scale;
        /// <summary>
        /// Explains the block as a whole, including the resolution clamp that applies to
        /// resolution_scale.
        /// </summary>
        public FieldTypes.Explanation _explanationField0 = new FieldTypes.Explanation("CONVOLUTION", "Convolution blurs the target of this pass reference to the SCREEN EFFECT CONVOLUTION buffer, which is accessible in the shader system through a texture extern. It is not cheap especially for large convolution amounts, so please use it sparingly!! Note that the resolution will be clamped to 64x64 minimum and 768000 pixels total maximum.");
        /// <summary>
        /// Both padding arrays match their attribute sizes of 2 and 64 bytes.
        /// </summary>
        [Attributes.Padding(Attributes.PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];
        [Attributes.Padding(Attributes.PaddingType.Padding, 64)]
        public byte[] _padding1 = new byte[64];

        /// <summary>
        /// Three independent bits of value 1, 2 and 4. The [Flags] attribute lets them be OR-ed
        /// together.
        /// </summary>
        [Flags]
        public enum b_flags : short
        {
            [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "only when primary is active", "", "", "")]
            only_when_primary_is_active = 1,
            [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "only when secondary is active", "", "", "")]
            only_when_secondary_is_active = 2,
            [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "predator zoom", "", "", "")]
            predator_zoom = 4,
        }
    }
    #endregion
}
