/*
 * Defines how a player reacts to damage, both as the editor shows it and as the tag is laid out in
 * binary. The outer block chooses which shield state the response covers, then embeds three
 * structs in order: a screen flash, a vibration built from two frequency structs of the same type,
 * and a sound effect that has its own mapping function. Attributes on each field give the editor
 * label, units and help text. Padding byte arrays reserve layout space with fixed lengths.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Each entry pairs a response type with a flash, a vibration and a sound. The structs are
    /// created in their initializers, so a fresh entry never holds null sub-structs.
    /// </summary>
    [TagBlockDefinition(76, 200, 88, 0, 4, 2)]
    public class damage_effect_player_response_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "response type", "", "", "")]
        public e_response_type response_type;

        /// <summary>
        /// These 2 bytes follow the 2-byte short response type and fill out 4 bytes before the
        /// embedded structs.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];

        /// <summary>
        /// The heading and formulas document the e_type values of the struct below. The text lists
        /// TINT before INVERT, but the enum stores invert as 5 and tint as 6, so go by the enum for
        /// the stored numbers.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("screen flash", "There are seven screen flash types:\n\nNONE: DST'= DST\nLIGHTEN: DST'= DST(1 - A) + C\nDARKEN: DST'= DST(1 - A) - C\nMAX: DST'= MAX[DST(1 - C), (C - A)(1-DST)]\nMIN: DST'= MIN[DST(1 - C), (C + A)(1-DST)]\nTINT: DST'= DST(1 - C) + (A*PIN[2C - 1, 0, 1] + A)(1-DST)\nINVERT: DST'= DST(1 - C) + A)\n\nIn the above equations C and A represent the color and alpha of the screen flash, DST represents the color in the framebuffer before the screen flash is applied, and DST' represents the color after the screen flash is applied.");
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "screen flash", "", "", "")]
        [TagStruct("SFDS")]
        public screen_flash_definition_struct_block screen_flash = new screen_flash_definition_struct_block();

/// <summary>
/// This enum is declared inside the class, between fields. As a short it takes 2 bytes, and default
/// numbering gives shielded = 0, unshielded = 1 and all = 2.
/// </summary>
public enum e_response_type : short 
{
    [EditorMarkUp(EditorMarkUpFlags.None, "shielded", "", "", "")]
    shielded,
    [EditorMarkUp(EditorMarkUpFlags.None, "unshielded", "", "", "")]
    unshielded,
    [EditorMarkUp(EditorMarkUpFlags.None, "all", "", "", "")]
    all,
};

        /// <summary>
        /// The vibration and sound effect explanations have empty bodies and serve only as
        /// headings.
        /// </summary>
        public Explanation _explanationField1 = new Explanation("vibration", "");
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "vibration", "", "", "")]
        [TagStruct("RBDS")]
        public vibration_definition_struct_block vibration = new vibration_definition_struct_block();

        public Explanation _explanationField2 = new Explanation("sound effect", "");
        [EditorMarkUp(EditorMarkUpFlags.None, "sound effect", "", "", "")]
        [TagStruct("dsfx")]
        public damage_effect_sound_effect_definition_block sound_effect = new damage_effect_sound_effect_definition_block();

        /// <summary>
        /// The final 24 bytes close the block after the sound effect struct.
        /// </summary>
        [Padding(PaddingType.Useless, 24)]
        public byte[] _padding1 = new byte[24];
    };

    /// <summary>
    /// Holds one screen flash: the blend type, priority, length, fade curve, peak intensity and
    /// color. The enums are nested in this class, so this e_type means the flash blend modes and is
    /// a different type from decal_block.e_type.
    /// </summary>
    [TagBlockDefinition(32, 32, 32, 0, 4, 1)]
    public class screen_flash_definition_struct_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
        public e_type type;

        [EditorMarkUp(EditorMarkUpFlags.None, "priority", "", "", "")]
        public e_priority priority;

        [EditorMarkUp(EditorMarkUpFlags.None, "duration", "seconds", "", "")]
        public float duration;

        [EditorMarkUp(EditorMarkUpFlags.None, "fade function", "", "", "")]
        public e_fade_function fade_function;

        /// <summary>
        /// The unit label gives the range [0,1]. Nothing in this class clamps the value.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "maximum intensity", "[0,1]", "", "")]
        public float maximum_intensity;

        [EditorMarkUp(EditorMarkUpFlags.None, "color", "", "", "")]
        public RealColorArgb color;

        /// <summary>
        /// Four padding runs follow color: 12, 2, 8 and 4 bytes, 26 in all. Only the 2-byte run is
        /// of type Padding; the others are Useless.
        /// </summary>
        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding0 = new byte[12];

        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding1 = new byte[2];

        [Padding(PaddingType.Useless, 8)]
        public byte[] _padding2 = new byte[8];

        [Padding(PaddingType.Useless, 4)]
        public byte[] _padding3 = new byte[4];

/// <summary>
/// Numbered from linear = 0 to one = 7. The stored short is this index, so inserting a member in
/// the middle would change the number of every later name.
/// </summary>
public enum e_fade_function : short 
{
    [EditorMarkUp(EditorMarkUpFlags.None, "linear", "", "", "")]
    linear,
    [EditorMarkUp(EditorMarkUpFlags.None, "late", "", "", "")]
    late,
    [EditorMarkUp(EditorMarkUpFlags.None, "very late", "", "", "")]
    very_late,
    [EditorMarkUp(EditorMarkUpFlags.None, "early", "", "", "")]
    early,
    [EditorMarkUp(EditorMarkUpFlags.None, "very early", "", "", "")]
    very_early,
    [EditorMarkUp(EditorMarkUpFlags.None, "cosine", "", "", "")]
    cosine,
    [EditorMarkUp(EditorMarkUpFlags.None, "zero", "", "", "")]
    zero,
    [EditorMarkUp(EditorMarkUpFlags.None, "one", "", "", "")]
    one,
};
/// <summary>
/// low = 0, medium = 1, high = 2, stored as a short.
/// </summary>
public enum e_priority : short 
{
    [EditorMarkUp(EditorMarkUpFlags.None, "low", "", "", "")]
    low,
    [EditorMarkUp(EditorMarkUpFlags.None, "medium", "", "", "")]
    medium,
    [EditorMarkUp(EditorMarkUpFlags.None, "high", "", "", "")]
    high,
};
/// <summary>
/// none = 0 through tint = 6. These numbers, not the order of the help text, are what the type
/// field holds.
/// </summary>
public enum e_type : short 
{
    [EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
    none,
    [EditorMarkUp(EditorMarkUpFlags.None, "lighten", "", "", "")]
    lighten,
    [EditorMarkUp(EditorMarkUpFlags.None, "darken", "", "", "")]
    darken,
    [EditorMarkUp(EditorMarkUpFlags.None, "max", "", "", "")]
    max,
    [EditorMarkUp(EditorMarkUpFlags.None, "min", "", "", "")]
    min,
    [EditorMarkUp(EditorMarkUpFlags.None, "invert", "", "", "")]
    invert,
    [EditorMarkUp(EditorMarkUpFlags.None, "tint", "", "", "")]
    tint,
};

    };

    /// <summary>
    /// Both frequencies use vibration_frequency_definition_struct_block under the same 'RFDS' code,
    /// so a change to that class changes low and high alike.
    /// </summary>
    [TagBlockDefinition(24, 24, 32, 0, 4, 1)]
    public class vibration_definition_struct_block
    {
        public Explanation _explanationField0 = new Explanation("low frequency vibration", "");
        [EditorMarkUp(EditorMarkUpFlags.None, "low frequency vibration", "", "", "")]
        [TagStruct("RFDS")]
        public vibration_frequency_definition_struct_block low_frequency_vibration = new vibration_frequency_definition_struct_block();

        public Explanation _explanationField1 = new Explanation("high frequency vibration", "");
        [EditorMarkUp(EditorMarkUpFlags.None, "high frequency vibration", "", "", "")]
        [TagStruct("RFDS")]
        public vibration_frequency_definition_struct_block high_frequency_vibration = new vibration_frequency_definition_struct_block();

        [Padding(PaddingType.Useless, 16)]
        public byte[] _padding0 = new byte[16];
    };

    /// <summary>
    /// Each frequency gets its own instance of this block, with a duration in seconds and a mapping
    /// function block.
    /// </summary>
    [TagBlockDefinition(12, 12, 16, 0, 4, 1)]
    public class vibration_frequency_definition_struct_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "duration", "seconds", "", "")]
        public float duration;

        [EditorMarkUp(EditorMarkUpFlags.None, "dirty whore", "", "", "")]
        [TagStruct("MAPP")]
        public mapping_function_block dirty_whore = new mapping_function_block();

        [Padding(PaddingType.Useless, 16)]
        public byte[] _padding0 = new byte[16];
    };

    /// <summary>
    /// Describes the sound response: a duration in seconds, a string_id naming the effect, and a
    /// mapping function block for the effect's scale.
    /// </summary>
    [TagBlockDefinition(16, 140, 20, 0, 4, 1)]
    public class damage_effect_sound_effect_definition_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "duration", "seconds", "", "")]
        public float duration;

        /// <summary>
        /// Starts as 0, while the struct fields in this file start as new objects.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "effect name", "", "", "")]
        public string_id effect_name = 0;

        [EditorMarkUp(EditorMarkUpFlags.None, "effect scale function", "", "", "")]
        [TagStruct("MAPP")]
        public mapping_function_block effect_scale_function1 = new mapping_function_block();
    };
}
