/*
 * Holds a character's health tuning as one fixed-layout tag block: body and shield maximums for
 * normal and legendary difficulty, damage thresholds for soft and hard pings, decay and recharge
 * timings, stun settings and the death-explosion radius. Each field carries editor markup for its
 * label, units and help text, and the Advanced flag marks entries meant to be hidden from ordinary
 * editing. The class is plain data with no methods, so nothing here checks ranges or keeps related
 * fields consistent.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags;

[TagBlockDefinition(0x70, 0x70, 0x70, 0, 0x4, 0x1)]
public class character_vitality_block
{
    /// <summary>
    /// Typed as the uint-backed flags enum below, so the field holds a 4-byte bit set rather than a
    /// single choice.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.Advanced, "vitality flags", "", "", "")]
    public b_vitality_flags vitality_flags;

    /// <summary>
    /// Only bit 0 (value 1) is named. Because of the Flags attribute, any other bits read into the
    /// field are kept as unnamed flags rather than rejected.
    /// </summary>
    [Flags]
    public enum b_vitality_flags : uint
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
        unused = 1 << 0,
    }

    /// <summary>
    /// Body and shield maximums come in a normal pair and a legendary pair. Which pair applies at a
    /// given difficulty is not decided in this class.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "normal body vitality", "", "maximum body vitality of our unit", "")]
    public float normal_body_vitality;

    [EditorMarkUp(EditorMarkUpFlags.None, "normal shield vitality", "", "maximum shield vitality of our unit", "")]
    public float normal_shield_vitality;

    [EditorMarkUp(EditorMarkUpFlags.None, "legendary body vitality", "", "maximum body vitality of our unit (on legendary)", "")]
    public float legendary_body_vitality;

    [EditorMarkUp(EditorMarkUpFlags.None, "legendary shield vitality", "", "maximum shield vitality of our unit (on legendary)", "")]
    public float legendary_shield_vitality;

    [EditorMarkUp(EditorMarkUpFlags.None, "body recharge fraction", "", "fraction of body health that can be regained after damage", "")]
    public float body_recharge_fraction;

    // The amount of damage required to trigger a soft ping behavior when we have shields.
    [EditorMarkUp(EditorMarkUpFlags.None, "soft ping threshold (with shields)", "", "damage necessary to trigger a soft ping when shields are up", "")]
    public float soft_ping_threshold__with_shields;

    /// <summary>
    /// Each ping threshold is split by shield state, so soft and hard pings both have a
    /// with-shields value and a no-shields value, each followed by its own minimum interrupt time.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "soft ping threshold (no shields)", "", "damage necessary to trigger a soft ping when shields are down", "")]
    public float soft_ping_threshold__no_shields;

    [EditorMarkUp(EditorMarkUpFlags.None, "soft ping min interrupt time", "", "minimum time before a soft ping can be interrupted", "")]
    public float soft_ping_min_interrupt_time;

    [EditorMarkUp(EditorMarkUpFlags.None, "hard ping threshold (with shields)", "", "damage necessary to trigger a hard ping when shields are up", "")]
    public float hard_ping_threshold__with_shields;

    [EditorMarkUp(EditorMarkUpFlags.None, "hard ping threshold (no shields)", "", "damage necessary to trigger a hard ping when shields are down", "")]
    public float hard_ping_threshold__no_shields;

    [EditorMarkUp(EditorMarkUpFlags.None, "hard ping min interrupt time", "", "minimum time before a hard ping can be interrupted", "")]
    public float hard_ping_min_interrupt_time;

    /// <summary>
    /// The 4.1 limit in the markup is only help text. A larger value can still be stored, because
    /// the field is an ordinary float.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "current damage decay delay", "", "current damage begins to fall after a time delay has passed since last the damage (MAX 4.1, because timer is stored in a char so 127 ticks maximum)", "")]
    public float current_damage_decay_delay;

    [EditorMarkUp(EditorMarkUpFlags.None, "current damage decay time", "", "amount of time it would take for 100% current damage to decay to 0", "")]
    public float current_damage_decay_time;

    /// <summary>
    /// Recent damage has its own delay and decay pair, tuned separately from the current-damage
    /// pair above, and the same 4.1 note applies.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "recent damage decay delay", "", "recent damage begins to fall after a time delay has passed since last the damage (MAX 4.1, because timer is stored in a char so 127 ticks maximum)", "")]
    public float recent_damage_decay_delay;

    [EditorMarkUp(EditorMarkUpFlags.None, "recent damage decay time", "", "amount of time it would take for 100% recent damage to decay to 0", "")]
    public float recent_damage_decay_time;

    /// <summary>
    /// Body and shield recharge each have a delay before recharging starts and a time for a full
    /// recharge, so the two can be tuned separately.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "body recharge delay time", "", "amount of time delay before a shield begins to recharge", "")]
    public float body_recharge_delay_time;

    [EditorMarkUp(EditorMarkUpFlags.None, "body recharge time", "", "amount of time for shields to recharge completely", "")]
    public float body_recharge_time;

    [EditorMarkUp(EditorMarkUpFlags.None, "shield recharge delay time", "", "amount of time delay before a shield begins to recharge", "")]
    public float shield_recharge_delay_time;

    [EditorMarkUp(EditorMarkUpFlags.None, "shield recharge time", "", "amount of time for shields to recharge completely", "")]
    public float shield_recharge_time;

    // The stun level that triggers the stunned state.
    [EditorMarkUp(EditorMarkUpFlags.None, "stun threshold", "", "stun level that triggers the stunned state (currently, the 'stunned' behavior)", "")]
    public float stun_threshold;

    /// <summary>
    /// A RealBounds rather than a single float, so the stun duration is given as a range in
    /// seconds.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "stun time bounds", "seconds", "", "")]
    public RealBounds stun_time_bounds;

    /// <summary>
    /// Both extended-damage thresholds are given in percent, unlike the unitless fraction used for
    /// body recharge.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "extended shield damage threshold", "%", "Amount of shield damage sustained before it is considered 'extended'", "")]
    public float extended_shield_damage_threshold;

    [EditorMarkUp(EditorMarkUpFlags.None, "extended body damage threshold", "%", "Amount of body damage sustained before it is considered 'extended'", "")]
    public float extended_body_damage_threshold;

    [EditorMarkUp(EditorMarkUpFlags.None, "suicide radius", "", "when I die and explode, I damage stuff within this distance of me.", "")]
    public float suicide_radius;

    /// <summary>
    /// Both runtime velocities are flagged Advanced, and nothing in this class sets them.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.Advanced, "runtime_body_recharge_velocity", "", "", "")]
    public float runtime_body_recharge_velocity;

    [EditorMarkUp(EditorMarkUpFlags.Advanced, "runtime_shield_recharge_velocity", "", "", "")]
    public float runtime_shield_recharge_velocity;

    /// <summary>
    /// These five Useless filler arrays hold 4, 4, 8, 16 and 16 bytes (48 in total). Each is
    /// allocated at the length stated in its attribute, so every instance carries zero-filled
    /// buffers of those sizes.
    /// </summary>
    [Padding(PaddingType.Useless, 0x4)]
    public byte[] _padding0 = new byte[0x4];

    [Padding(PaddingType.Useless, 0x4)]
    public byte[] _padding1 = new byte[0x4];

    [Padding(PaddingType.Useless, 0x8)]
    public byte[] _padding2 = new byte[0x8];

    [Padding(PaddingType.Useless, 0x10)]
    public byte[] _padding3 = new byte[0x10];

    [Padding(PaddingType.Useless, 0x10)]
    public byte[] _padding4 = new byte[0x10];
}
