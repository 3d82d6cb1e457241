/*
 * Describes one block of AI vehicle-handling settings as a plain class of public fields, each
 * tagged with an EditorMarkUp label, a units hint and help text for the editor. Nearly every value
 * is a float covering pathfinding, turning, steering, throttle, charging, ramming, cover and
 * turtling. A flags word, an obstacle-size enum, two tag references and an AngleBounds complete
 * the settings. The trailing byte arrays and Explanation objects carry Padding attributes or
 * section titles rather than settings. The class has no methods, so any range or relation between
 * fields exists only in the help text and is not enforced here.
 */
using System;

using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Fields are public and set only by initializers or callers; nothing here checks values, so a
    /// negative radius or a throttle above 1 is stored exactly as given.
    /// </summary>
    [TagBlockDefinition(180, 180, 196, 1,4, 100)]
    public class character_vehicle_block
    {
        /// <summary>
        /// Marked [Flags] so values combine with bitwise OR; only bit 0 (value 1) is named, so 0
        /// means no flag set and any other stored bit shows up as an unnamed value rather than an
        /// error.
        /// </summary>
        [Flags]
        public enum b_vehicle_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "passengers adopt original squad", "", "", "")] passengers_adopt_original_squad = 1u << 0,
        }

        /// <summary>
        /// Members take implicit values 0 (none) through 6 (immobile) stored as a short; inserting
        /// a member in the middle would renumber everything after it and change what existing
        /// stored values mean.
        /// </summary>
        public enum e_obstacle_ignore_size : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")] none,
            [EditorMarkUp(EditorMarkUpFlags.None, "tiny", "", "", "")] tiny,
            [EditorMarkUp(EditorMarkUpFlags.None, "small", "", "", "")] small,
            [EditorMarkUp(EditorMarkUpFlags.None, "medium", "", "", "")] medium,
            [EditorMarkUp(EditorMarkUpFlags.None, "large", "", "", "")] large,
            [EditorMarkUp(EditorMarkUpFlags.None, "huge", "", "", "")] huge,
            [EditorMarkUp(EditorMarkUpFlags.None, "immobile", "", "", "")] immobile,
        }

        /// <summary>
        /// Test a flag with a bitwise AND, e.g. (vehicle_flags &amp;
        /// b_vehicle_flags.passengers_adopt_original_squad) != 0, rather than equality, since
        /// unnamed bits may also be set.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "vehicle flags", "", "", "")]
        public b_vehicle_flags vehicle_flags;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai pathfinding radius", "world units (Ground vehicles)", "", "")]
        public float ai_pathfinding_radius;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai destination radius", "world units (All vehicles)", "Distance within which goal is considered reached", "")]
        public float ai_destination_radius;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai deceleration distance", " (All vehicles)", "Distance from goal at which AI starts to decelerate", "")]
        public float ai_deceleration_distance;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai turning radius", "world units (Warthog, Pelican, Ghost)", "Idealized average turning radius (should reflect actual vehicle physics)", "")]
        public float ai_turning_radius;

        /// <summary>
        /// The label asks for a value below ai_turning_radius and the next field for one above it,
        /// e.g. inner 3, turning 5, ideal 8; the ordering is only advisory because no code here
        /// compares them.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "ai inner turning radius (< tr)", " (Warthogs)", "Idealized minimum turning radius (should reflect actual vehicle physics)", "")]
        public float ai_inner_turning_radius____tr;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai ideal turning radius (> tr)", " (Warthogs, ghosts)", "Ideal turning radius for rounding turns (barring obstacles, etc.)", "")]
        public float ai_ideal_turning_radius____tr;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai banshee steering maximum", "(banshees)", "", "")]
        public float ai_banshee_steering_maximum;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai max steering angle", "degrees (warthogs, ghosts, wraiths)", "Maximum steering angle from forward (ultimately controls turning speed)", "")]
        public float ai_max_steering_angle;

        /// <summary>
        /// Per its help text this is a per-tick limit, so with a delta of 5 and a maximum angle of
        /// 30 the steering needs 6 ticks to swing from straight ahead to full lock.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "ai max steering delta", "degrees (warthogs, dropships, ghosts, wraiths)", "Maximum delta in steering angle from one tick to the next (ultimately controls turn acceleration)", "")]
        public float ai_max_steering_delta;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai oversteering scale", "(warthogs, ghosts, wraiths)", "", "")]
        public float ai_oversteering_scale;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai oversteering bounds", "(banshees)", " Angle to goal at which AI will oversteer", "")]
        public AngleBounds ai_oversteering_bounds;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai sideslip distance", "(ghosts, dropships)", "Distance within which AI will strafe to target (as opposed to turning)", "")]
        public float ai_sideslip_distance;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai avoidance distance", "(banshees)", "Look-ahead distance for obstacle avoidance", "")]
        public float ai_avoidance_distance;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai min urgency", "[0-1] (Banshees)", "The minimum urgency with which a turn can be made (urgency = percent of maximum steering delta)", "")]
        public float ai_min_urgency; /* 0.0 to 1.0 */

        [EditorMarkUp(EditorMarkUpFlags.None, "ai throttle maximum", "(0 - 1) (all vehicles)", "", "")]
        public float ai_throttle_maximum; /* 0.0 to 1.0 */

        /// <summary>
        /// This and the next two throttle scales expect a fraction from 0 to 1 per their help text,
        /// the same range as ai_throttle_maximum, but unlike that field they carry no range
        /// comment.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "ai goal min throttle scale", " (warthogs, dropships, ghosts)", "scale on throttle when within 'ai deceleration distance' of goal (0...1)", "")]
        public float ai_goal_min_throttle_scale;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai turn min throttle scale", " (warthogs, dropships, ghosts)", " Scale on throttle due to nearness to a turn (0...1)", "")]
        public float ai_turn_min_throttle_scale;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai direction min throttle scale", " (warthogs, dropships, ghosts)", " Scale on throttle due to facing away from intended direction (0...1)", "")]
        public float ai_direction_min_throttle_scale;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai acceleration scale", " (warthogs, ghosts)", " The maximum allowable change in throttle between ticks", "")]
        public float ai_acceleration_scale;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai throttle blend", " (dropships, sentinels)", " The degree of throttle blending between one tick and the next (0 = no blending)", "")]
        public float ai_throttle_blend;

        [EditorMarkUp(EditorMarkUpFlags.None, "theoretical max speed", "wu/s (warthogs, dropships, ghosts)", " About how fast I can go.", "")]
        public float theoretical_max_speed;

        [EditorMarkUp(EditorMarkUpFlags.None, "error scale", " (warthogs, dropships)", " scale on the difference between desired and actual speed, applied to throttle", "")]
        public float error_scale;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai allowable aim deviation angle", "", "", "")]
        public float ai_allowable_aim_deviation_angle;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai charge tight angle distance", " (all vehicles)", " The distance at which the tight angle criterion is used for deciding to vehicle charge", "")]
        public float ai_charge_tight_angle_distance;

        /// <summary>
        /// Because this is a cosine, larger values give a narrower cone: 1.0 allows only dead
        /// ahead, 0.9 allows about 25.8 degrees off axis and 0 allows up to 90 degrees.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "ai charge tight angle", "[0-1] (all vehicles)", " Angle cosine within which the target must be when target is closer than tight angle distance in order to charge", "")]
        public float ai_charge_tight_angle; /* cosine */

        [EditorMarkUp(EditorMarkUpFlags.None, "ai charge repeat timeout", " (all vehicles)", " Time delay between vehicle charges", "")]
        public float ai_charge_repeat_timeout;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai charge look-ahead time", " (all vehicles)", " In deciding when to abort vehicle charge, look ahead these many seconds to predict time of contact", "")]
        public float ai_charge_look_ahead_time;

        /// <summary>
        /// Zero is a special value here and in ai_charge_abort_distance, with opposite readings per
        /// their help text: no range limit for considering a charge, and never abort one.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "ai charge consider distance", " (all vehicles)", " Consider charging the target when it is within this range (0 = infinite distance)", "")]
        public float ai_charge_consider_distance;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai charge abort distance", " (all vehicles)", " Abort the charge when the target get more than this far away (0 = never abort)", "")]
        public float ai_charge_abort_distance;

        /// <summary>
        /// Both ram times are in seconds although the units column is left empty; the trailing
        /// comments carry the unit instead.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "vehicle ram timeout", "", "The ram behavior stops after a maximum of the given number of seconds", "")]
        public float vehicle_ram_timeout; /* seconds */

        [EditorMarkUp(EditorMarkUpFlags.None, "ram paralysis time", "", "The ram behavior freezes the vehicle for a given number of seconds after performing the ram", "")]
        public float ram_paralysis_time; /* seconds */

        [EditorMarkUp(EditorMarkUpFlags.None, "ai cover damage threshold", " (all vehicles)", " Trigger a cover when recent damage is above given threshold (damage_vehicle_cover impulse)", "")]
        public float ai_cover_damage_threshold;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai cover min distance", " (all vehicles)", " When executing vehicle-cover, minimum distance from the target to flee to", "")]
        public float ai_cover_min_distance;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai cover time", " (all vehicles)", " How long to stay away from the target", "")]
        public float ai_cover_time;

        [EditorMarkUp(EditorMarkUpFlags.None, "ai cover min boost distance", " (all vehicles)", " Boosting allowed when distance to cover destination is greater then this.", "")]
        public float ai_cover_min_boost_distance;

        /// <summary>
        /// The units column says percent while other fractions in this block use 0 to 1, so check
        /// which scale existing data uses before entering values.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "turtling recent damage threshold", "%", "If vehicle turtling behavior is enabled, turtling is initiated if 'recent damage' surpasses the given threshold", "")]
        public float turtling_recent_damage_threshold;

        [EditorMarkUp(EditorMarkUpFlags.None, "turtling min time", "seconds", "If the vehicle turtling behavior is enabled, turtling occurs for at least the given time", "")]
        public float turtling_min_time; /* seconds */

        [EditorMarkUp(EditorMarkUpFlags.None, "turtling timeout", "seconds", "The turtled state times out after the given number of seconds", "")]
        public float turtling_timeout; /* seconds */

        [EditorMarkUp(EditorMarkUpFlags.None, "obstacle ignore size", "", "", "")]
        public e_obstacle_ignore_size obstacle_ignore_size;

        /// <summary>
        /// Both references carry the BlockName markup flag, and each is created at construction, so
        /// a freshly built block holds non-null TagReference objects before any tag is chosen.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "unit", "", "", "")]
        [TagReference("unit")]
        public TagReference unit = new TagReference();

        [EditorMarkUp(EditorMarkUpFlags.BlockName, "style", "", "", "")]
        [TagReference("styl")]
        public TagReference style = new TagReference();

        /// <summary>
        /// Each padding array is allocated at the length given in its Padding attribute (32, 8, 8,
        /// 8, 4, 8, 12, 4, 4, 8 bytes); if an attribute count changes, the array length must change
        /// with it so the two agree.
        /// </summary>
        [Padding(PaddingType.Useless, 32)]
        public byte[] _padding0 = new byte[32];
        [Padding(PaddingType.Useless, 8)]
        public byte[] _padding1 = new byte[8];
        /// <summary>
        /// Each Explanation holds only a title and an empty body, naming the sections Pathfinding,
        /// Turning, Steering, Throttle, Combat and Behavior; they sit between padding arrays, after
        /// all the settings they name.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("Pathfinding", "");

        [Padding(PaddingType.Useless, 8)]
        public byte[] _padding2 = new byte[8];
        public Explanation _explanationField1 = new Explanation("Turning", "");

        [Padding(PaddingType.Useless, 8)]
        public byte[] _padding3 = new byte[8];
        public Explanation _explanationField2 = new Explanation("Steering", "");

        [Padding(PaddingType.Useless, 4)]
        public byte[] _padding4 = new byte[4];
        public Explanation _explanationField3 = new Explanation("Throttle", "");

        [Padding(PaddingType.Useless, 8)]
        public byte[] _padding5 = new byte[8];
        public Explanation _explanationField4 = new Explanation("Combat", "");

        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding6 = new byte[12];
        public Explanation _explanationField5 = new Explanation("Behavior", "");

        [Padding(PaddingType.Useless, 4)]
        public byte[] _padding7 = new byte[4];
        [Padding(PaddingType.Useless, 4)]
        public byte[] _padding8 = new byte[4];
        [Padding(PaddingType.Useless, 8)]
        public byte[] _padding9 = new byte[8];
        /// <summary>
        /// Unlike the arrays above, this one uses PaddingType.Padding rather than Useless and also
        /// has an EditorMarkUp label; its 2 bytes likewise match the attribute count.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "I", "", "", "")]
        [Padding(PaddingType.Padding, 2)]
        public byte[] i = new byte[2];
    }
}
