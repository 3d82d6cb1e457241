/*
 * Defines the decal tag: a top-level tag group, derived from TagInstance, that describes how a
 * decal is placed and drawn. Flags, a wrap type and a blend layer come first. They are followed by
 * ranges for radius, color, lifetime and decay, a reference to a further decal that forms a chain,
 * and a reference to the bitmap that is drawn. The System import supplies the Flags attribute on
 * b_flags. Most of the layout beyond the named fields is fixed-size padding, and the sizes of
 * these arrays define the gaps around next_decal_in_chain and bitmap.
 */
using System;

using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// The group attribute gives the code 'deca'. next_decal_in_chain uses the same code in its
    /// TagReference, so a chain can only point at other decals.
    /// </summary>
    [TagGroupDefinition(172, 172, 188, 0, "deca", "", "decal")]
    [TagBlockDefinition(172, 172, 188, 0, 4, 1)]
    public class decal_block : TagInstance
    {
    /// <summary>
    /// Each member is a single bit, so values combine. For example, no_random_rotation |
    /// preserve_aspect is 8 + 256 = 264. The highest bit used is 1 &lt;&lt; 9 = 512, well inside a
    /// short.
    /// </summary>
    [Flags]
    public enum b_flags : short 
{
    [EditorMarkUp(EditorMarkUpFlags.None, "geometry inherited by next decal in chain", "", "", "")]
    geometry_inherited_by_next_decal_in_chain = 1 << 0,
    [EditorMarkUp(EditorMarkUpFlags.None, "interpolate color in hsv", "", "", "")]
    interpolate_color_in_hsv = 1 << 1,
    [EditorMarkUp(EditorMarkUpFlags.None, "...more colors", "", "", "")]
    ___more_colors = 1 << 2,
    [EditorMarkUp(EditorMarkUpFlags.None, "no random rotation", "", "", "")]
    no_random_rotation = 1 << 3,
    /// <summary>
    /// Three members share the editor label UNUSED. Their identifiers take the suffixes 1 and 2, so
    /// each keeps a distinct name and bit.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "UNUSED", "", "", "")]
    unused = 1 << 4,
    [EditorMarkUp(EditorMarkUpFlags.None, "SAPIEN- snap to axis", "", "", "")]
    sapien__snap_to_axis = 1 << 5,
    [EditorMarkUp(EditorMarkUpFlags.None, "SAPIEN- incremental counter", "", "", "")]
    sapien__incremental_counter = 1 << 6,
    [EditorMarkUp(EditorMarkUpFlags.None, "UNUSED", "", "", "")]
    unused1 = 1 << 7,
    [EditorMarkUp(EditorMarkUpFlags.None, "preserve aspect", "", "", "")]
    preserve_aspect = 1 << 8,
    [EditorMarkUp(EditorMarkUpFlags.None, "UNUSED", "", "", "")]
    unused2 = 1 << 9
};
    /// <summary>
    /// An ordinary enum, not flags: lit_alpha_blend_prelight = 0 through error = 6, and each decal
    /// holds exactly one layer.
    /// </summary>
    public enum e_layer : short 
{
    [EditorMarkUp(EditorMarkUpFlags.None, "lit alpha-blend prelight", "", "", "")]
    lit_alpha_blend_prelight,
    [EditorMarkUp(EditorMarkUpFlags.None, "lit alpha-blend", "", "", "")]
    lit_alpha_blend,
    [EditorMarkUp(EditorMarkUpFlags.None, "double multiply", "", "", "")]
    double_multiply,
    [EditorMarkUp(EditorMarkUpFlags.None, "multiply", "", "", "")]
    multiply,
    [EditorMarkUp(EditorMarkUpFlags.None, "max", "", "", "")]
    max,
    /// <summary>
    /// The @ prefix keeps the identifier spelled add.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "add", "", "", "")]
    @add,
    [EditorMarkUp(EditorMarkUpFlags.None, "error", "", "", "")]
    error
};
    /// <summary>
    /// Nested in decal_block, so it is separate from the flash e_type in
    /// screen_flash_definition_struct_block. scratch = 0 through painted_sign = 3.
    /// </summary>
    public enum e_type : short 
{
    [EditorMarkUp(EditorMarkUpFlags.None, "scratch", "", "", "")]
    scratch,
    [EditorMarkUp(EditorMarkUpFlags.None, "splatter", "", "", "")]
    splatter,
    [EditorMarkUp(EditorMarkUpFlags.None, "burn", "", "", "")]
    burn,
    [EditorMarkUp(EditorMarkUpFlags.None, "painted sign", "", "", "")]
    painted_sign
};

        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;

        [EditorMarkUp(EditorMarkUpFlags.None, "type", "", "controls how the decal wraps onto surface geometry", "")]
        public e_type type;

        [EditorMarkUp(EditorMarkUpFlags.None, "layer", "", "", "")]
        public e_layer layer;

        [EditorMarkUp(EditorMarkUpFlags.None, "max overlapping count", "", "", "")]
        public short max_overlapping_count;

        /// <summary>
        /// Same RealBounds type as lifetime and decay time below. Unlike those, its help text gives
        /// a default for a value of 0.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "radius", "world units", "0 defaults to 0.125", "")]
        public RealBounds radius;

        [EditorMarkUp(EditorMarkUpFlags.None, "radius overlap rejection", "muliplier", "", "")]
        public float radius_overlap_rejection;

        /// <summary>
        /// The lower and upper RGB colors mark the two ends of the color range. The
        /// interpolate_color_in_hsv flag bit concerns how a color between them is chosen.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "color lower bounds", "", "", "")]
        public RealColorRgb color_lower_bounds;

        [EditorMarkUp(EditorMarkUpFlags.None, "color upper bounds", "", "", "")]
        public RealColorRgb color_upper_bounds;

        [EditorMarkUp(EditorMarkUpFlags.None, "lifetime", "seconds", "", "")]
        public RealBounds lifetime;

        [EditorMarkUp(EditorMarkUpFlags.None, "decay time", "seconds", "", "")]
        public RealBounds decay_time;

        /// <summary>
        /// This is the only field marked ReadOnly in the editor markup, and its unit label ends in
        /// an asterisk.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "maximum sprite extent", "pixels*", "", "")]
        public float maximum_sprite_extent;

        public Explanation _explanationField0 = new Explanation("DECAL", "There are several \"layers\" which decals can be placed into, these layers are drawn in a specific order relative to the shader layers and each layer has its own specific blending mode. In general, the decal bitmap's alpha channel will be used as an opacity mask if it exists.\n\n* LIT ALPHA-BLEND PRELIGHT: Decals in this layer are lit by the lightmap but are \"faded out\" by dynamic lights. What this means is that dynamic lights hitting them will cause them to disappear, sort of. This layer is rendered immediately before lightmap shadows (and before dynamic lights).\n\n* LIT ALPHA-BLEND: Decals in this layer are lit by the lightmap but are NOT lit by dynamic lights. What this means is that if the decal exists in an area that has dark lightmapping but bright dynamic lighting, the decal will appear dark. This layer is rendered immediately after dynamic lights, and all subsequent decal layers are rendered after this one in order.\n\n* DOUBLE MULTIPLY: Decals in this layer will double-multiply the color in the framebuffer. Gray pixels in the decal bitmap will be transparent (black darkens, white brightens). The decal color in the tag does NOT do anything!!\n\n* MULTIPLY: Decals in this layer will multiply the color in the framebuffer. White pixels in the decal bitmap will be transparent. The decal color (in the decal tag) does NOT do anything!!\n\n* MAX: Decals in this layer will perform a component-wise max operation on the framebuffer, replacing color values with whichever is higher. Black pixels in the decal bitmap will be transparent.\n\n* ADD: Decals in this layer will perform an addition operation on the framebuffer, replacing color values with the sum of the two. Black pixels in the decal bitmap will be transparent.\n\n* ERROR: Decals in this layer will render bright red and show through geometry!\n\nA compound decal is a chain of decals which are instantiated simultaneously. Compound decals are created by referencing another decal tag in the 'next_decal_in_chain' field below. Do not attempt to create a circularly linked decal chain, i.e. A->B->C->A! This will cause problems and probably hang the game. Also, do not reference a decal from an effect if it is not the head of the chain; for example an effect should not instantiate decal B if the chain was A->B->C. Compound decals can have seperate bitmaps, etc., and can be drawn in seperate layers. In addition, we used to have the ability for each decal in the chain can either inherit its parent's radius, rotation, color, etc. - or it can randomly choose its own. This behavior was controlled by the 'geometry_inherited_by_next_decal_in_chain' flag, below but it's currently broken.");
        /// <summary>
        /// Chains link through this reference. Because it must name a 'deca' tag, each link is
        /// another decal_block. Nothing in this class follows the chain or checks it for cycles.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "next decal in chain", "", "", "")]
        [TagReference("deca")]
        public TagReference next_decal_in_chain = new TagReference();

        /// <summary>
        /// Five Useless runs of 16, 12, 4, 28 and 12 bytes, 72 in all, sit between the chain
        /// reference and the Padding runs.
        /// </summary>
        [Padding(PaddingType.Useless, 16)]
        public byte[] _padding0 = new byte[16];

        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding1 = new byte[12];

        [Padding(PaddingType.Useless, 4)]
        public byte[] _padding2 = new byte[4];

        [Padding(PaddingType.Useless, 28)]
        public byte[] _padding3 = new byte[28];

        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding4 = new byte[12];

        /// <summary>
        /// Padding runs of 40, 2, 2, 2, 2 and 20 bytes, 68 in all, come before the bitmap
        /// reference.
        /// </summary>
        [Padding(PaddingType.Padding, 40)]
        public byte[] _padding5 = new byte[40];

        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding6 = new byte[2];

        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding7 = new byte[2];

        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding8 = new byte[2];

        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding9 = new byte[2];

        [Padding(PaddingType.Padding, 20)]
        public byte[] _padding10 = new byte[20];

        /// <summary>
        /// This is the tag's only bitmap reference. Each decal in a chain carries its own, so
        /// chained decals can draw different images.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "bitmap", "", "", "")]
        [TagReference("bitm")]
        public TagReference bitmap = new TagReference();

        /// <summary>
        /// Another 32 bytes follow the bitmap, 20 and 4 of Padding and then 8 Useless, and end the
        /// block.
        /// </summary>
        [Padding(PaddingType.Padding, 20)]
        public byte[] _padding11 = new byte[20];

        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding12 = new byte[4];

        [Padding(PaddingType.Useless, 8)]
        public byte[] _padding13 = new byte[8];
    };
}
