/*
 * Declares the layout of a vehicle tag as plain public fields whose attributes carry editor
 * labels, tag codes and padding sizes. vehicle_block extends unit_block and adds vehicle enums,
 * scalar tuning values, a variable-length list of gear_block entries, sound and effect references,
 * and one embedded physics struct. Each gear_block embeds two torque_curve_struct_block values.
 * Explanation fields sit between the data fields and pair a heading with body text. Padding byte
 * arrays reserve space, and each array's length matches the count in its Padding attribute.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags;

/// <summary>
/// The string arguments pair the group code "vehi" with "unit", which matches the base class
/// unit_block, so a vehicle carries every unit field as well as the ones declared here.
/// </summary>
[TagGroupDefinition(0x0300, 0x0664, 0x03D8, 0x0, "vehi", "unit", "vehicle")]
[TagBlockDefinition(0x0300, 0x0664, 0x03D8, 0x0, 0x4, 0x00000001)]

public class vehicle_block : unit_block
{
    /// <summary>
    /// A bit set stored as a uint. Each member is a distinct single bit from 0 to 21, so members
    /// combine with OR: speed_wakes_physics | causes_collision_damage is 1 + 128 = 129. Bits 22 to
    /// 31 have no named member.
    /// </summary>
    [Flags]
    public enum b_flags : uint
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "speed wakes physics")] speed_wakes_physics = 1u << 0,
        [EditorMarkUp(EditorMarkUpFlags.None, "turn wakes physics")] turn_wakes_physics = 1u << 1,
        [EditorMarkUp(EditorMarkUpFlags.None, "driver power wakes physics")] driver_power_wakes_physics = 1u << 2,
        [EditorMarkUp(EditorMarkUpFlags.None, "gunner power wakes physics")] gunner_power_wakes_physics = 1u << 3,
        [EditorMarkUp(EditorMarkUpFlags.None, "control opposite speed sets brake")] control_opposite_speed_sets_brake = 1u << 4,
        [EditorMarkUp(EditorMarkUpFlags.None, "slide wakes physics")] slide_wakes_physics = 1u << 5,
        [EditorMarkUp(EditorMarkUpFlags.None, "kills riders at terminal velocity")] kills_riders_at_terminal_velocity = 1u << 6,
        [EditorMarkUp(EditorMarkUpFlags.None, "causes collision damage")] causes_collision_damage = 1u << 7,
        [EditorMarkUp(EditorMarkUpFlags.None, "ai weapon cannot rotate")] ai_weapon_cannot_rotate = 1u << 8,
        [EditorMarkUp(EditorMarkUpFlags.None, "ai does not require driver")] ai_does_not_require_driver = 1u << 9,
        [EditorMarkUp(EditorMarkUpFlags.None, "ai unused")] ai_unused = 1u << 10,
        [EditorMarkUp(EditorMarkUpFlags.None, "ai driver enable")] ai_driver_enable = 1u << 11,
        [EditorMarkUp(EditorMarkUpFlags.None, "ai driver flying")] ai_driver_flying = 1u << 12,
        [EditorMarkUp(EditorMarkUpFlags.None, "ai driver can-sidestep")] ai_driver_can_sidestep = 1u << 13,
        [EditorMarkUp(EditorMarkUpFlags.None, "ai driver hovering")] ai_driver_hovering = 1u << 14,
        [EditorMarkUp(EditorMarkUpFlags.None, "vehicle steers directly")] vehicle_steers_directly = 1u << 15,
        [EditorMarkUp(EditorMarkUpFlags.None, "unused")] unused = 1u << 16,
        [EditorMarkUp(EditorMarkUpFlags.None, "has e-brake")] has_e_brake = 1u << 17,
        [EditorMarkUp(EditorMarkUpFlags.None, "noncombat vehicle")] noncombat_vehicle = 1u << 18,
        [EditorMarkUp(EditorMarkUpFlags.None, "no friction w/driver")] no_friction_w_driver = 1u << 19,
        [EditorMarkUp(EditorMarkUpFlags.None, "can trigger automatic opening doors")] can_trigger_automatic_opening_doors = 1u << 20,
        [EditorMarkUp(EditorMarkUpFlags.None, "autoaim when teamless")] autoaim_when_teamless = 1u << 21,

    }

    /// <summary>
    /// Members take implicit values in declaration order and are stored as a short: normal is 0,
    /// unused is 1 and tank is 2. Reordering or inserting members would change what stored numbers
    /// mean.
    /// </summary>
    public enum e_control : short
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "vehicle control normal")] vehicle_control_normal,
        [EditorMarkUp(EditorMarkUpFlags.None, "vehicle control unused")] vehicle_control_unused,
        [EditorMarkUp(EditorMarkUpFlags.None, "vehicle control tank")] vehicle_control_tank,

    }

    /// <summary>
    /// none is 0, so a zero-initialized field reads as no training type. The numbering runs up to
    /// wraith at 6.
    /// </summary>
    public enum e_player_training_vehicle_type : short
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "none")] none,
        [EditorMarkUp(EditorMarkUpFlags.None, "warthog")] warthog,
        [EditorMarkUp(EditorMarkUpFlags.None, "warthog turret")] warthog_turret,
        [EditorMarkUp(EditorMarkUpFlags.None, "ghost")] ghost,
        [EditorMarkUp(EditorMarkUpFlags.None, "banshee")] banshee,
        [EditorMarkUp(EditorMarkUpFlags.None, "tank")] tank,
        [EditorMarkUp(EditorMarkUpFlags.None, "wraith")] wraith,

    }

    /// <summary>
    /// Numbered 0 to 4 in declaration order, with none at 0 and sentinel_enforcer at 4.
    /// </summary>
    public enum e_specific_type : short
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "none")] none,
        [EditorMarkUp(EditorMarkUpFlags.None, "ghost")] ghost,
        [EditorMarkUp(EditorMarkUpFlags.None, "wraith")] wraith,
        [EditorMarkUp(EditorMarkUpFlags.None, "spectre")] spectre,
        [EditorMarkUp(EditorMarkUpFlags.None, "sentinel enforcer")] sentinel_enforcer,

    }

    /// <summary>
    /// This enum has no none member, so value 0 is human_tank and a zero-initialized type field
    /// reads as a human tank. turret is 6.
    /// </summary>
    public enum e_type : short
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "human tank")] human_tank,
        [EditorMarkUp(EditorMarkUpFlags.None, "human jeep")] human_jeep,
        [EditorMarkUp(EditorMarkUpFlags.None, "human boat")] human_boat,
        [EditorMarkUp(EditorMarkUpFlags.None, "human plane")] human_plane,
        [EditorMarkUp(EditorMarkUpFlags.None, "alien scout")] alien_scout,
        [EditorMarkUp(EditorMarkUpFlags.None, "alien fighter")] alien_fighter,
        [EditorMarkUp(EditorMarkUpFlags.None, "turret")] turret,

    }

    /// <summary>
    /// small is 0 and large is 1, so a new block starts out small.
    /// </summary>
    public enum e_vehicle_size : short
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "small")] small,
        [EditorMarkUp(EditorMarkUpFlags.None, "large")] large,

    }

    /// <summary>
    /// Starts at 0, with no flag set, because the field has no initializer.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "flags")]
    public b_flags flags;

    [EditorMarkUp(EditorMarkUpFlags.None, "type")]
    public e_type type;

    [EditorMarkUp(EditorMarkUpFlags.None, "control")]
    public e_control control;

    /// <summary>
    /// Each float tuning field is explicitly initialized to 0. That is the same value an unassigned
    /// float field would get, so a new block starts with every value zeroed.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "maximum forward speed")]
    public float maximum_forward_speed = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "maximum reverse speed")]
    public float maximum_reverse_speed = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "speed acceleration")]
    public float speed_acceleration = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "speed deceleration")]
    public float speed_deceleration = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "maximum left turn")]
    public float maximum_left_turn = 0;

    /// <summary>
    /// As its label shows, right turns are given as negative numbers. A vehicle that turns equally
    /// both ways would pair maximum_left_turn 30 with -30 here.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "maximum right turn (negative)")]
    public float maximum_right_turn__negative = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "wheel circumference")]
    public float wheel_circumference = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "turn rate")]
    public float turn_rate = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "blur speed")]
    public float blur_speed = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "specific type", "", "if your type corresponds to something in this list choose it")]
    public e_specific_type specific_type;

    [EditorMarkUp(EditorMarkUpFlags.None, "player training vehicle type")]
    public e_player_training_vehicle_type player_training_vehicle_type;

    [EditorMarkUp(EditorMarkUpFlags.None, "turn scale")]
    public float turn_scale = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "speed turn penalty power (0.5 .. 2)")]
    public float speed_turn_penalty_power__0_5____2 = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "speed turn penalty (0 = none, 1 = can't turn at top speed)")]
    public float speed_turn_penalty__0___none__1___can_t_turn_at_top_speed = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "maximum left slide")]
    public float maximum_left_slide = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "maximum right slide")]
    public float maximum_right_slide = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "slide acceleration")]
    public float slide_acceleration = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "slide deceleration")]
    public float slide_deceleration = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "minimum flipping angular velocity")]
    public float minimum_flipping_angular_velocity = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "maximum flipping angular velocity")]
    public float maximum_flipping_angular_velocity = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "vehicle size", "", "The size determine what kind of seats in larger vehicles it may occupy (i.e. small or large cargo seats)")]
    public e_vehicle_size vehicle_size;

    [EditorMarkUp(EditorMarkUpFlags.None, "fixed gun yaw")]
    public float fixed_gun_yaw = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "fixed gun pitch")]
    public float fixed_gun_pitch = 0;

    /// <summary>
    /// Works together with overdampen_exponent. Their explanatory text sits in _explanationField1
    /// further down, after the padding, not beside these two fields.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "overdampen cusp angle", units: "degrees")]
    public float overdampen_cusp_angle = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "overdampen exponent")]
    public float overdampen_exponent = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "crouch transition time", units: "seconds")]
    public float crouch_transition_time = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "engine moment", "", "higher moments make engine spin up slower")]
    public float engine_moment = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "engine max angular velocity", "", "higher moments make engine spin up slower")]
    public float engine_max_angular_velocity = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "flying torque scale", "", "big vehicles need to scale this down.  0 defaults to 1, which is generally a good value.  This is used with alien fighter physics")]
    public float flying_torque_scale = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "seat enterance acceleration scale", "", "how much do we scale the force the biped the applies down on the seat when he enters. 0 == no acceleration")]
    public float seat_enterance_acceleration_scale = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "seat exit accelersation scale", "", "how much do we scale the force the biped the applies down on the seat when he exits. 0 == no acceleration")]
    public float seat_exit_accelersation_scale = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "air friction deceleration", "", "human plane physics only. 0 is nothing.  1 is like thowing the engine to full reverse")]
    public float air_friction_deceleration = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "thrust scale", "", "human plane physics only. 0 is default (1)")]
    public float thrust_scale = 0;
    /// <summary>
    /// Explanation fields have no EditorMarkUp attribute. Each holds a heading and body text, which
    /// is an empty string when there is none, and the heading reads as a title for the fields that
    /// follow it.
    /// </summary>
    public Explanation _explanationField0 = new Explanation("$$$ VEHICLE $$$", "");
    /// <summary>
    /// Starts as string_id 0, produced by an explicit cast from the integer.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "flip message")]
    public string_id flip_message = (string_id)0;

    /// <summary>
    /// Two bytes of padding after flip_message. The array literal's length of 2 matches the
    /// attribute's count.
    /// </summary>
    [Padding(PaddingType.Padding, 2)]
    public byte[] _padding0 = [0, 0];

    /// <summary>
    /// 0x14 is 20, which matches new byte[20]. This one is marked PaddingType.Useless rather than
    /// PaddingType.Padding.
    /// </summary>
    [Padding(PaddingType.Useless, 0x14)]
    public byte[] _padding1 = new byte[20];
    /// <summary>
    /// The body text explains overdampen_cusp_angle and overdampen_exponent, which are declared
    /// earlier among the scalar fields. The embedded \n sequences break the text into lines.
    /// </summary>
    public Explanation _explanationField1 = new Explanation("steering overdampening", "when the steering is off by more than the cusp angle\nthe steering will overcompensate more and more.  when it\nis less, it overcompensates less and less.  the exponent\nshould be something in the neighborhood of 2.0\n");

    /// <summary>
    /// Four bytes, matching the four-element array literal.
    /// </summary>
    [Padding(PaddingType.Padding, 4)]
    public byte[] _padding2 = [0, 0, 0, 0];
    public Explanation _explanationField2 = new Explanation("engine", "");
    /// <summary>
    /// A variable-length list of gear_block entries that is empty on construction. Each entry
    /// carries its own shift timings and two torque curves.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "gears")]
    public tag_block<gear_block> gears = new();

    /// <summary>
    /// 0x10 is 16, which matches new byte[16].
    /// </summary>
    [Padding(PaddingType.Useless, 0x10)]
    public byte[] _padding3 = new byte[16];
    public Explanation _explanationField3 = new Explanation("sounds and effects", "");
    /// <summary>
    /// The string in each TagReference attribute names the group the reference points at: "snd!"
    /// for both sound fields, "effe" for the two effect fields and "foot" for the UNUSED slot.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "suspension sound")]
    [TagReference("snd!")]
    public TagReference suspension_sound = new();

    [EditorMarkUp(EditorMarkUpFlags.None, "crash sound")]
    [TagReference("snd!")]
    public TagReference crash_sound = new();

    /// <summary>
    /// This is the only reference marked EditorMarkUpFlags.ReadOnly instead of None.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "UNUSED")]
    [TagReference("foot")]
    public TagReference unused = new();

    [EditorMarkUp(EditorMarkUpFlags.None, "special effect")]
    [TagReference("effe")]
    public TagReference special_effect = new();

    [EditorMarkUp(EditorMarkUpFlags.None, "unused effect")]
    [TagReference("effe")]
    public TagReference unused_effect = new();
    public Explanation _explanationField4 = new Explanation("physics", "");
    /// <summary>
    /// TagStruct("HVPH") marks this as one embedded struct instead of a tag_block list. Exactly one
    /// instance exists, created by new().
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "havok vehicle physics")]
    [TagStruct("HVPH")]
    public havok_vehicle_physics_struct_block havok_vehicle_physics = new();
}

/// <summary>
/// One entry of vehicle_block.gears. It holds up-shift settings, a gear ratio and down-shift
/// settings, followed by a loaded and a cruising torque curve.
/// </summary>
[TagBlockDefinition(0x44, 0x44, 0x44, 0x0, 0x4, 0x00000010)]

public class gear_block
{
    /// <summary>
    /// Each shift direction has a minimum time and an engine scale. Here the units travel as the
    /// third string argument, "seconds" or "0-1", not through the named units argument that
    /// vehicle_block uses.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "min time to upshift", "", "seconds")]
    public float min_time_to_upshift = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "engine up-shift scale", "", "0-1")]
    public float engine_up_shift_scale = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "gear ratio")]
    public float gear_ratio = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "min time to downshift", "", "seconds")]
    public float min_time_to_downshift = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "engine down-shift scale", "", "0-1")]
    public float engine_down_shift_scale = 0;
    public Explanation _explanationField0 = new Explanation("loaded torque", "");
    /// <summary>
    /// Both curves use torque_curve_struct_block under the same "trcv" code. Each field gets its
    /// own instance from new(), so editing the loaded curve leaves the cruising curve unchanged.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "loaded torque curve")]
    [TagStruct("trcv")]
    public torque_curve_struct_block loaded_torque_curve = new();
    public Explanation _explanationField1 = new Explanation("cruising torque", "");
    [EditorMarkUp(EditorMarkUpFlags.None, "cruising torque curve")]
    [TagStruct("trcv")]
    public torque_curve_struct_block cruising_torque_curve = new();
    public Explanation _explanationField2 = new Explanation("gearing", "");

    /// <summary>
    /// 0xC is 12, which matches new byte[12].
    /// </summary>
    [Padding(PaddingType.Useless, 0xC)]
    public byte[] _padding0 = new byte[12];
}

/// <summary>
/// A fixed struct of six floats describing one torque curve, followed by padding. It is embedded
/// twice in every gear_block.
/// </summary>
[TagBlockDefinition(0x18, 0x18, 0x18, 0x0, 0x4, 0x00000001)]

public class torque_curve_struct_block
{
    /// <summary>
    /// min_torque and max_torque bound the curve. peak_torque_scale and past_peak_torque_exponent
    /// then shape it, going by their labels.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "min torque")]
    public float min_torque = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "max torque")]
    public float max_torque = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "peak torque scale")]
    public float peak_torque_scale = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "past peak torque exponent")]
    public float past_peak_torque_exponent = 0;

    [EditorMarkUp(EditorMarkUpFlags.None, "torque at max angular velocity", "", "generally 0 for loading torque and something less than max torque for cruising torque")]
    public float torque_at_max_angular_velocity = 0;

    /// <summary>
    /// A second sample point at twice the max angular velocity, following
    /// torque_at_max_angular_velocity just above it.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "torque at 2x max angular velocity")]
    public float torque_at_2x_max_angular_velocity = 0;

    /// <summary>
    /// Eight bytes, matching new byte[8] and the attribute's count.
    /// </summary>
    [Padding(PaddingType.Useless, 8)]
    public byte[] _padding0 = new byte[8];
}
