/*
 * Declares the stored layout and editor description of a damage effect tag as plain data with no
 * logic. damage_effect_block derives from TagInstance, and most of its public fields carry either
 * an EditorMarkUp attribute (label, units, tooltip) or a Padding attribute with a byte count.
 * Explanation fields sit between groups of fields to add headings and help text. Nested enums type
 * the flag and choice fields, and damage_outer_cone_angle_struct_block holds one angle that the
 * main class embeds through its TagStruct-marked field.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// The group attribute passes the four-character code "jpt!" and the name "damage_effect". Both
    /// attributes on this class begin with the same three hex values, 0xC8, 0x1C0 and 0xD4.
    /// </summary>
    [TagGroupDefinition(0xC8, 0x1C0, 0xD4, 1, "jpt!", "", "damage_effect")]
    [TagBlockDefinition(0xC8, 0x1C0, 0xD4, 1, 4, 1)]
    public class damage_effect_block : TagInstance
    {
        #region Fields (Don't use these)
        
        /// <summary>
        /// Carries a heading and empty help text. Like every Explanation field here, it has no
        /// EditorMarkUp or Padding attribute, and it opens the run of damage fields that follows.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("damage", "");
        
        [EditorMarkUp(EditorMarkUpFlags.None, "radius", "world units", "", "")]
        public RealBounds radius;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "cutoff scale", "[0,1]", "", "")]

        public Single cutoff_scale;

        /// <summary>
        /// The editor label is literally "blah". The TagStruct attribute with "masd" marks this as
        /// an embedded struct rather than a tag_block, and its initializer makes it non-null on
        /// each new instance. Its one value is the outer cone angle that goes with
        /// dmg_inner_cone_angle further down.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "blah", "", "", "")]
        [TagStruct("masd")]
        public damage_outer_cone_angle_struct_block blah = new damage_outer_cone_angle_struct_block();
        
        /// <summary>
        /// Typed by b_flags, whose bits combine. For example, 0x3 sets both "don't scale damage by
        /// distance" and "area damage players only". The other field labelled "flags" in the editor
        /// is flags1, which uses a different enum.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        
        /// <summary>
        /// Every Padding attribute in this class states a byte count equal to its array length,
        /// here 4 and new byte[4]. Keep the two in step if either changes.
        /// </summary>
        [Padding(PaddingType.Useless, 4)]
        public byte[] _padding0 = new byte[4];
        
        /// <summary>
        /// side_effect and category are both short-backed enums, so together they take 2 + 2 = 4
        /// bytes, the width of one Single.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "side effect", "", "", "")]
        public e_side_effect side_effect;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "category", "", "", "")]
        public e_category category;
        
        /// <summary>
        /// b_flags1 uses the low 16 bits of its uint. For example, 0x41 means does_not_hurt_owner
        /// together with only_hurts_shields.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags1 flags1;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "AOE core radius", "world units", "if this is area of effect damage", "")]

        public Single aoe_core_radius;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "damage lower bound", "", "", "")]
        public Single damage_lower_bound;
        
        /// <summary>
        /// Unlike damage_lower_bound, which is a single Single, this field is a RealBounds pair.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "damage upper bound", "", "", "")]
        public RealBounds damage_upper_bound;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "dmg inner cone angle", "", "", "")]
        public Single dmg_inner_cone_angle;
        
        /// <summary>
        /// These three Useless padding arrays add up to 4 + 4 + 140 = 148 bytes between
        /// dmg_inner_cone_angle and active_camouflage_damage.
        /// </summary>
        [Padding(PaddingType.Useless, 4)]
        public byte[] _padding1 = new byte[4];
        
        [Padding(PaddingType.Useless, 4)]
        public byte[] _padding2 = new byte[4];
        
        [Padding(PaddingType.Useless, 140)]
        public byte[] _padding3 = new byte[140];
        
        [EditorMarkUp(EditorMarkUpFlags.None, "active camouflage damage", "[0,1]", "how much more visible this damage makes a player who is active camouflaged", "")]
        public Single active_camouflage_damage;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "stun", "[0,1]", "amount of stun added to damaged unit", "")]
        public Single stun;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "maximum stun", "[0,1]", "damaged unit's stun will never exceed this amount", "")]
        public Single maximum_stun;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "stun time", "seconds", "duration of stun due to this damage", "")]

        public Single stun_time;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "instantaneous acceleration", "[0,+inf]", "", "")]
        public Single instantaneous_acceleration;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "rider direct damage scale", "", "", "")]
        public Single rider_direct_damage_scale;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "rider maximum transfer damage scale", "", "", "")]
        public Single rider_maximum_transfer_damage_scale;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "rider minimum transfer damage scale", "", "", "")]

        public Single rider_minimum_transfer_damage_scale;

        [EditorMarkUp(EditorMarkUpFlags.None, "AI stun radius", "world units", "", "")]

        public Single ai_stun_radius;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "AI stun bounds", "(0-1)", "", "")]
        public RealBounds ai_stun_bounds;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "shake radius", "", "", "")]
        public Single shake_radius;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "EMP radius", "", "", "")]

        public Single emp_radius;
        
        /// <summary>
        /// The editor labels both this field and duration1 as "duration", so only the field names
        /// tell them apart.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "duration", "seconds", "", "")]
        public Single duration;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "fade function", "", "", "")]
        public e_fade_function fade_function;

        /// <summary>
        /// fade_function is a short, so these two Padding bytes bring the pair to four bytes before
        /// the Single rotation. The same pattern follows falloff_function and wobble_function.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding4 = new byte[2];
        [EditorMarkUp(EditorMarkUpFlags.None, "rotation", "degrees", "", "")]
        public Single rotation;
       
        [EditorMarkUp(EditorMarkUpFlags.None, "pushback", "world units", "", "")]

        public Single pushback;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "jitter", "world units", "", "")]

        public RealBounds jitter;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "duration", "seconds", "the effect will last for this duration.", "")]
        public Single duration1;
        
        /// <summary>
        /// Reuses e_fade_function, so the same eight values apply here as to fade_function.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "falloff function", "", "a function to envelope the effect's magnitude over time", "")]
        public e_fade_function falloff_function;

        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding7 = new byte[2];
        [EditorMarkUp(EditorMarkUpFlags.None, "random translation", "world units", "random translation in all directions", "")]
        
        public Single random_translation;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "random rotation", "degrees", "random rotation in all directions", "")]

        public Single random_rotation;
        
        /// <summary>
        /// Typed by e_wobble_function, not e_fade_function, even though both enums contain "one"
        /// and "zero".
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "wobble function", "", "a function to perturb the effect's behavior over time", "")]
        public e_wobble_function wobble_function;

        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding9 = new byte[2];
        [EditorMarkUp(EditorMarkUpFlags.None, "wobble function period", "seconds", "", "")]

        public Single wobble_function_period;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "wobble weight", "", "a value of 0.0 signifies that the wobble function has no effect; a value of 1.0 signifies that the effect will not be felt when the wobble function's value is zero.", "")]

        public Single wobble_weight;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "forward velocity", "world units per second", "", "")]

        public Single forward_velocity;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "forward radius", "world units", "", "")]

        public Single forward_radius;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "forward exponent", "", "", "")]

        public Single forward_exponent;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "outward velocity", "world units per second", "", "")]

        public Single outward_velocity;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "outward radius", "world units", "", "")]

        public Single outward_radius;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "outward exponent", "", "", "")]

        public Single outward_exponent;
        
        /// <summary>
        /// Starts from the uint 0 through a conversion that string_id accepts, as does
        /// specific_damage below.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "general_damage", "", "", "")]
        public string_id general_damage = (uint)0;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "specific_damage", "", "", "")]
        public string_id specific_damage = (uint)0;
        
        /// <summary>
        /// Each new instance gets its own empty tag_block, whose elements are
        /// damage_effect_player_response_block entries.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "player responses", "", "", "")]
        public tag_block<damage_effect_player_response_block> player_responses = new tag_block<damage_effect_player_response_block>();
        
        /// <summary>
        /// This heading is followed only by the 4-byte and 24-byte padding arrays before the next
        /// Explanation field.
        /// </summary>
        public Explanation _explanationField1 = new Explanation("temporary camera impulse", "");
        
        [Padding(PaddingType.Useless, 4)]
        public byte[] _padding5 = new byte[4];
        [Padding(PaddingType.Useless, 24)]
        public byte[] _padding6 = new byte[24];
        
        public Explanation _explanationField2 = new Explanation("camera shaking", "The wobble function and weight affects how the camera shake oscilates over time.\nIf the weight is one, then the wobble function completely scales the translational\nand rotational magnitudes.  The less the weight, the less the effect wobble has.\nIf the wobble weight is 0 then wobble is completely ignored.");
        
        /// <summary>
        /// These four Useless arrays total 12 + 4 + 20 + 8 = 44 bytes before the sound heading.
        /// </summary>
        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding8 = new byte[12];
        [Padding(PaddingType.Useless, 4)]
        public byte[] _padding10 = new byte[4];
        [Padding(PaddingType.Useless, 20)]
        public byte[] _padding11 = new byte[20];
        
        [Padding(PaddingType.Useless, 8)]
        public byte[] _padding12 = new byte[8];
        
        public Explanation _explanationField3 = new Explanation("sound", "");
        
        /// <summary>
        /// Both namespaces are imported, so the names are qualified: Attributes.TagReference is the
        /// attribute limiting the reference to "snd!", and FieldTypes.TagReference is the field
        /// type, created per instance by the initializer.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "sound", "", "", "")]
        [Attributes.TagReference("snd!")]
        public FieldTypes.TagReference sound = new FieldTypes.TagReference();
        
        /// <summary>
        /// The largest single padding run in the class, 112 bytes, sits between the sound reference
        /// and the breaking effect heading.
        /// </summary>
        [Padding(PaddingType.Useless, 112)]
        public byte[] _padding13 = new byte[112];
        
        /// <summary>
        /// The forward and outward fields this text describes are declared earlier in the class,
        /// after wobble_weight, not below this heading.
        /// </summary>
        public Explanation _explanationField4 = new Explanation("breaking effect", "Controls particle velocities when a damage effect shatters a materal.\n\nAll particles created within 'forward radius' will be kicked along the\ndamage direction with a speed equivalent to 'forward velocity' at the\nepicenter of the damage and 0 at the outer radius.  'Forward exponent'\nis used to modify the velocity scale.  A low exponent (like 0.5) means that\nparticles between the epicenter and the radius will be kicked out with a speed\ncloser to 'forward velocity' than if a higher exponent (like 2.0) was used\n\nThe outward fields work in a similar way, except instead of kicking along the\ndamage direction, they get kick away from the damage epicenter.");
        
        /// <summary>
        /// The class ends with two 12-byte Useless arrays, 24 bytes in all.
        /// </summary>
        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding14 = new byte[12];
        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding15 = new byte[12];
        #endregion
        #region Constructor

        /// <summary>
        /// The body is empty. Field initializers run before it, so a new instance already has its
        /// struct, padding arrays, block and references, and every Single is 0.
        /// </summary>
        public damage_effect_block()
        {
        }
        #endregion
        #region Enums
        /// <summary>
        /// Marked [Flags] so its two bit values can be OR-ed together. A value of 0 sets neither
        /// bit.
        /// </summary>
        [Flags]
        public enum b_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "don't scale damage by distance", "", "", "")]
            don_t_scale_damage_by_distance = 0x1,
            [EditorMarkUp(EditorMarkUpFlags.None, "area damage players only", "", "area of effect damage only affects players", "")]
            area_damage_players_only = 0x2
        }

        /// <summary>
        /// Short-backed, with contiguous values from none = 0 to shotgun = 12.
        /// </summary>
        public enum e_category : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
            none = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "falling", "", "", "")]
            falling = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "bullet", "", "", "")]
            bullet = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "grenade", "", "", "")]
            grenade = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "high explosive", "", "", "")]
            high_explosive = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "sniper", "", "", "")]
            sniper = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "melee", "", "", "")]
            melee = 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "flame", "", "", "")]
            flame = 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "mounted weapon", "", "", "")]
            mounted_weapon = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle", "", "", "")]
            vehicle = 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "plasma", "", "", "")]
            plasma = 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "needle", "", "", "")]
            needle = 11,
            [EditorMarkUp(EditorMarkUpFlags.None, "shotgun", "", "", "")]
            shotgun = 12
        }

        /// <summary>
        /// Each member is one bit, from 0x1 to 0x8000. The obsolete member still occupies 0x800, so
        /// moving or reusing that value would change what existing flag values mean.
        /// </summary>
        [Flags]
        public enum b_flags1 : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "does not hurt owner", "", "", "")]
            does_not_hurt_owner = 0x1,
            [EditorMarkUp(EditorMarkUpFlags.None, "can cause headshots", "", "", "")]
            can_cause_headshots = 0x2,
            [EditorMarkUp(EditorMarkUpFlags.None, "pings resistant units", "", "", "")]
            pings_resistant_units = 0x4,
            [EditorMarkUp(EditorMarkUpFlags.None, "does not hurt friends", "", "", "")]
            does_not_hurt_friends = 0x8,
            [EditorMarkUp(EditorMarkUpFlags.None, "does not ping units", "", "", "")]
            does_not_ping_units = 0x10,
            [EditorMarkUp(EditorMarkUpFlags.None, "detonates explosives", "", "", "")]
            detonates_explosives = 0x20,
            [EditorMarkUp(EditorMarkUpFlags.None, "only hurts shields", "", "", "")]
            only_hurts_shields = 0x40,
            [EditorMarkUp(EditorMarkUpFlags.None, "causes flaming death", "", "", "")]
            causes_flaming_death = 0x80,
            [EditorMarkUp(EditorMarkUpFlags.None, "damage indicators always point down", "", "", "")]
            damage_indicators_always_point_down = 0x100,
            [EditorMarkUp(EditorMarkUpFlags.None, "skips shields", "", "", "")]
            skips_shields = 0x200,
            [EditorMarkUp(EditorMarkUpFlags.None, "only hurts one infection form", "", "", "")]
            only_hurts_one_infection_form = 0x400,
            [EditorMarkUp(EditorMarkUpFlags.None, "obsolete, was can cause multiplayer headshots", "", "", "")]
            obsolete__was_can_cause_multiplayer_headshots = 0x800,
            [EditorMarkUp(EditorMarkUpFlags.None, "infection form pop", "", "", "")]
            infection_form_pop = 0x1000,
            [EditorMarkUp(EditorMarkUpFlags.None, "ignore seat scale for dir. dmg", "", "", "")]
            ignore_seat_scale_for_dir__dmg = 0x2000,
            [EditorMarkUp(EditorMarkUpFlags.None, "forces hard ping", "", "", "")]
            forces_hard_ping = 0x4000,
            [EditorMarkUp(EditorMarkUpFlags.None, "does not hurt players", "", "", "")]
            does_not_hurt_players = 0x8000
        }

        /// <summary>
        /// Values run from linear = 0 to one = 7, with zero = 6. Used by both fade_function and
        /// falloff_function.
        /// </summary>
        public enum e_fade_function : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "linear", "", "", "")]
            linear = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "late", "", "", "")]
            late = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "very late", "", "", "")]
            very_late = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "early", "", "", "")]
            early = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "very early", "", "", "")]
            very_early = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "cosine", "", "", "")]
            cosine = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "zero", "", "", "")]
            zero = 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "one", "", "", "")]
            one = 7
        }
        
        /// <summary>
        /// Short-backed, with four values from none = 0 to emp = 3.
        /// </summary>
        public enum e_side_effect : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
            none = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "harmless", "", "", "")]
            harmless = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "lethal to the unsuspecting", "", "", "")]
            lethal_to_the_unsuspecting = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "emp", "", "", "")]
            emp = 3
        }
        
        /// <summary>
        /// The order differs from e_fade_function: here one = 0 and zero = 1. A numeric cast
        /// between the two enums would therefore turn fade "zero" (6) into wobble "slide" (6).
        /// </summary>
        public enum e_wobble_function : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "one", "", "", "")]
            one = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "zero", "", "", "")]
            zero = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "cosine", "", "", "")]
            cosine = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "cosine (variable period)", "", "", "")]
            cosine__variable_period = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "diagonal wave", "", "", "")]
            diagonal_wave = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "diagonal wave (variable period)", "", "", "")]
            diagonal_wave__variable_period = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "slide", "", "", "")]
            slide = 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "slide (variable period)", "", "", "")]
            slide__variable_period = 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "noise", "", "", "")]
            noise = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "jitter", "", "", "")]
            jitter = 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "wander", "", "", "")]
            wander = 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "spark", "", "", "")]
            spark = 11
        }
        #endregion
    }

    /// <summary>
    /// Unlike damage_effect_block, this class does not derive from TagInstance. Here it is reached
    /// only through the blah field.
    /// </summary>
    [TagBlockDefinition(0x4, 0x4, 0x4, 1, 4, 1)]
    public class damage_outer_cone_angle_struct_block
    {
        /// <summary>
        /// The struct's only field: a single Single with no units or range given.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "dmg outer cone angle", "", "", "")]
        public Single dmg_outer_cone_angle;
        #region Constructor

        /// <summary>
        /// Empty, so dmg_outer_cone_angle starts at 0 until it is set.
        /// </summary>
        public damage_outer_cone_angle_struct_block()
        {
        }
        #endregion
    }
}
