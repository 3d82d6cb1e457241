/*
 * Describes one weapon barrel entry as plain data: a class whose public fields hold firing rate,
 * error, projectile, recoil and effect settings, each tagged with EditorMarkUp for a label, a unit
 * and help text. Nested enums fix the choice lists and their storage widths, and b_flags packs
 * boolean options into one uint. Explanation fields sit between groups as titled headings, and
 * Padding byte arrays fill fixed gaps next to narrow fields. Reference-typed members are created
 * in their initializers, so a new instance carries no null sub-objects.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;
using System.Linq;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// The six integers are passed to the attribute as they stand. The class declares no
    /// constructor, so every default value comes from the field initializers below.
    /// </summary>
    [TagBlockDefinition(236, 360, 256, 2, 4, 2)]
    public class weapon_barrels
    {
        #region Enums
        /// <summary>
        /// Stored as a short. The members carry no explicit values, so they are numbered from 0 in
        /// order: none 0, continuous 1, instant 2. Reordering them changes which stored number
        /// means which choice.
        /// </summary>
        public enum e_prediction_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
            none,
            [EditorMarkUp(EditorMarkUpFlags.None, "continuous", "", "", "")]
            continuous,
            [EditorMarkUp(EditorMarkUpFlags.None, "instant", "", "", "")]
            instant
        }
        /// <summary>
        /// Short-backed and numbered by position, so quiet is 4 even though it reads as softer than
        /// medium. Append new entries at the end so that existing stored values keep their meaning.
        /// </summary>
        public enum e_firing_noise : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "silent", "", "", "")]
            silent,
            [EditorMarkUp(EditorMarkUpFlags.None, "medium", "", "", "")]
            medium,
            [EditorMarkUp(EditorMarkUpFlags.None, "loud", "", "", "")]
            loud,
            [EditorMarkUp(EditorMarkUpFlags.None, "shout", "", "", "")]
            shout,
            [EditorMarkUp(EditorMarkUpFlags.None, "quiet", "", "", "")]
            quiet
        }
        /// <summary>
        /// Two short-backed choices, point 0 and horizontal_fan 1. Together with
        /// projectiles_per_shot and distribution_angle it makes up the dual weapon error group.
        /// </summary>
        public enum e_distribution_function : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "point", "", "", "")]
            point,
            [EditorMarkUp(EditorMarkUpFlags.None, "horizontal fan", "", "", "")]
            horizontal_fan
        }
        /// <summary>
        /// Byte-backed, unlike the other enums, and numbered by position from teh_guardians__1__1
        /// at 0 through teleporter at 41, so all 42 members fit well under the byte limit of 255.
        /// Inserting a member anywhere but the end shifts every later value. For example, adding
        /// one before needler gives the new entry the stored value 7 and moves needler to 8.
        /// </summary>
        public enum e_damage_effect_reporting_type : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "teh guardians!!1!!1!", "", "", "")]
            teh_guardians__1__1,
            [EditorMarkUp(EditorMarkUpFlags.None, "falling damage", "", "", "")]
            falling_damage,
            [EditorMarkUp(EditorMarkUpFlags.None, "generic collision damage", "", "", "")]
            generic_collision_damage,
            [EditorMarkUp(EditorMarkUpFlags.None, "generic melee damage", "", "", "")]
            generic_melee_damage,
            [EditorMarkUp(EditorMarkUpFlags.None, "generic explosion", "", "", "")]
            generic_explosion,
            [EditorMarkUp(EditorMarkUpFlags.None, "magnum pistol", "", "", "")]
            magnum_pistol,
            [EditorMarkUp(EditorMarkUpFlags.None, "plasma pistol", "", "", "")]
            plasma_pistol,
            [EditorMarkUp(EditorMarkUpFlags.None, "needler", "", "", "")]
            needler,
            [EditorMarkUp(EditorMarkUpFlags.None, "smg", "", "", "")]
            smg,
            [EditorMarkUp(EditorMarkUpFlags.None, "plasma rifle", "", "", "")]
            plasma_rifle,
            [EditorMarkUp(EditorMarkUpFlags.None, "battle rifle", "", "", "")]
            battle_rifle,
            [EditorMarkUp(EditorMarkUpFlags.None, "carbine", "", "", "")]
            carbine,
            [EditorMarkUp(EditorMarkUpFlags.None, "shotgun", "", "", "")]
            shotgun,
            [EditorMarkUp(EditorMarkUpFlags.None, "sniper rifle", "", "", "")]
            sniper_rifle,
            [EditorMarkUp(EditorMarkUpFlags.None, "beam rifle", "", "", "")]
            beam_rifle,
            [EditorMarkUp(EditorMarkUpFlags.None, "rocket launcher", "", "", "")]
            rocket_launcher,
            [EditorMarkUp(EditorMarkUpFlags.None, "flak cannon", "", "", "")]
            flak_cannon,
            [EditorMarkUp(EditorMarkUpFlags.None, "brute shot", "", "", "")]
            brute_shot,
            [EditorMarkUp(EditorMarkUpFlags.None, "disintegrator", "", "", "")]
            disintegrator,
            [EditorMarkUp(EditorMarkUpFlags.None, "brute plasma rifle", "", "", "")]
            brute_plasma_rifle,
            [EditorMarkUp(EditorMarkUpFlags.None, "energy sword", "", "", "")]
            energy_sword,
            [EditorMarkUp(EditorMarkUpFlags.None, "frag grenade", "", "", "")]
            frag_grenade,
            [EditorMarkUp(EditorMarkUpFlags.None, "plasma grenade", "", "", "")]
            plasma_grenade,
            [EditorMarkUp(EditorMarkUpFlags.None, "flag melee damage", "", "", "")]
            flag_melee_damage,
            [EditorMarkUp(EditorMarkUpFlags.None, "bomb melee damage", "", "", "")]
            bomb_melee_damage,
            [EditorMarkUp(EditorMarkUpFlags.None, "bomb explosion damage", "", "", "")]
            bomb_explosion_damage,
            [EditorMarkUp(EditorMarkUpFlags.None, "ball melee damage", "", "", "")]
            ball_melee_damage,
            [EditorMarkUp(EditorMarkUpFlags.None, "human turret", "", "", "")]
            human_turret,
            [EditorMarkUp(EditorMarkUpFlags.None, "plasma turret", "", "", "")]
            plasma_turret,
            [EditorMarkUp(EditorMarkUpFlags.None, "banshee", "", "", "")]
            banshee,
            [EditorMarkUp(EditorMarkUpFlags.None, "ghost", "", "", "")]
            ghost,
            [EditorMarkUp(EditorMarkUpFlags.None, "mongoose", "", "", "")]
            mongoose,
            [EditorMarkUp(EditorMarkUpFlags.None, "scorpion", "", "", "")]
            scorpion,
            [EditorMarkUp(EditorMarkUpFlags.None, "spectre driver", "", "", "")]
            spectre_driver,
            [EditorMarkUp(EditorMarkUpFlags.None, "spectre gunner", "", "", "")]
            spectre_gunner,
            [EditorMarkUp(EditorMarkUpFlags.None, "warthog driver", "", "", "")]
            warthog_driver,
            [EditorMarkUp(EditorMarkUpFlags.None, "warthog gunner", "", "", "")]
            warthog_gunner,
            [EditorMarkUp(EditorMarkUpFlags.None, "wraith", "", "", "")]
            wraith,
            [EditorMarkUp(EditorMarkUpFlags.None, "tank", "", "", "")]
            tank,
            [EditorMarkUp(EditorMarkUpFlags.None, "sentinel beam", "", "", "")]
            sentinel_beam,
            [EditorMarkUp(EditorMarkUpFlags.None, "sentinel rpg", "", "", "")]
            sentinel_rpg,
            [EditorMarkUp(EditorMarkUpFlags.None, "teleporter", "", "", "")]
            teleporter
        }
        /// <summary>
        /// Short-backed, from linear 0 through zero 7. The field that uses it is followed by two
        /// bytes of padding, which together make 4 bytes.
        /// </summary>
        public enum e_angle_change_function : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "linear", "", "", "")]
            linear,
            [EditorMarkUp(EditorMarkUpFlags.None, "early", "", "", "")]
            early,
            [EditorMarkUp(EditorMarkUpFlags.None, "very early", "", "", "")]
            very_early,
            [EditorMarkUp(EditorMarkUpFlags.None, "late", "", "", "")]
            late,
            [EditorMarkUp(EditorMarkUpFlags.None, "very late", "", "", "")]
            very_late,
            [EditorMarkUp(EditorMarkUpFlags.None, "cosine", "", "", "")]
            cosine,
            [EditorMarkUp(EditorMarkUpFlags.None, "one", "", "", "")]
            one,
            [EditorMarkUp(EditorMarkUpFlags.None, "zero", "", "", "")]
            zero
        }
        /// <summary>
        /// Bit flags over a uint. Each member is a distinct power of two, from 1 (bit 0) to 8192
        /// (bit 13), which leaves bits 14 to 31 unused. Options combine with bitwise OR, for
        /// example random_firing_effects | projectiles_use_weapon_origin = 2 | 8 = 10. A test like
        /// (flags &amp; b_flags.can_fire_with_partial_ammo) != 0 checks a single option. The region
        /// around the members only groups source text and does not change any value.
        /// </summary>
        [Flags]
        public enum b_flags : uint
        {
            #region Type
            [EditorMarkUp(EditorMarkUpFlags.None, "tracks fired projectile", "", "poo poo ca ca pee pee", "")]
            tracks_fired_projectile = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "random firing effects", "", "rather than being chosen sequentially, firing effects are picked randomly", "")]
            random_firing_effects = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "can fire with partial ammo", "", "allows a weapon to be fired as long as there is a non-zero amount of ammunition loaded", "")]
            can_fire_with_partial_ammo = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "projectiles use weapon origin", "", "instead of coming out of the magic first person camera origin, the projectiles for this weapon actually come out of the gun", "")]
            projectiles_use_weapon_origin = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "ejects during chamber", "", "this trigger's ejection port is started during the key frame of its chamber animation", "")]
            ejects_during_chamber = 16,
            [EditorMarkUp(EditorMarkUpFlags.None, "use error when unzoomed", "", "", "")]
            use_error_when_unzoomed = 32,
            [EditorMarkUp(EditorMarkUpFlags.None, "projectile vector cannot be adjusted", "", "projectiles fired by this weapon cannot have their direction adjusted by the AI to hit the target", "")]
            projectile_vector_cannot_be_adjusted = 64,
            [EditorMarkUp(EditorMarkUpFlags.None, "projectiles have identical error", "", "", "")]
            projectiles_have_identical_error = 128,
            [EditorMarkUp(EditorMarkUpFlags.None, "projectiles fire parallel", "", "If there are multiple guns for this trigger, the projectiles emerge in parallel beams (rather than independant aiming)", "")]
            projectiles_fire_parallel = 256,
            [EditorMarkUp(EditorMarkUpFlags.None, "cant fire when others firing", "", "", "")]
            cant_fire_when_others_firing = 512,
            [EditorMarkUp(EditorMarkUpFlags.None, "cant fire when others recovering", "", "", "")]
            cant_fire_when_others_recovering = 1024,
            [EditorMarkUp(EditorMarkUpFlags.None, "don't clear fire bit after recovering", "", "", "")]
            don_t_clear_fire_bit_after_recovering = 2048,
            [EditorMarkUp(EditorMarkUpFlags.None, "stagger fire across multiple markers", "", "", "")]
            stagger_fire_across_multiple_markers = 4096,
            [EditorMarkUp(EditorMarkUpFlags.None, "fires locked projectiles", "", "", "")]
            fires_locked_projectiles = 8192,
            #endregion
        }
        #endregion
        #region Firing
        /// <summary>
        /// Heading for the firing group. It is built with a title and empty body text, unlike the
        /// prediction heading further down, which carries a sentence.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("firing", "");
        /// <summary>
        /// Defaults to -1 instead of 0, so a new barrel does not pick the first entry of the
        /// magazines block named in BlockIndex.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "magazine", "", "the magazine from which this trigger draws its ammunition", "")]
        [BlockIndex("magazines", null, null)]
        public short magazine = -1;
        /// <summary>
        /// Has no initializer, so it starts at the uint default of 0, with no option set.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        /// <summary>
        /// A bounds value, not a single rate. Per their help text, acceleration_time and
        /// deceleration_time just below set how long firing or idling takes to move between its
        /// initial and final rates, so change the three together.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "rounds per second", "", "the number of firing effects created per second", "")]
        public RealBounds rounds_per_second;
        [EditorMarkUp(EditorMarkUpFlags.None, "acceleration time", "seconds", "the continuous firing time it takes for the weapon to achieve its final rounds per second", "")]
        public float acceleration_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "deceleration time", "seconds", "the continuous idle time it takes for the weapon to return from its final rounds per second to its initial", "")]
        public float deceleration_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "barrel spin scale", "", "scale the barrel spin speed by this amount", "")]
        public float barrel_spin_scale;
        [EditorMarkUp(EditorMarkUpFlags.None, "blurred rate of fire", "", "a percentage between 0 and 1 which controls how soon in its firing animation the weapon blurs", "")]
        public float blurred_rate_of_fire;
        [EditorMarkUp(EditorMarkUpFlags.None, "optional barrel marker name", "", "", "")]
        public string_id optional_barrel_marker_name = (string_id)0;

        /// <summary>
        /// Uses ShortBounds, while the round counts below are plain shorts. All of them are signed
        /// 16-bit, so nothing above 32767 can be stored.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "shots per fire", "", "allows designer caps to the shots you can fire from one firing action", "")]
        public ShortBounds shots_per_fire;
        [EditorMarkUp(EditorMarkUpFlags.None, "fire recovery time", "seconds", "how long after a set of shots it takes before the barrel can fire again", "")]
        public float fire_recovery_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "soft recovery fraction", "", "how much of the recovery allows shots to be queued", "")]
        public float soft_recovery_fraction;
        [EditorMarkUp(EditorMarkUpFlags.None, "rounds per shot", "", "the number of rounds expended to create a single firing effect", "")]
        public short rounds_per_shot;
        [EditorMarkUp(EditorMarkUpFlags.None, "minimum rounds loaded", "", "the minimum number of rounds necessary to fire the weapon", "")]
        public short minimum_rounds_loaded;
        [EditorMarkUp(EditorMarkUpFlags.None, "rounds between tracers", "", "the number of non-tracer rounds fired between tracers", "")]
        public short rounds_between_tracers;

        /// <summary>
        /// The only heading in this class with body text. The two short-backed enums after it take
        /// 2 bytes each.
        /// </summary>
        public Explanation _explanationField1 = new Explanation("prediction properties", "what the behavior of this barrel is in a predicted network game");
        [EditorMarkUp(EditorMarkUpFlags.None, "prediction type", "", "", "")]
        public e_prediction_type prediction_type;
        [EditorMarkUp(EditorMarkUpFlags.None, "firing noise", "", "how loud this weapon appears to the AI", "")]
        public e_firing_noise firing_noise;
        #endregion
        #region Error
        public Explanation _explanationField2 = new Explanation("error", "");
        /// <summary>
        /// This pair and the pair after damage_error carry identical labels and help text, and the
        /// firing group and recoil group hold two more acceleration/deceleration pairs. The C#
        /// names differ only by suffix (none, 1, 2, 3), so check the surrounding heading before
        /// editing one, because the editor labels alone do not tell them apart.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "acceleration time", "seconds", "the continuous firing time it takes for the weapon to achieve its final error", "")]
        public float acceleration_time1;
        [EditorMarkUp(EditorMarkUpFlags.None, "deceleration time", "seconds", "the continuous idle time it takes for the weapon to return to its initial error", "")]
        public float deceleration_time1;
        [EditorMarkUp(EditorMarkUpFlags.None, "damage error", "", "the range of angles (in degrees) that a damaged weapon will skew fire", "")]
        public RealBounds damage_error;
        [EditorMarkUp(EditorMarkUpFlags.None, "acceleration time", "seconds", "the continuous firing time it takes for the weapon to achieve its final error", "")]
        public float acceleration_time2;
        [EditorMarkUp(EditorMarkUpFlags.None, "deceleration time", "seconds", "the continuous idle time it takes for the weapon to return to its initial error", "")]
        public float deceleration_time2;
        [EditorMarkUp(EditorMarkUpFlags.None, "minimum error", "degrees", "", "")]
        public float minimum_error;
        [EditorMarkUp(EditorMarkUpFlags.None, "error angle", "degrees", "", "")]
        public AngleBounds error_angle;
        /// <summary>
        /// Heading for the dual weapon error group. Its first two fields, distribution_function and
        /// projectiles_per_shot, are shorts back to back and fill 4 bytes before the float
        /// distribution_angle with no padding.
        /// </summary>
        public Explanation _explanationField3 = new Explanation("dual weapon error", "");
        [EditorMarkUp(EditorMarkUpFlags.None, "dual wield damage scale", "", "", "")]
        public float dual_wield_damage_scale;
        [EditorMarkUp(EditorMarkUpFlags.None, "distribution function", "", "", "")]
        public e_distribution_function distribution_function;
        [EditorMarkUp(EditorMarkUpFlags.None, "projectiles per shot", "", "", "")]
        public short projectiles_per_shot;
        [EditorMarkUp(EditorMarkUpFlags.None, "distribution angle", "degrees", "", "")]
        public float distribution_angle;
        /// <summary>
        /// Eight bytes of filler. Every padding field in this class has an array length equal to
        /// its Padding attribute's count (8, 3, 2, 8, 24), so change both together.
        /// </summary>
        [Padding(PaddingType.Padding, 8)]
        public byte[] _padding0 = new byte[8];
        /// <summary>
        /// Repeats the minimum_error and error_angle pair from the error group under suffix 1, with
        /// the same labels and units in degrees.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "minimum error", "degrees", "", "")]
        public float minimum_error1;
        [EditorMarkUp(EditorMarkUpFlags.None, "error angle", "degrees", "", "")]
        public AngleBounds error_angle1;

        /// <summary>
        /// Measured on the axes in its help text. For example, (0.1, 0, -0.05) moves the point 0.1
        /// world units forward and 0.05 down, with no sideways shift.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "first person offset", "world units", "+x is forward, +z is up, +y is left", "")]
        public RealPoint3d first_person_offset;
        #endregion
        #region Projectile
        public Explanation _explanationField4 = new Explanation("projectile", "");
        [EditorMarkUp(EditorMarkUpFlags.None, "damage effect reporting type", "", "", "")]
        public e_damage_effect_reporting_type damage_effect_reporting_type;
        /// <summary>
        /// Three bytes after the single-byte reporting type, so the type and this filler occupy 4
        /// bytes before projectile.
        /// </summary>
        [Padding(PaddingType.Padding, 3)]
        public byte[] _padding1 = new byte[3];
        /// <summary>
        /// The TagReference attribute carries the group tag proj. The field is created up front, so
        /// a new barrel already holds a reference object rather than null.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "projectile", "", "", "")]
        [TagReference("proj")]
        public TagReference projectile = new TagReference();
        #endregion
        #region Damage Effect
        /// <summary>
        /// Created in its initializer and marked with TagStruct under wbde, so this nested block
        /// exists as soon as the barrel does.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "eh", "", "", "")]
        [TagStruct("wbde")]
        public weapon_barrel_damage_effect_struct_block eh = new weapon_barrel_damage_effect_struct_block();
        /// <summary>
        /// Heading for the misc group. Like the firing heading, it has a title and no body text.
        /// </summary>
        public Explanation _explanationField5 = new Explanation("misc", "");
        [EditorMarkUp(EditorMarkUpFlags.None, "ejection port recovery time", "", "the amount of time (in seconds) it takes for the ejection port to transition from 1.0 (open) to 0.0 (closed) after a shot has been fired", "")]
        public float ejection_port_recovery_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "illumination recovery time", "", "the amount of time (in seconds) it takes the illumination function to transition from 1.0 (bright) to 0.0 (dark) after a shot has been fired", "")]
        public float illumination_recovery_time;
        /// <summary>
        /// The heat and age amounts both carry the unit [0,1], so a round adds a fraction. For
        /// example, at 0.25 heat per round, four rounds add up to 1.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "heat generated per round", "[0,1]", "the amount of heat generated each time the trigger is fired", "")]
        public float heat_generated_per_round;
        [EditorMarkUp(EditorMarkUpFlags.None, "age generated per round", "[0,1]", "the amount the weapon ages each time the trigger is fired", "")]
        public float age_generated_per_round;
        [EditorMarkUp(EditorMarkUpFlags.None, "overload time", "seconds", "the next trigger fires this often while holding down this trigger", "")]
        public float overload_time;
        #endregion
        #region Angle Change (Recoil)
        /// <summary>
        /// Heading for recoil. Its fields follow the same initial-to-final pattern as the rate and
        /// error groups: a bounds value, an acceleration/deceleration pair and a curve choice.
        /// </summary>
        public Explanation _explanationField6 = new Explanation("angle change (recoil)", "");
        [EditorMarkUp(EditorMarkUpFlags.None, "angle change per shot", "", "angle change per shot of the weapon during firing", "")]
        public AngleBounds angle_change_per_shot;
        [EditorMarkUp(EditorMarkUpFlags.None, "acceleration time", "seconds", "the continuous firing time it takes for the weapon to achieve its final angle change per shot", "")]
        public float acceleration_time3;
        [EditorMarkUp(EditorMarkUpFlags.None, "deceleration time", "seconds", "the continuous idle time it takes for the weapon to return to its initial angle change per shot", "")]
        public float deceleration_time3;
        /// <summary>
        /// Picks one of the e_angle_change_function curves. It is stored as a short, so the two
        /// padding bytes right after it bring it to 4 bytes.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "angle change function", "", "function used to scale between initial and final angle change per shot", "")]
        public e_angle_change_function angle_change_function;
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding2 = new byte[2];
        /// <summary>
        /// Two more filler arrays, of 8 and 24 bytes, follow the 2-byte one. That makes 34 bytes of
        /// padding in a row before firing_effects.
        /// </summary>
        [Padding(PaddingType.Padding, 8)]
        public byte[] _padding3 = new byte[8];
        [Padding(PaddingType.Padding, 24)]
        public byte[] _padding4 = new byte[24];
        #endregion
        #region Firing Effects
        /// <summary>
        /// A generic tag_block list of barrel_firing_effect_block entries, created empty. Per its
        /// help text, the random_firing_effects flag switches picking from this list between
        /// sequential and random.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "firing effects", "", "firing effects determine what happens when this trigger is fired", "")]
        public tag_block<barrel_firing_effect_block> firing_effects = new tag_block<barrel_firing_effect_block>();
        #endregion
    }
}
