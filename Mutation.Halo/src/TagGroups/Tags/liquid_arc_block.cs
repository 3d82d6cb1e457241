/*
 * Lays out one liquid arc block as a plain class whose fields carry tag metadata: EditorMarkUp
 * gives editor labels and units, Padding arrays fill fixed gaps, TagReference limits references by
 * group, and TagStruct marks nested function structs. Three nested enums supply the named values
 * for the sprite count and the two flag sets. Explanation fields hold section titles and text
 * placed between groups of fields. The cores field holds a list of liquid_core_block entries, and
 * material_effects points at the "foot" group that material_effects_block declares.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags;

[TagBlockDefinition(236, 236, 276, 0, 4, 3)]
public class liquid_arc_block
{
    /// <summary>
    /// Stored as a short, and each step doubles the sprite count, so value n means 2^(n+2) sprites
    /// and, by the NOISE FREQUENCIES text, n+3 octaves: _4_sprites (0) gives 3 octaves and
    /// _256_sprites (6) gives 9.
    /// </summary>
    public enum e_sprite_count : short
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "4 sprites", "", "", "")] _4_sprites = 0,
        [EditorMarkUp(EditorMarkUpFlags.None, "8 sprites", "", "", "")] _8_sprites = 1,
        [EditorMarkUp(EditorMarkUpFlags.None, "16 sprites", "", "", "")] _16_sprites = 2,
        [EditorMarkUp(EditorMarkUpFlags.None, "32 sprites", "", "", "")] _32_sprites = 3,
        [EditorMarkUp(EditorMarkUpFlags.None, "64 sprites", "", "", "")] _64_sprites = 4,
        [EditorMarkUp(EditorMarkUpFlags.None, "128 sprites", "", "", "")] _128_sprites = 5,
        [EditorMarkUp(EditorMarkUpFlags.None, "256 sprites", "", "", "")] _256_sprites = 6,
    }

    /// <summary>
    /// Single-bit values that can be combined with bitwise OR in the short-sized flags field, for
    /// example basis_marker_relative | collide_with_stuff gives 1 + 4 = 5.
    /// </summary>
    [Flags]
    public enum b_flags : short
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "basis marker-relative", "", "", "")] basis_marker_relative = 1 << 0,
        [EditorMarkUp(EditorMarkUpFlags.None, "spread by external input", "", "", "")] spread_by_external_input = 1 << 1,
        [EditorMarkUp(EditorMarkUpFlags.None, "collide with stuff", "", "", "")] collide_with_stuff = 1 << 2,
        [EditorMarkUp(EditorMarkUpFlags.None, "no perspective midpoints", "", "", "")] no_perspective_midpoints = 1 << 3,
    }

    [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")] public b_flags flags;
    [EditorMarkUp(EditorMarkUpFlags.None, "sprite count", "", "", "")] public e_sprite_count sprite_count;
    /// <summary>
    /// Besides its own use, the LIQUID ARC text says this length is used to compute the collision
    /// fraction that range_scale and brightness_scale take as input.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "natural length", "world units", "", "")] public float natural_length;
    [EditorMarkUp(EditorMarkUpFlags.None, "instances", "", "", "")] public short instances;
    [EditorMarkUp(EditorMarkUpFlags.None, "instance spread angle", "degrees", "", "")] public float instance_spread_angle;
    [EditorMarkUp(EditorMarkUpFlags.None, "instance rotation period", "seconds", "", "")] public float instance_rotation_period;
    [EditorMarkUp(EditorMarkUpFlags.None, "vertical negative scale", "[0,1]", "", "")] public float vertical_negative_scale;
    /// <summary>
    /// There are nine frequency fields, one for each bit of b_octave_flags, but by the NOISE
    /// FREQUENCIES text only _256_sprites reaches nine octaves, and _4_sprites has just three.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "octave 1 frequency", "cycles/second", "", "")] public float octave_1_frequency;
    [EditorMarkUp(EditorMarkUpFlags.None, "octave 2 frequency", "cycles/second", "", "")] public float octave_2_frequency;
    [EditorMarkUp(EditorMarkUpFlags.None, "octave 3 frequency", "cycles/second", "", "")] public float octave_3_frequency;
    [EditorMarkUp(EditorMarkUpFlags.None, "octave 4 frequency", "cycles/second", "", "")] public float octave_4_frequency;
    [EditorMarkUp(EditorMarkUpFlags.None, "octave 5 frequency", "cycles/second", "", "")] public float octave_5_frequency;
    [EditorMarkUp(EditorMarkUpFlags.None, "octave 6 frequency", "cycles/second", "", "")] public float octave_6_frequency;
    [EditorMarkUp(EditorMarkUpFlags.None, "octave 7 frequency", "cycles/second", "", "")] public float octave_7_frequency;
    [EditorMarkUp(EditorMarkUpFlags.None, "octave 8 frequency", "cycles/second", "", "")] public float octave_8_frequency;
    [EditorMarkUp(EditorMarkUpFlags.None, "octave 9 frequency", "cycles/second", "", "")] public float octave_9_frequency;

    /// <summary>
    /// Nine bits, 1&lt;&lt;0 through 1&lt;&lt;8, each matching the octave_N_frequency field with
    /// the same number; the top bit is 256, which still fits the short underlying type.
    /// </summary>
    [Flags]
    public enum b_octave_flags : short
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "octave 1", "", "", "")] octave_1 = 1 << 0,
        [EditorMarkUp(EditorMarkUpFlags.None, "octave 2", "", "", "")] octave_2 = 1 << 1,
        [EditorMarkUp(EditorMarkUpFlags.None, "octave 3", "", "", "")] octave_3 = 1 << 2,
        [EditorMarkUp(EditorMarkUpFlags.None, "octave 4", "", "", "")] octave_4 = 1 << 3,
        [EditorMarkUp(EditorMarkUpFlags.None, "octave 5", "", "", "")] octave_5 = 1 << 4,
        [EditorMarkUp(EditorMarkUpFlags.None, "octave 6", "", "", "")] octave_6 = 1 << 5,
        [EditorMarkUp(EditorMarkUpFlags.None, "octave 7", "", "", "")] octave_7 = 1 << 6,
        [EditorMarkUp(EditorMarkUpFlags.None, "octave 8", "", "", "")] octave_8 = 1 << 7,
        [EditorMarkUp(EditorMarkUpFlags.None, "octave 9", "", "", "")] octave_9 = 1 << 8,
    }

    [EditorMarkUp(EditorMarkUpFlags.None, "octave flags", "", "", "")] public b_octave_flags octave_flags;
    /// <summary>
    /// Holds a title and body text, placed in field order ahead of the fields it describes.
    /// </summary>
    public Explanation _explanationField0 = new("LIQUID ARC", "Note that if the type is not STANDARD, then the 'collide_with_stuff' and material effects will not have any effect. In addition, the 'natural_length' will not have an effect except as a means to compute the collision fraction.");
    /// <summary>
    /// Each padding array is allocated with exactly the byte count named in its Padding attribute,
    /// so a change to one must be matched in the other.
    /// </summary>
    [Padding(PaddingType.Padding, 2)] public byte[] _padding0 = new byte[2];
    [Padding(PaddingType.Padding, 8)] public byte[] _padding1 = new byte[8];
    /// <summary>
    /// The attribute restricts this reference to the "foot" group, which is the group tag that
    /// material_effects_block declares.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "material effects", "", "", "")]
    [TagReference("foot")] public TagReference material_effects = new();
    [EditorMarkUp(EditorMarkUpFlags.None, "bitmap", "", "", "")]
    [TagReference("bitm")] public TagReference bitmap = new();
    [Padding(PaddingType.Padding, 8)] public byte[] _padding2 = new byte[8];
    public Explanation _explanationField1 = new("HORIZONTAL RANGE", "In world units, how far the noise extends horizontally. By default the horizontal range is along the world XY plane.");
    [EditorMarkUp(EditorMarkUpFlags.None, "horizontal range", "", "", "")]
    [TagStruct("SCFN")] public scalar_function_struct_block horizontal_range = new();
    public Explanation _explanationField2 = new("VERTICAL RANGE", "In world units, how far the noise extends vertically. By default the vertical range is along the world Z axis (up).");
    [EditorMarkUp(EditorMarkUpFlags.None, "vertical range", "", "", "")]
    [TagStruct("SCFN")] public scalar_function_struct_block vertical_range = new();
    /// <summary>
    /// Worked through the formula: with r = 0 the octaves k = 0, 1, 2 scale by 1, 0.5 and 0.25;
    /// with r = 0.5, octave k = 2 scales by 2^-1 = 0.5; with r = 1 every octave scales by 1.
    /// </summary>
    public Explanation _explanationField3 = new("ROUGHNESS", "Roughness controls how the different 'octaves' of noise get scaled. Usually it is in the range [0,1] but it can be slightly higher or lower and still make sense (zero is actually a pretty decent value). The mathematical equation used is 2^(-k*(1-r)) where 'k' is the octave index starting at 0 and 'r' is the roughness value.");
    [EditorMarkUp(EditorMarkUpFlags.None, "roughness", "", "", "")]
    [TagStruct("SCFN")] public scalar_function_struct_block roughness = new();
    [Padding(PaddingType.Padding, 64)] public byte[] _padding3 = new byte[64];
    public Explanation _explanationField4 = new("NOISE FREQUENCIES", "4 sprites is 3 octaves\n8 sprites is 4 octaves\n16 sprites is 5 octaves\n32 sprites is 6 octaves\n64 sprites is 7 octaves\n128 sprites is 8 octaves\n256 sprites is 9 octaves, etc.");
    [Padding(PaddingType.Padding, 28)] public byte[] _padding4 = new byte[28];
    [Padding(PaddingType.Padding, 2)] public byte[] _padding5 = new byte[2];
    /// <summary>
    /// A variable-length list whose elements are liquid_core_block, each giving one core's
    /// thickness, color and brightness functions.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "cores", "", "", "")] public tag_block<liquid_core_block> cores = new();
    public Explanation _explanationField5 = new("RANGE-COLLISION SCALE", "Scales range (amplitude) by collision fraction. The input to the function will be 1 if there is no collision, and 0 if the collision occurs at the origin.");
    /// <summary>
    /// The input runs from 1, with no collision, to 0, with a collision at the origin, and
    /// brightness_scale below takes the same collision fraction as its input.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "range-scale", "", "", "")]
    [TagStruct("SCFN")] public scalar_function_struct_block range_scale = new();
    public Explanation _explanationField6 = new("BRIGHTNESS-COLLISION SCALE", "Scales brightness by collision fraction.");
    [EditorMarkUp(EditorMarkUpFlags.None, "brightness-scale", "", "", "")]
    [TagStruct("SCFN")] public scalar_function_struct_block brightness_scale = new();
};
