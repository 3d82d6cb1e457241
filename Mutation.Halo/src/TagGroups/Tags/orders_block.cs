/*
 * Describes an AI order: a block-named name, behavior flags, a forced combat status, an entry
 * script given both by name and by a read-only index, follow settings, and nested blocks for
 * primary and secondary area sets, the secondary-set trigger, special movement and order endings.
 * The style and follow_squad indices start at -1, while entry_script_index has no initializer and
 * starts at 0. Each nested tag_block field is assigned a new instance at construction.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags;

[TagBlockDefinition(124, 124, 144, 2, 4, 300)]
public class orders_block
{
    /// <summary>
    /// Nine bits in a 32-bit uint, 1 through 0x100. Follow closest player and follow squad are
    /// separate bits, so a value can set both of them.
    /// </summary>
    [Flags]
    public enum b_flags : uint
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "locked", null, null, null)]
        locked = 1u,
        [EditorMarkUp(EditorMarkUpFlags.None, "always active", null, null, null)]
        always_active = 2u,
        [EditorMarkUp(EditorMarkUpFlags.None, "debug on", null, null, null)]
        debug_on = 4u,
        [EditorMarkUp(EditorMarkUpFlags.None, "strict area def", null, null, null)]
        strict_area_def = 8u,
        [EditorMarkUp(EditorMarkUpFlags.None, "follow closest player", null, null, null)]
        follow_closest_player = 0x10u,
        [EditorMarkUp(EditorMarkUpFlags.None, "follow squad", null, null, null)]
        follow_squad = 0x20u,
        [EditorMarkUp(EditorMarkUpFlags.None, "active camo", null, null, null)]
        active_camo = 0x40u,
        [EditorMarkUp(EditorMarkUpFlags.None, "suppress combat until engaged", null, null, null)]
        suppress_combat_until_engaged = 0x80u,
        [EditorMarkUp(EditorMarkUpFlags.None, "inhibit vehicle use", null, null, null)]
        inhibit_vehicle_use = 0x100u
    }

    /// <summary>
    /// Values run from 0 to 4 in declaration order; none is 0, so a newly constructed order holds
    /// NONE.
    /// </summary>
    public enum e_force_combat_status : short
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "NONE", null, null, null)]
        none,
        [EditorMarkUp(EditorMarkUpFlags.None, "Asleep", null, null, null)]
        asleep,
        [EditorMarkUp(EditorMarkUpFlags.None, "Idle", null, null, null)]
        idle,
        [EditorMarkUp(EditorMarkUpFlags.None, "Alert", null, null, null)]
        alert,
        [EditorMarkUp(EditorMarkUpFlags.None, "Combat", null, null, null)]
        combat
    }

    [EditorMarkUp(EditorMarkUpFlags.BlockName, "name", null, null, null)]
    public String32 name;

    [EditorMarkUp(EditorMarkUpFlags.None, "flags", null, null, null)]
    public b_flags flags;

    [EditorMarkUp(EditorMarkUpFlags.None, "Force combat status", null, null, null)]
    public e_force_combat_status force_combat_status;

    [EditorMarkUp(EditorMarkUpFlags.None, "Entry Script", null, null, null)]
    public String32 entry_script;

    /// <summary>
    /// This index sits beside the editable entry_script name, but only the name is editable; the
    /// index is marked ReadOnly.
    /// </summary>
    [BlockIndex("hs_scripts_block", null, null)]
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "entry script index", null, null, null)]
    public short entry_script_index;

    [EditorMarkUp(EditorMarkUpFlags.None, "follow radius", null, null, null)]
    public float follow_radius;

    /// <summary>
    /// Starts at -1, which lies outside every zero-based index into style_palette_block.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "Style", null, null, null)]
    [BlockIndex("style_palette_block", null, null)]
    public short style = -1;

    /// <summary>
    /// Two separate 2-byte padding runs lie between style and follow_squad, each allocated at its
    /// declared length.
    /// </summary>
    [Padding(PaddingType.Padding, 2)]
    public byte[] _padding0 = new byte[2];

    [Padding(PaddingType.Padding, 2)]
    public byte[] _padding1 = new byte[2];

    /// <summary>
    /// Starts at -1 like style; the index points into squads_block.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "Follow squad", null, null, null)]
    [BlockIndex("squads_block", null, null)]
    public short follow_squad = -1;

    /// <summary>
    /// Each tag_block is created here, so a newly constructed order begins with non-null nested
    /// blocks.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "Primary area set", null, null, null)]
    public tag_block<zone_set_block> primary_area_set = new tag_block<zone_set_block>();

    [EditorMarkUp(EditorMarkUpFlags.None, "Secondary area set", null, null, null)]
    public tag_block<secondary_zone_set_block> secondary_area_set = new tag_block<secondary_zone_set_block>();

    [EditorMarkUp(EditorMarkUpFlags.None, "Secondary set trigger", null, null, null)]
    public tag_block<secondary_set_trigger_block> secondary_set_trigger = new tag_block<secondary_set_trigger_block>();

    [EditorMarkUp(EditorMarkUpFlags.None, "Special movement", null, null, null)]
    public tag_block<special_movement_block> special_movement = new tag_block<special_movement_block>();

    /// <summary>
    /// The 12-byte Useless padding array matches its attribute's declared size.
    /// </summary>
    [Padding(PaddingType.Useless, 12)]
    public byte[] _padding2 = new byte[12];

    [EditorMarkUp(EditorMarkUpFlags.None, "Order endings", null, null, null)]
    public tag_block<order_ending_block> order_endings = new tag_block<order_ending_block>();
}
