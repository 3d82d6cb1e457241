/*
 * Declares data-only classes that describe tag block layouts. Each public field carries attributes
 * that give an editor label, a units or range string and help text, and each class carries a
 * TagBlockDefinition with numeric parameters. The classes have no methods. The character physics
 * block embeds a ground, a flying, a dead and a sentinel struct block as fields, and holds
 * tag_block lists of sphere and pill shapes. Padding fields reserve byte runs between data fields,
 * and Explanation fields attach titled text sections that hold no editable value.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.HEK;
using System;
using System.Linq;
using Mutation.Halo.TagGroups.Tags;

namespace Mutation.Halo.TagGroups.Tags
{
    //***********************************************************************
    //	campaign_metagame_bucket_struct_block
    //***********************************************************************
    [TagBlockDefinition(2, 2, 2, 0, 4, 1)]
    public class campaign_metagame_bucket_struct_block
    {
        /// <summary>
        /// Entries take implicit numbers from zero in declaration order and are stored in one byte.
        /// So brute is 0, grunt 1, marine 4, and engineer_recharge_station, the last of 45 entries,
        /// is 44. Inserting or reordering an entry renumbers every entry after it, which changes
        /// what any stored byte means.
        /// </summary>
        public enum e_type : byte
        {
            /// <summary>
            /// Each label repeats its identifier. All entries use EditorMarkUpFlags.None, unlike
            /// the BlockName flag used on the palette reference further down.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "brute", "", "", "")]
            brute,
            [EditorMarkUp(EditorMarkUpFlags.None, "grunt", "", "", "")]
            grunt,
            [EditorMarkUp(EditorMarkUpFlags.None, "jackal", "", "", "")]
            jackal,
            [EditorMarkUp(EditorMarkUpFlags.None, "skirmisher", "", "", "")]
            skirmisher,
            [EditorMarkUp(EditorMarkUpFlags.None, "marine", "", "", "")]
            marine,
            [EditorMarkUp(EditorMarkUpFlags.None, "spartan", "", "", "")]
            spartan,
            [EditorMarkUp(EditorMarkUpFlags.None, "bugger", "", "", "")]
            bugger,
            [EditorMarkUp(EditorMarkUpFlags.None, "hunter", "", "", "")]
            hunter,
            [EditorMarkUp(EditorMarkUpFlags.None, "flood_infection", "", "", "")]
            flood_infection,
            [EditorMarkUp(EditorMarkUpFlags.None, "flood_carrier", "", "", "")]
            flood_carrier,
            [EditorMarkUp(EditorMarkUpFlags.None, "flood_combat", "", "", "")]
            flood_combat,
            [EditorMarkUp(EditorMarkUpFlags.None, "flood_pure", "", "", "")]
            flood_pure,
            [EditorMarkUp(EditorMarkUpFlags.None, "sentinel", "", "", "")]
            sentinel,
            [EditorMarkUp(EditorMarkUpFlags.None, "elite", "", "", "")]
            elite,
            [EditorMarkUp(EditorMarkUpFlags.None, "engineer", "", "", "")]
            engineer,
            [EditorMarkUp(EditorMarkUpFlags.None, "mule", "", "", "")]
            mule,
            [EditorMarkUp(EditorMarkUpFlags.None, "turret", "", "", "")]
            turret,
            [EditorMarkUp(EditorMarkUpFlags.None, "mongoose", "", "", "")]
            mongoose,
            [EditorMarkUp(EditorMarkUpFlags.None, "warthog", "", "", "")]
            warthog,
            [EditorMarkUp(EditorMarkUpFlags.None, "scorpion", "", "", "")]
            scorpion,
            [EditorMarkUp(EditorMarkUpFlags.None, "hornet", "", "", "")]
            hornet,
            [EditorMarkUp(EditorMarkUpFlags.None, "pelican", "", "", "")]
            pelican,
            [EditorMarkUp(EditorMarkUpFlags.None, "revenant", "", "", "")]
            revenant,
            [EditorMarkUp(EditorMarkUpFlags.None, "seraph", "", "", "")]
            seraph,
            [EditorMarkUp(EditorMarkUpFlags.None, "shade", "", "", "")]
            shade,
            [EditorMarkUp(EditorMarkUpFlags.None, "watchtower", "", "", "")]
            watchtower,
            [EditorMarkUp(EditorMarkUpFlags.None, "ghost", "", "", "")]
            ghost,
            [EditorMarkUp(EditorMarkUpFlags.None, "chopper", "", "", "")]
            chopper,
            [EditorMarkUp(EditorMarkUpFlags.None, "mauler", "", "", "")]
            mauler,
            [EditorMarkUp(EditorMarkUpFlags.None, "wraith", "", "", "")]
            wraith,
            [EditorMarkUp(EditorMarkUpFlags.None, "banshee", "", "", "")]
            banshee,
            [EditorMarkUp(EditorMarkUpFlags.None, "phantom", "", "", "")]
            phantom,
            [EditorMarkUp(EditorMarkUpFlags.None, "scarab", "", "", "")]
            scarab,
            [EditorMarkUp(EditorMarkUpFlags.None, "guntower", "", "", "")]
            guntower,
            [EditorMarkUp(EditorMarkUpFlags.None, "tuning_fork", "", "", "")]
            tuning_fork,
            [EditorMarkUp(EditorMarkUpFlags.None, "broadsword", "", "", "")]
            broadsword,
            [EditorMarkUp(EditorMarkUpFlags.None, "mammoth", "", "", "")]
            mammoth,
            [EditorMarkUp(EditorMarkUpFlags.None, "lich", "", "", "")]
            lich,
            [EditorMarkUp(EditorMarkUpFlags.None, "mantis", "", "", "")]
            mantis,
            [EditorMarkUp(EditorMarkUpFlags.None, "wasp", "", "", "")]
            wasp,
            [EditorMarkUp(EditorMarkUpFlags.None, "phaeton", "", "", "")]
            phaeton,
            [EditorMarkUp(EditorMarkUpFlags.None, "bishop", "", "", "")]
            bishop,
            [EditorMarkUp(EditorMarkUpFlags.None, "knight", "", "", "")]
            knight,
            [EditorMarkUp(EditorMarkUpFlags.None, "pawn", "", "", "")]
            pawn,
            /// <summary>
            /// Labels in this enum keep the underscores of their identifiers, whereas several
            /// e_class labels replace them with spaces.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "engineer_recharge_station", "", "", "")]
            engineer_recharge_station,
        };

        /// <summary>
        /// Also numbered implicitly from zero in one byte, so infantry is 0, hero is 2 and
        /// standard_vehicle is 7. Nothing here links a class to a type, so any pairing can be
        /// stored, such as a vehicle type with the infantry class.
        /// </summary>
        public enum e_class : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "infantry", "", "", "")]
            infantry,
            [EditorMarkUp(EditorMarkUpFlags.None, "leader", "", "", "")]
            leader,
            [EditorMarkUp(EditorMarkUpFlags.None, "hero", "", "", "")]
            hero,
            [EditorMarkUp(EditorMarkUpFlags.None, "specialist", "", "", "")]
            specialist,
            /// <summary>
            /// The label has a space where the identifier has an underscore, so code that reads
            /// labels sees "light vehicle", not the field name.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "light vehicle", "", "", "")]
            light_vehicle,
            [EditorMarkUp(EditorMarkUpFlags.None, "heavy vehicle", "", "", "")]
            heavy_vehicle,
            [EditorMarkUp(EditorMarkUpFlags.None, "giant vehicle", "", "", "")]
            giant_vehicle,
            [EditorMarkUp(EditorMarkUpFlags.None, "standard vehicle", "", "", "")]
            standard_vehicle,
        };

        /// <summary>
        /// Two independent single-byte enum fields; no validation in this class restricts which
        /// combinations occur.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
        public e_type type;
        /// <summary>
        /// The @ prefix lets the C# keyword class serve as a field name; reflection still reports
        /// the name as class.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "class", "", "", "")]
        public e_class @class;
    };

    //***********************************************************************
    //	character_firing_pattern_block
    //***********************************************************************
    [TagBlockDefinition(64, 64, 64, 0, 4, 2)]
    public class character_firing_pattern_block
    {
        /// <summary>
        /// Zero is special here: it does not mean zero shots per second. Code that turns this rate
        /// into an interval has to handle zero before dividing.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "rate of fire", "", "how many times per second we pull the trigger (zero = continuously held down)", "")]
        public float rate_of_fire;
        /// <summary>
        /// The "[0,1]" units string is metadata only. Nothing in this class clamps the float, so
        /// values outside that range can be stored.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "target tracking", "[0,1]", "how well our bursts track moving targets. 0.0= fire at the position they were standing when we started the burst. 1.0= fire at current position", "")]
        public float target_tracking;
        [EditorMarkUp(EditorMarkUpFlags.None, "target leading", "[0,1]", "how much we lead moving targets. 0.0= no prediction. 1.0= predict completely.", "")]
        public float target_leading;
        /// <summary>
        /// Radius and angle together choose the point where each burst starts, as the burst
        /// geometry explanation below describes. maximum_error_angle further limits this radius.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "burst origin radius", "world units", "how far away from the target the starting point is", "")]
        public float burst_origin_radius;
        [EditorMarkUp(EditorMarkUpFlags.None, "burst origin angle", "degrees", "the range from the horizontal that our starting error can be", "")]
        public float burst_origin_angle;
        /// <summary>
        /// Unlike the single-valued origin radius, the return length is a RealBounds range, as are
        /// burst duration and separation.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "burst return length", "world units", "how far the burst point moves back towards the target (could be negative)", "")]
        public RealBounds burst_return_length;
        [EditorMarkUp(EditorMarkUpFlags.None, "burst return angle", "degrees", "the range from the horizontal that the return direction can be", "")]
        public float burst_return_angle;
        /// <summary>
        /// Duration and separation are both ranges, so the firing and waiting times can differ from
        /// burst to burst within their bounds.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "burst duration", "seconds", "how long each burst we fire is", "")]
        public RealBounds burst_duration;
        [EditorMarkUp(EditorMarkUpFlags.None, "burst separation", "seconds", "how long we wait between bursts", "")]
        public RealBounds burst_separation;
        /// <summary>
        /// Because zero means no modifier, a value of 0 and a value of 1 both leave damage at its
        /// normal fraction. Only values between them, or above 1, change the result.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "weapon damage modifier", "", "what fraction of its normal damage our weapon inflicts (zero = no modifier)", "")]
        public float weapon_damage_modifier;
        [EditorMarkUp(EditorMarkUpFlags.None, "projectile error", "degrees", "error added to every projectile we fire", "")]
        public float projectile_error;
        /// <summary>
        /// Zero means unlimited, so the scale is discontinuous at zero: a small positive value is
        /// the tightest limit, yet 0 removes the limit entirely.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "burst angular velocity", "degrees per second", "the maximum rate at which we can sweep our fire (zero = unlimited)", "")]
        public float burst_angular_velocity;
        /// <summary>
        /// This angle caps the miss, which in turn bounds how far the burst origin radius can place
        /// the starting point from the target.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "maximum error angle", "degrees", "cap on the maximum angle by which we will miss target (restriction on burst origin radius", "")]
        public float maximum_error_angle;
        /// <summary>
        /// An Explanation holds a title and body text instead of a stored value. This one describes
        /// how the origin and return fields above combine during one burst.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("burst geometry", "at the start of every burst we pick a random point near the target to fire at, on either the left or the right side.\nthe burst origin angle controls whether this error is exactly horizontal or might have some vertical component.\n\nover the course of the burst we move our projectiles back in the opposite direction towards the target. this return motion is also controlled by an angle that specifies how close to the horizontal it is.\n\nfor example if the burst origin angle and the burst return angle were both zero, and the return length was the same as the burst length, every burst would start the same amount away from the target (on either the left or right) and move back to exactly over the target at the end of the burst.");
        /// <summary>
        /// The array length must match the count in the Padding attribute, 12 here. The same rule
        /// applies to every padding field in this document.
        /// </summary>
        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding0 = new byte[12];
    };

    //***********************************************************************
    //	character_palette_block
    //***********************************************************************
    [TagBlockDefinition(8, 8, 16, 0, 4, 64)]
    public class character_palette_block
    {
        /// <summary>
        /// The BlockName flag marks this reference as the field that names each palette entry. The
        /// TagReference attribute restricts it to the group code "char". The field is initialized
        /// at construction, so it is not null on a new block.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "reference", "", "", "")]
        [TagReference("char")]
        public TagReference reference = new TagReference();
    };

    //***********************************************************************
    //	character_physics_struct_block
    //***********************************************************************
    [TagBlockDefinition(148, 396, 160, 0, 4, 1)]
    public class character_physics_struct_block
    {
        /// <summary>
        /// Each flag is a single bit from 1 to 64 and combines with bitwise OR. For example,
        /// use_player_physics | flying is 4 | 16 = 20. The Flags attribute makes ToString list the
        /// set names.
        /// </summary>
        [Flags]public enum b_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "centered_at_origin", "", "", "")]
            centered_at_origin = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "shape spherical", "", "", "")]
            shape_spherical = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "use player physics", "", "", "")]
            use_player_physics = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "climb any surface", "", "", "")]
            climb_any_surface = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "flying", "", "", "")]
            flying = 16,
            [EditorMarkUp(EditorMarkUpFlags.None, "not physical", "", "", "")]
            not_physical = 32,
            [EditorMarkUp(EditorMarkUpFlags.None, "dead character collision group", "", "", "")]
            dead_character_collision_group = 64,
        };

        /// <summary>
        /// A zero value clears all seven flags; bits above 64 have no named meaning in this enum.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "height standing", "", "", "")]
        public float height_standing;
        [EditorMarkUp(EditorMarkUpFlags.None, "height crouching", "", "", "")]
        public float height_crouching;
        [EditorMarkUp(EditorMarkUpFlags.None, "radius", "", "", "")]
        public float radius;
        [EditorMarkUp(EditorMarkUpFlags.None, "mass", "", "", "")]
        public float mass;
        /// <summary>
        /// The living and dead collision materials are separate fields, so a character can change
        /// material when it dies. Both are set by an explicit cast from zero.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "living material name", "", "collision material used when character is alive", "")]
        public string_id living_material_name = (string_id)0;
        [EditorMarkUp(EditorMarkUpFlags.None, "dead material name", "", "collision material used when character is dead", "")]
        public string_id dead_material_name = (string_id)0;
        /// <summary>
        /// Three consecutive runs of 16, 4 and 20 bytes reserve 40 bytes in total. The PaddingType
        /// differs on the middle run, so the three are kept as separate fields instead of being
        /// merged.
        /// </summary>
        [Padding(PaddingType.Useless, 16)]
        public byte[] _padding0 = new byte[16];
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding1 = new byte[4];
        [Padding(PaddingType.Useless, 20)]
        public byte[] _padding2 = new byte[20];
        /// <summary>
        /// dead_sphere_shapes and sphere_shapes share the spheres_block element type but are
        /// separate lists. Each tag_block is created at construction, so it starts non-null.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "dead sphere shapes", "", "", "")]
        public tag_block<spheres_block> dead_sphere_shapes = new tag_block<spheres_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "pill shapes", "", "", "")]
        public tag_block<pills_block> pill_shapes = new tag_block<pills_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "sphere shapes", "", "", "")]
        public tag_block<spheres_block> sphere_shapes = new tag_block<spheres_block>();
        /// <summary>
        /// An Explanation with empty body text acts as a heading before the ground physics struct.
        /// The three headings that follow work the same way.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("ground", "");
        /// <summary>
        /// A TagStruct field embeds a single nested block instead of a list. Each of the four
        /// embedded structs carries its own four-character code.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "ground physics", "", "", "")]
        [TagStruct("chgr")]
        public character_physics_ground_struct_block ground_physics = new character_physics_ground_struct_block();
        public Explanation _explanationField1 = new Explanation("flying", "");
        [EditorMarkUp(EditorMarkUpFlags.None, "flying physics", "", "", "")]
        [TagStruct("chfl")]
        public character_physics_flying_struct_block flying_physics = new character_physics_flying_struct_block();
        public Explanation _explanationField2 = new Explanation("dead", "");
        [EditorMarkUp(EditorMarkUpFlags.None, "dead physics", "", "", "")]
        [TagStruct("chdd")]
        public character_physics_dead_struct_block dead_physics = new character_physics_dead_struct_block();
        public Explanation _explanationField3 = new Explanation("sentinel", "");
        [EditorMarkUp(EditorMarkUpFlags.None, "sentinel physics", "", "", "")]
        [TagStruct("chsn")]
        public character_physics_sentinel_struct_block sentinel_physics = new character_physics_sentinel_struct_block();
    };

    //***********************************************************************
    //	character_physics_ground_struct_block
    //***********************************************************************
    [TagBlockDefinition(48, 48, 48, 0, 4, 1)]
    public class character_physics_ground_struct_block
    {
        /// <summary>
        /// All five angles are in degrees. Downhill and uphill each have a falloff angle and a
        /// cutoff angle, stored as separate fields with no ordering check.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "maximum slope angle", "degrees", "", "")]
        public float maximum_slope_angle;
        [EditorMarkUp(EditorMarkUpFlags.None, "downhill falloff angle", "degrees", "", "")]
        public float downhill_falloff_angle;
        [EditorMarkUp(EditorMarkUpFlags.None, "downhill cutoff angle", "degrees", "", "")]
        public float downhill_cutoff_angle;
        [EditorMarkUp(EditorMarkUpFlags.None, "uphill falloff angle", "degrees", "", "")]
        public float uphill_falloff_angle;
        [EditorMarkUp(EditorMarkUpFlags.None, "uphill cutoff angle", "degrees", "", "")]
        public float uphill_cutoff_angle;
        /// <summary>
        /// The velocity scales are unitless multipliers; nothing here bounds them.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "downhill velocity scale", "", "", "")]
        public float downhill_velocity_scale;
        [EditorMarkUp(EditorMarkUpFlags.None, "uphill velocity scale", "", "", "")]
        public float uphill_velocity_scale;
        /// <summary>
        /// Four padding runs of 16, 8, 20 and 16 bytes reserve 60 bytes. The 20-byte run uses
        /// PaddingType.Padding and the others use Useless.
        /// </summary>
        [Padding(PaddingType.Useless, 16)]
        public byte[] _padding0 = new byte[16];
        [Padding(PaddingType.Useless, 8)]
        public byte[] _padding1 = new byte[8];
        [Padding(PaddingType.Padding, 20)]
        public byte[] _padding2 = new byte[20];
        [Padding(PaddingType.Useless, 16)]
        public byte[] _padding3 = new byte[16];
    };

    //***********************************************************************
    //	character_physics_flying_struct_block
    //***********************************************************************
    [TagBlockDefinition(44, 44, 44, 0, 4, 1)]
    public class character_physics_flying_struct_block
    {
        /// <summary>
        /// The bank is described by a target angle plus separate apply and decay times, so entering
        /// and leaving a bank can take different durations.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "bank angle", "degrees", "angle at which we bank left/right when sidestepping or turning while moving forwards", "")]
        public float bank_angle;
        [EditorMarkUp(EditorMarkUpFlags.None, "bank apply time", "seconds", "time it takes us to apply a bank", "")]
        public float bank_apply_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "bank decay time", "seconds", "time it takes us to recover from a bank", "")]
        public float bank_decay_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "pitch ratio", "", "amount that we pitch up/down when moving up or down", "")]
        public float pitch_ratio;
        /// <summary>
        /// Both velocity limits apply when not crouching. Crouching speed is adjusted through
        /// crouch_velocity_modifier below.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "max velocity", "world units per second", "max velocity when not crouching", "")]
        public float max_velocity;
        [EditorMarkUp(EditorMarkUpFlags.None, "max sidestep velocity", "world units per second", "max sideways or up/down velocity when not crouching", "")]
        public float max_sidestep_velocity;
        [EditorMarkUp(EditorMarkUpFlags.None, "acceleration", "world units per second squared", "", "")]
        public float acceleration;
        [EditorMarkUp(EditorMarkUpFlags.None, "deceleration", "world units per second squared", "", "")]
        public float deceleration;
        [EditorMarkUp(EditorMarkUpFlags.None, "angular velocity maximum", "degrees per second", "turn rate", "")]
        public float angular_velocity_maximum;
        [EditorMarkUp(EditorMarkUpFlags.None, "angular acceleration maximum", "degrees per second squared", "turn acceleration rate", "")]
        public float angular_acceleration_maximum;
        /// <summary>
        /// Zero means the same speed, so a zero modifier leaves flight speed unchanged when
        /// crouching. The "[0,1]" string is not enforced here.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "crouch velocity modifier", "[0,1]", "how much slower we fly if crouching (zero = same speed)", "")]
        public float crouch_velocity_modifier;
        [Padding(PaddingType.Useless, 16)]
        public byte[] _padding0 = new byte[16];
    };

    //***********************************************************************
    //	character_physics_dead_struct_block
    //***********************************************************************
    [TagBlockDefinition(0, 0, 0, 0, 4, 1)]
    public class character_physics_dead_struct_block
    {
        /// <summary>
        /// This block has no data fields, only 16 bytes of padding. Its TagBlockDefinition has
        /// zeros in the first three parameters, where the other classes have nonzero values.
        /// </summary>
        [Padding(PaddingType.Useless, 16)]
        public byte[] _padding0 = new byte[16];
    };

    //***********************************************************************
    //	character_physics_sentinel_struct_block
    //***********************************************************************
    [TagBlockDefinition(0, 0, 0, 0, 4, 1)]
    public class character_physics_sentinel_struct_block
    {
        /// <summary>
        /// This block has the same shape as the dead physics block: no data fields, only 16 bytes
        /// of padding.
        /// </summary>
        [Padding(PaddingType.Useless, 16)]
        public byte[] _padding0 = new byte[16];
    };
}
