/*
 * Declares the "foot" tag group (material_effects) as a TagInstance whose data is a list of
 * material_effect_block_v2 entries followed by 128 padding bytes of the Useless type. Each entry
 * splits into three lists: a legacy list labelled do-not-use, and sounds and effects lists that
 * share one element type. Elements of those lists pair a material name, marked with the BlockName
 * flag, with effect or sound references and a sweetener mode.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags;

/// <summary>
/// The group tag "foot" is the one that liquid_arc_block.material_effects is restricted to.
/// </summary>
[TagGroupDefinition(8, 8, 12, 1, "foot", "", "material_effects")]
[TagBlockDefinition(8, 8, 12, 1, 4, 1)]
public class material_effects_block : TagInstance
{
    [EditorMarkUp(EditorMarkUpFlags.None, "effects", "", "", "")]
    public tag_block<material_effect_block_v2> effects = new();
    [Padding(PaddingType.Useless, 128)] public byte[] _padding0 = new byte[128];
};

[TagBlockDefinition(24, 24, 36, 0, 4, 21)]
public class material_effect_block_v2
{
    [EditorMarkUp(EditorMarkUpFlags.None, "old materials (DO NOT USE)", "", "", "")]
    public tag_block<old_material_effect_material_block> old_materials__do_not_use = new();
    [EditorMarkUp(EditorMarkUpFlags.None, "sounds", "", "", "")]
    public tag_block<material_effect_material_block> sounds = new();
    [EditorMarkUp(EditorMarkUpFlags.None, "effects", "", "", "")]
    public tag_block<material_effect_material_block> effects = new();
};

/// <summary>
/// In the legacy element the references are split: effect accepts only "effe" and sound accepts any
/// group ("****"). This differs from the newer element's two any-group references.
/// </summary>
[TagBlockDefinition(28, 152, 44, 0, 4, 33)]
public class old_material_effect_material_block
{
    /// <summary>
    /// Has the same three values as material_effect_material_block.e_sweetener_mode but is a
    /// separate nested type, so a value of one needs a cast before it can be assigned to the other.
    /// </summary>
    public enum e_sweetener_mode : byte
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "sweetener default", "", "", "")] sweetener_default = 0,
        [EditorMarkUp(EditorMarkUpFlags.None, "sweetener enabled", "", "", "")] sweetener_enabled = 1,
        [EditorMarkUp(EditorMarkUpFlags.None, "sweetener disabled", "", "", "")] sweetener_disabled = 2,
    }

    [EditorMarkUp(EditorMarkUpFlags.None, "sweetener mode", "", "", "")] public e_sweetener_mode sweetener_mode;
    [EditorMarkUp(EditorMarkUpFlags.None, "effect", "", "", "")]
    [TagReference("effe")] public TagReference effect = new();
    [EditorMarkUp(EditorMarkUpFlags.None, "sound", "", "", "")]
    [TagReference("****")] public TagReference sound = new();
    [EditorMarkUp(EditorMarkUpFlags.BlockName, "material name", "", "", "")] public string_id material_name = (string_id)0;
    [Padding(PaddingType.Skip, 4)] public byte[] _padding0 = new byte[4];
    [Padding(PaddingType.Padding, 3)] public byte[] _padding1 = new byte[3];
    [Padding(PaddingType.Useless, 4)] public byte[] _padding2 = new byte[4];
};

/// <summary>
/// The current element type, used by both the sounds list and the effects list. Both of its tag
/// slots accept any group ("****"), so one type can hold either an effect or a sound.
/// </summary>
[TagBlockDefinition(24, 148, 40, 1, 4, 500)]
public class material_effect_material_block
{
    public enum e_sweetener_mode : byte
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "sweetener default", "", "", "")] sweetener_default = 0,
        [EditorMarkUp(EditorMarkUpFlags.None, "sweetener enabled", "", "", "")] sweetener_enabled = 1,
        [EditorMarkUp(EditorMarkUpFlags.None, "sweetener disabled", "", "", "")] sweetener_disabled = 2,
    }

    [EditorMarkUp(EditorMarkUpFlags.None, "sweetener mode", "", "", "")] public e_sweetener_mode sweetener_mode;
    [EditorMarkUp(EditorMarkUpFlags.None, "tag (effect or sound)", "", "", "")]
    [TagReference("****")] public TagReference tag__effect_or_sound = new();
    [EditorMarkUp(EditorMarkUpFlags.None, "secondary tag (effect or sound)", "", "", "")]
    [TagReference("****")] public TagReference secondary_tag__effect_or_sound = new();
    [EditorMarkUp(EditorMarkUpFlags.BlockName, "material name", "", "", "")] public string_id material_name = (string_id)0;
    [Padding(PaddingType.Skip, 2)] public byte[] _padding0 = new byte[2];
    [Padding(PaddingType.Padding, 1)] public byte[] _padding1 = new byte[1];
};
