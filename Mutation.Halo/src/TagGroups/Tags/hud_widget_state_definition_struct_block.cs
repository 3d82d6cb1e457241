/*
 * Describes a HUD widget state as paired YES and NO flag sets over four condition groups (unit,
 * extra, weapon and game engine state), plus three byte cutoffs and trailing padding. The embedded
 * explanation gives the rule: the widget draws if any of its YES flags is true, but does not draw
 * if any of its NO flags is true. The same four enum types back both the [Y] and [N] fields, so a
 * bit means the same condition in either set. Three cutoff byte fields share names with the weapon
 * flags' age, clip and total below-cutoff bits.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags;

[TagBlockDefinition(0x14, 0x14, 0x14, 0, 4, 1)]
public class hud_widget_state_definition_struct_block
{
    /// <summary>
    /// Each member is a distinct power of two from 1 to 0x10 inside a 16-bit short, so any
    /// combination can be stored; for example, autoaim-friendly plus autoaim-headshot is 1 | 4 = 5.
    /// </summary>
    [Flags]
    public enum b__y__extra_flags : short
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "autoaim-friendly", null, null, null)]
        autoaim_friendly = 1,
        [EditorMarkUp(EditorMarkUpFlags.None, "autoaim-plasma", null, null, null)]
        autoaim_plasma = 2,
        [EditorMarkUp(EditorMarkUpFlags.None, "autoaim-headshot", null, null, null)]
        autoaim_headshot = 4,
        [EditorMarkUp(EditorMarkUpFlags.None, "autoaim-vulnerable", null, null, null)]
        autoaim_vulnerable = 8,
        [EditorMarkUp(EditorMarkUpFlags.None, "autoaim-invincible", null, null, null)]
        autoaim_invincible = 0x10
    }

    /// <summary>
    /// Twelve bits, 1 through 0x800. Opposites such as timed and untimed, or other score valid and
    /// invalid, are separate bits rather than the on and off states of one bit, so a value can set
    /// both or neither.
    /// </summary>
    [Flags]
    public enum b__y__game_engine_state_flags : short
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "campaign solo", null, null, null)]
        campaign_solo = 1,
        [EditorMarkUp(EditorMarkUpFlags.None, "campaign coop", null, null, null)]
        campaign_coop = 2,
        [EditorMarkUp(EditorMarkUpFlags.None, "free-for-all", null, null, null)]
        free_for_all = 4,
        [EditorMarkUp(EditorMarkUpFlags.None, "team game", null, null, null)]
        team_game = 8,
        [EditorMarkUp(EditorMarkUpFlags.None, "user leading", null, null, null)]
        user_leading = 0x10,
        [EditorMarkUp(EditorMarkUpFlags.None, "user not leading", null, null, null)]
        user_not_leading = 0x20,
        [EditorMarkUp(EditorMarkUpFlags.None, "timed game", null, null, null)]
        timed_game = 0x40,
        [EditorMarkUp(EditorMarkUpFlags.None, "untimed game", null, null, null)]
        untimed_game = 0x80,
        [EditorMarkUp(EditorMarkUpFlags.None, "other score valid", null, null, null)]
        other_score_valid = 0x100,
        [EditorMarkUp(EditorMarkUpFlags.None, "other score invalid", null, null, null)]
        other_score_invalid = 0x200,
        [EditorMarkUp(EditorMarkUpFlags.None, "player is arming bomb", null, null, null)]
        player_is_arming_bomb = 0x400,
        [EditorMarkUp(EditorMarkUpFlags.None, "player talking", null, null, null)]
        player_talking = 0x800
    }

    /// <summary>
    /// Fourteen bits, 1 through 0x2000; the @ prefix on default escapes the C# keyword. The
    /// grenade-type, wielding and zoom members are separate bits, so a single value can hold
    /// several of them at once.
    /// </summary>
    [Flags]
    public enum b__y__unit_flags : short
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "default", null, null, null)]
        @default = 1,
        [EditorMarkUp(EditorMarkUpFlags.None, "grenade type is NONE", null, null, null)]
        grenade_type_is_none = 2,
        [EditorMarkUp(EditorMarkUpFlags.None, "grenade type is frag", null, null, null)]
        grenade_type_is_frag = 4,
        [EditorMarkUp(EditorMarkUpFlags.None, "grenade type is plasma", null, null, null)]
        grenade_type_is_plasma = 8,
        [EditorMarkUp(EditorMarkUpFlags.None, "unit is single wielding", null, null, null)]
        unit_is_single_wielding = 0x10,
        [EditorMarkUp(EditorMarkUpFlags.None, "unit is dual wielding", null, null, null)]
        unit_is_dual_wielding = 0x20,
        [EditorMarkUp(EditorMarkUpFlags.None, "unit is unzoomed", null, null, null)]
        unit_is_unzoomed = 0x40,
        [EditorMarkUp(EditorMarkUpFlags.None, "unit is zoomed (level 1)", null, null, null)]
        unit_is_zoomed__level_1 = 0x80,
        [EditorMarkUp(EditorMarkUpFlags.None, "unit is zoomed (level 2)", null, null, null)]
        unit_is_zoomed__level_2 = 0x100,
        [EditorMarkUp(EditorMarkUpFlags.None, "grenades disabled", null, null, null)]
        grenades_disabled = 0x200,
        [EditorMarkUp(EditorMarkUpFlags.None, "binoculars enabled", null, null, null)]
        binoculars_enabled = 0x400,
        [EditorMarkUp(EditorMarkUpFlags.None, "motion sensor enabled", null, null, null)]
        motion_sensor_enabled = 0x800,
        [EditorMarkUp(EditorMarkUpFlags.None, "shield enabled", null, null, null)]
        shield_enabled = 0x1000,
        [EditorMarkUp(EditorMarkUpFlags.None, "dervish", null, null, null)]
        dervish = 0x2000
    }

    /// <summary>
    /// Eleven bits, 1 through 0x400, so the top five bits of the short stay clear.
    /// </summary>
    [Flags]
    public enum b__y__weapon_flags : short
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "primary weapon", null, null, null)]
        primary_weapon = 1,
        [EditorMarkUp(EditorMarkUpFlags.None, "secondary weapon", null, null, null)]
        secondary_weapon = 2,
        [EditorMarkUp(EditorMarkUpFlags.None, "backpack weapon", null, null, null)]
        backpack_weapon = 4,
        [EditorMarkUp(EditorMarkUpFlags.None, "age below cutoff", null, null, null)]
        age_below_cutoff = 8,
        [EditorMarkUp(EditorMarkUpFlags.None, "clip below cutoff", null, null, null)]
        clip_below_cutoff = 0x10,
        [EditorMarkUp(EditorMarkUpFlags.None, "total below cutoff", null, null, null)]
        total_below_cutoff = 0x20,
        [EditorMarkUp(EditorMarkUpFlags.None, "overheated", null, null, null)]
        overheated = 0x40,
        [EditorMarkUp(EditorMarkUpFlags.None, "out of ammo", null, null, null)]
        out_of_ammo = 0x80,
        [EditorMarkUp(EditorMarkUpFlags.None, "lock target available", null, null, null)]
        lock_target_available = 0x100,
        [EditorMarkUp(EditorMarkUpFlags.None, "locking", null, null, null)]
        locking = 0x200,
        [EditorMarkUp(EditorMarkUpFlags.None, "locked", null, null, null)]
        locked = 0x400
    }

    /// <summary>
    /// The flag fields run in unit, extra, weapon, game engine order, unlike the order in which the
    /// enums are declared above; the [N] group repeats this same order.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "[Y] unit flags", null, null, null)]
    public b__y__unit_flags _y__unit_flags;

    [EditorMarkUp(EditorMarkUpFlags.None, "[Y] extra flags", null, null, null)]
    public b__y__extra_flags _y__extra_flags;

    [EditorMarkUp(EditorMarkUpFlags.None, "[Y] weapon flags", null, null, null)]
    public b__y__weapon_flags _y__weapon_flags;

    [EditorMarkUp(EditorMarkUpFlags.None, "[Y] game engine state flags", null, null, null)]
    public b__y__game_engine_state_flags _y__game_engine_state_flags;

    /// <summary>
    /// The b__y__ prefix belongs to the type name only, so these NO fields use exactly the bit
    /// values of their [Y] counterparts.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "[N] unit flags", null, null, null)]
    public b__y__unit_flags _n__unit_flags;

    [EditorMarkUp(EditorMarkUpFlags.None, "[N] extra flags", null, null, null)]
    public b__y__extra_flags _n__extra_flags;

    [EditorMarkUp(EditorMarkUpFlags.None, "[N] weapon flags", null, null, null)]
    public b__y__weapon_flags _n__weapon_flags;

    [EditorMarkUp(EditorMarkUpFlags.None, "[N] game engine state flags", null, null, null)]
    public b__y__game_engine_state_flags _n__game_engine_state_flags;

    /// <summary>
    /// Each cutoff is an unsigned byte, so its range is 0 to 255.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "age cutoff", null, null, null)]
    public byte age_cutoff;

    [EditorMarkUp(EditorMarkUpFlags.None, "clip cutoff", null, null, null)]
    public byte clip_cutoff;

    [EditorMarkUp(EditorMarkUpFlags.None, "total cutoff", null, null, null)]
    public byte total_cutoff;

    /// <summary>
    /// Carries a title and body text and has no EditorMarkUp attribute, unlike the data fields
    /// around it.
    /// </summary>
    public Explanation _explanationField0 = new Explanation("widget state", "this section is split up into YES and NO flags.\na widget will draw if any of it's YES flags are true,\nbut it will NOT draw if any of it's NO flags are true.\n");

    /// <summary>
    /// Each padding array is allocated at the length its Padding attribute declares (8, 8 and 1
    /// bytes); changing an array length without changing its attribute would make the two disagree.
    /// </summary>
    [Padding(PaddingType.Useless, 8)]
    public byte[] _padding0 = new byte[8];

    [Padding(PaddingType.Useless, 8)]
    public byte[] _padding1 = new byte[8];

    [Padding(PaddingType.Padding, 1)]
    public byte[] _padding2 = new byte[1];
}
