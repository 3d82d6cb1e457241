/*
 * Declares data-only classes whose public fields describe the records of a unit definition tag:
 * melee damage references, postures, dialogue variants, powered seats, weapons, seats, boost and
 * lip-sync scales. Attributes on each class and field carry the editor label, unit text, tooltip,
 * allowed tag group, padding size or block-index link, while the classes hold no logic of their
 * own. The classes are independent except unit_seat_block, which nests an acceleration struct, a
 * camera struct and a list of HUD references, and holds an index that points back at its own block
 * type. Reference, struct, list and padding fields are allocated by their initializers, so they
 * are non-null after construction.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Holds five damage references, each limited by its attribute to the "jpt!" tag group and each
    /// starting as a fresh, separate TagReference instance.
    /// </summary>
    [TagBlockDefinition(40, 40, 80, 0x01, 0x04, 0x01)]
    public class unit_boarding_melee_struct_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "boarding melee damage", "")]
        [TagReference("jpt!")] public TagReference boarding_melee_damage = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "boarding melee response", "")]
        [TagReference("jpt!")] public TagReference boarding_melee_response = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "landing melee damage", "")]
        [TagReference("jpt!")] public TagReference landing_melee_damage = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "flurry melee damage", "")]
        [TagReference("jpt!")] public TagReference flurry_melee_damage = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "obstacle smash damage", "")]
        [TagReference("jpt!")] public TagReference obstacle_smash_damage = new TagReference();
    }

    [TagBlockDefinition(16, 140, 16, 0x00, 0x04, 0x14)]
    public class unit_postures_block
    {
        /// <summary>
        /// Unlike the other fields, this vector has no initializer and starts at the default value
        /// of RealVector3d.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "pill offset", "")]
        public RealVector3d pill_offset;
        /// <summary>
        /// The BlockName flag marks this string_id as the entry's name in the editor, and it starts
        /// at string_id 0.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "")]
        public string_id name = (string_id)0;
        /// <summary>
        /// The array length and the attribute size are both 24; a change to one needs the same
        /// change to the other.
        /// </summary>
        [Padding(PaddingType.Useless, 24)]
        public byte[] _padding0 = new byte[24];
    }

    [TagBlockDefinition(12, 12, 20, 0x00, 0x04, 0x10)]
    public class dialogue_variant_block
    {
        /// <summary>
        /// The tooltip requires this number to equal the suffix on the unit model's permutations,
        /// but nothing in this class checks that.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "variant number", "", "variant number to use this dialogue with (must match the suffix in the permutations on the unit's model)", "")]
        public Int16 variant_number;
        /// <summary>
        /// These two padding bytes follow the 16-bit variant number, so together they span four
        /// bytes before the four-byte unused padding.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];
        [Padding(PaddingType.Useless, 4)]
        public byte[] _padding1 = new byte[4];
        /// <summary>
        /// The attribute limits this reference to the "udlg" tag group.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "dialogue", "")]
        [TagReference("udlg")] public TagReference dialogue = new TagReference();
    }

    [TagBlockDefinition(8, 8, 8, 0x00, 0x04, 0x02)]
    public class powered_seat_block
    {
        /// <summary>
        /// Both times are in seconds, according to their unit labels, and have no initializer, so
        /// they start at 0.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "driver powerup time", "seconds")]
        public float driver_powerup_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "driver powerdown time", "seconds")]
        public float driver_powerdown_time;
        [Padding(PaddingType.Useless, 4)]
        public byte[] _padding0 = new byte[4];
        [Padding(PaddingType.Useless, 56)]
        public byte[] _padding1 = new byte[56];
    }

    [TagBlockDefinition(8, 8, 16, 0x00, 0x04, 0x04)]
    public class unit_weapon_block
    {
        /// <summary>
        /// The BlockName flag makes the editor name each entry after this weapon reference, which
        /// the attribute limits to the "weap" group.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "weapon", "")]
        [TagReference("weap")] public TagReference weapon = new TagReference();
        [Padding(PaddingType.Useless, 20)]
        public byte[] _padding0 = new byte[20];
    }

    [TagBlockDefinition(176, 1416, 192, 0x03, 0x04, 0x20)]
    public class unit_seat_block
    {
        /// <summary>
        /// Each named member is one bit, from bit 0 (invisible) to bit 19 (invisible under major
        /// damage). A seat can combine any of them, and bits 20 to 31 of the uint have no name.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "")]
        public b_flags flags;

        /// <summary>
        /// With [Flags], ToString on a combined value lists every set member's name, for example
        /// "driver, gunner" for 0x0C.
        /// </summary>
        [Flags]
        public enum b_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "invisible", "", "", "")]
            invisible = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "locked", "", "", "")]
            locked = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "driver", "", "", "")]
            driver = 1 << 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "gunner", "", "", "")]
            gunner = 1 << 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "third person camera", "", "", "")]
            third_person_camera = 1 << 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "allows weapons", "", "", "")]
            allows_weapons = 1 << 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "third person on enter", "", "", "")]
            third_person_on_enter = 1 << 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "first person camera slaved to gun.", "", "", "")]
            first_person_camera_slaved_to_gun = 1 << 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "allow vehicle communication animations", "", "", "")]
            allow_vehicle_communication_animations = 1 << 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "not valid without driver", "", "", "")]
            not_valid_without_driver = 1 << 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "allow AI noncombatants", "", "", "")]
            allow_ai_noncombatants = 1 << 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "boarding seat", "", "", "")]
            boarding_seat = 1 << 11,
            [EditorMarkUp(EditorMarkUpFlags.None, "ai firing disabled by max acceleration", "", "", "")]
            ai_firing_disabled_by_max_acceleration = 1 << 12,
            [EditorMarkUp(EditorMarkUpFlags.None, "boarding enters seat", "", "", "")]
            boarding_enters_seat = 1 << 13,
            [EditorMarkUp(EditorMarkUpFlags.None, "boarding need any passenger", "", "", "")]
            boarding_need_any_passenger = 1 << 14,
            [EditorMarkUp(EditorMarkUpFlags.None, "controls open and close", "", "", "")]
            controls_open_and_close = 1 << 15,
            [EditorMarkUp(EditorMarkUpFlags.None, "invalid for player", "", "", "")]
            invalid_for_player = 1 << 16,
            [EditorMarkUp(EditorMarkUpFlags.None, "invalid for non-player", "", "", "")]
            invalid_for_non_player = 1 << 17,
            [EditorMarkUp(EditorMarkUpFlags.None, "gunner (player only)", "", "", "")]
            gunner__player_only = 1 << 18,
            [EditorMarkUp(EditorMarkUpFlags.None, "invisible under major damage", "", "", "")]
            invisible_under_major_damage = 1 << 19,
        }

        [EditorMarkUp(EditorMarkUpFlags.BlockName, "label", "")]
        public string_id label;
        [EditorMarkUp(EditorMarkUpFlags.None, "marker name", "")]
        public string_id marker_name;
        [EditorMarkUp(EditorMarkUpFlags.None, "ping scale", "", "morgan is too lazy to make pings for each seat.", "")]
        public float ping_scale;
        [EditorMarkUp(EditorMarkUpFlags.None, "turnover time", "seconds", "how much time it takes to evict a rider from a flipped vehicle", "")]
        public float turnover_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "AI scariness", "")]
        public float ai_scariness;
        /// <summary>
        /// The members take implicit values: none is 0, passenger 1, gunner 2, small_cargo 3,
        /// large_cargo 4 and driver 5, stored as a short.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "ai seat type", "")]
        public e_ai_seat_type ai_seat_type;
        public enum e_ai_seat_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "NONE", "")]
            none,
            [EditorMarkUp(EditorMarkUpFlags.None, "passenger", "")]
            passenger,
            [EditorMarkUp(EditorMarkUpFlags.None, "gunner", "")]
            gunner,
            [EditorMarkUp(EditorMarkUpFlags.None, "small cargo", "")]
            small_cargo,
            [EditorMarkUp(EditorMarkUpFlags.None, "large cargo", "")]
            large_cargo,
            [EditorMarkUp(EditorMarkUpFlags.None, "driver", "")]
            driver,
        }
        [EditorMarkUp(EditorMarkUpFlags.None, "listener interpolation factor", "", "how far to interpolate listener position from camera to occupant's head", "")]
        public float listener_interpolation_factor;
        /// <summary>
        /// The first value is the yaw rate when the unit is not moving and the second is the rate
        /// at max speed reference, as the speed-dependent turn rate explanation below describes.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "yaw rate bounds", "degrees per second")]
        public RealBounds yaw_rate_bounds;
        [EditorMarkUp(EditorMarkUpFlags.None, "pitch rate bounds", "degrees per second", "", "")]
        public RealBounds pitch_rate_bounds;
        /// <summary>
        /// The explanation says the code turns speed into a value clamped to 0..1 against max speed
        /// reference, so any speed at or above it gets the right-hand rates.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "min speed reference", "")]
        public float min_speed_reference;
        [EditorMarkUp(EditorMarkUpFlags.None, "max speed reference", "")]
        public float max_speed_reference;
        /// <summary>
        /// This value shapes how speeds between zero and max speed reference map onto the rate
        /// bounds.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "speed exponent", "")]
        public float speed_exponent;
        [EditorMarkUp(EditorMarkUpFlags.None, "yaw minimum", "")]
        public float yaw_minimum;
        [EditorMarkUp(EditorMarkUpFlags.None, "yaw maximum", "")]
        public float yaw_maximum;
        /// <summary>
        /// The entry fields note below warns that this should stay at or under 3 world units,
        /// because players search no farther for a vehicle to enter. This class does not enforce
        /// it.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "entry radius", "", "how close to the entry marker a unit must be", "")]
        public float entry_radius;
        [EditorMarkUp(EditorMarkUpFlags.None, "entry marker cone angle", "", "angle from marker forward the unit must be", "")]
        public float entry_marker_cone_angle;
        [EditorMarkUp(EditorMarkUpFlags.None, "entry marker facing angle", "", "angle from unit facing the marker must be", "")]
        public float entry_marker_facing_angle;
        [EditorMarkUp(EditorMarkUpFlags.None, "maximum relative velocity", "")]
        public float maximum_relative_velocity;
        /// <summary>
        /// The ReadOnly flag stops the editor from changing this int, which has no initializer and
        /// so starts at 0.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "runtime invisible seat region index", "", "", "")]
        public int runtime_invisible_seat_region_index;

        /// <summary>
        /// This field and the string_id fields after it start at string_id 0 through an explicit
        /// cast.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "entry marker(s) name", "")]
        public string_id entry_marker_s__name = (string_id)0;

        [EditorMarkUp(EditorMarkUpFlags.None, "boarding grenade marker", "")]
        public string_id boarding_grenade_marker = (string_id)0;
        [EditorMarkUp(EditorMarkUpFlags.None, "boarding grenade string", "")]
        public string_id boarding_grenade_string = (string_id)0;
        [EditorMarkUp(EditorMarkUpFlags.None, "boarding melee string", "")]
        public string_id boarding_melee_string = (string_id)0;

        [Padding(PaddingType.Useless, 8)]
        public byte[] _padding0 = new byte[8];
        /// <summary>
        /// The "usas" struct is nested inside each seat and is allocated when the seat is created.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "acceleration", "")]
        [TagStruct("usas")]
        public unit_seat_acceleration_struct_block acceleration = new unit_seat_acceleration_struct_block();
        /// <summary>
        /// The BlockIndex attribute makes this short an index into unit_seat_block entries. It
        /// starts at -1, which is below every zero-based index. This field is separate from the
        /// boarding_seat bit in b_flags.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "boarding seat", "")]
        [BlockIndex(nameof(unit_seat_block), null, null)]
        public short boarding_seat = -1;
        /// <summary>
        /// Explanation objects hold only a heading and text for the editor, with no tag value. This
        /// one documents the yaw, pitch, speed reference and exponent fields above.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("speed dependant turn rates",
            "when the unit velocity is 0, the yaw/pitch rates are the left values\n" +
            "at [max speed reference], the yaw/pitch rates are the right values.\n" +
            "the max speed reference is what the code uses to generate a clamped speed from 0..1\nthe exponent controls how midrange speeds are interpreted.");
        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding1 = new byte[12];
        public Explanation _explanationField1 = new Explanation("camera fields", "");
        /// <summary>
        /// The camera settings live in a nested "uncs" struct that each seat allocates for itself.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "unit camera", "")]
        [TagStruct("uncs")]
        public unit_camera_struct_block unit_camera = new unit_camera_struct_block();

        /// <summary>
        /// This starts as an empty list of HUD references that each seat owns.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "unit hud interface", "")]
        public tag_block<unit_hud_reference_block> unit_hud_interface = new tag_block<unit_hud_reference_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "enter seat string", "")]
        public string_id enter_seat_string = (string_id)0;
        [Padding(PaddingType.Useless, 4)]
        public byte[] _padding2 = new byte[4];
        /// <summary>
        /// The attribute limits this reference to the "char" tag group.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "built-in gunner", "")]
        [TagReference("char")] public TagReference built_in_gunner = new TagReference();
        [Padding(PaddingType.Useless, 20)]
        public byte[] _padding3 = new byte[20];

        /// <summary>
        /// This heading introduces the entry fields. Its text is the source of the 3-world-unit
        /// limit on entry radius.
        /// </summary>
        public Explanation _explanationField2 = new Explanation("entry fields", "note: the entry radius shouldn't exceed 3 world units, \n" + 
            "as that is as far as the player will search for a vehicle\n" +
            "to enter.");

        [Padding(PaddingType.Useless, 20)]
        public byte[] _padding4 = new byte[20];

        [EditorMarkUp(EditorMarkUpFlags.None, "invisible seat region", "")]
        public string_id invisible_seat_region = (string_id)0;
    }

    /// <summary>
    /// Defines five boost floats with no unit labels; none has an initializer, so all start at 0.
    /// </summary>
    [TagBlockDefinition(20, 20, 20, 0x00, 0x04, 0x01)]
    public class unit_boost_struct_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "boost peak power", "")]
        public float boost_peak_power;
        [EditorMarkUp(EditorMarkUpFlags.None, "boost rise power", "")]
        public float boost_rise_power;
        [EditorMarkUp(EditorMarkUpFlags.None, "boost peak time", "")]
        public float boost_peak_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "boost fall power", "")]
        public float boost_fall_power;
        [EditorMarkUp(EditorMarkUpFlags.None, "dead time", "")]
        public float dead_time;
    }

    /// <summary>
    /// Defines two lip-sync weights, for attack and for decay, both floats that start at 0.
    /// </summary>
    [TagBlockDefinition(8, 8, 8, 0x01, 0x04, 0x01)]
    public class unit_lipsync_scales_struct_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "attack weight", "")]
        public float attack_weight;
        [EditorMarkUp(EditorMarkUpFlags.None, "decay weight", "")]
        public float decay_weight;
    }
}
