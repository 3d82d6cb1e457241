/*
 * Declares the layout of the unit tag group as unit_block, which extends object_block, plus a
 * one-field node-name struct used inside it. Each field carries an EditorMarkUp attribute with a
 * label, unit text and help text. Reference, struct and block fields also name a four-character
 * code through TagReferenceAttribute, TagStruct or their generic type. Padding fields pair a
 * PaddingAttribute size with a byte array of that same length, and Explanation instances sit
 * between runs of fields. Every reference, struct, block and padding field is created here, so a
 * new unit_block has none of them null, and each number or enum field starts at zero.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// The first four numbers are repeated in the TagBlockDefinition below, so a change to one set
    /// should be checked against the other; the strings pair the group name "unit" with "obje",
    /// which matches the object_block base class.
    /// </summary>
    [TagGroupDefinition(492, 1236, 652, 0, "unit", "obje", "unit")]
    [TagBlockDefinition(492, 1236, 652, 0, 4, 1)]
    public class unit_block : object_block
    {
        /// <summary>
        /// A bit set over the uint-backed b_flags enum declared below, so any combination of its
        /// named bits can be stored at once.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "default team", "", "", "")]
        public e_default_team default_team;
        /// <summary>
        /// Starts at silent, the zero member of e_constant_sound_volume.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "constant sound volume", "", "", "")]
        public e_constant_sound_volume constant_sound_volume;
        /// <summary>
        /// The "degrees" text is markup only; the value is stored as a plain float with no
        /// conversion here.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "camera field of view", "degrees", "", "")]
        public float camera_field_of_view;
        [EditorMarkUp(EditorMarkUpFlags.None, "camera stiffness", "", "", "")]
        public float camera_stiffness;
        /// <summary>
        /// "[0,1]" is editor text, not a check: nothing in this class clamps this or the other
        /// threshold, chance and modifier fields, so out-of-range values are kept as given.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "soft ping threshold", "[0,1]", "", "")]
        public float soft_ping_threshold;
        [EditorMarkUp(EditorMarkUpFlags.None, "soft ping interrupt time", "seconds", "", "")]
        public float soft_ping_interrupt_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "hard ping threshold", "[0,1]", "", "")]
        public float hard_ping_threshold;
        [EditorMarkUp(EditorMarkUpFlags.None, "hard ping interrupt time", "seconds", "", "")]
        public float hard_ping_interrupt_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "hard death threshold", "[0,1]", "", "")]
        public float hard_death_threshold;
        [EditorMarkUp(EditorMarkUpFlags.None, "feign death threshold", "[0,1]", "", "")]
        public float feign_death_threshold;
        [EditorMarkUp(EditorMarkUpFlags.None, "feign death time", "seconds", "", "")]
        public float feign_death_time;
        /// <summary>
        /// Although the help text says this must be set, a new instance holds 0 here until it is
        /// assigned.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "distance of evade anim", "world units", "this must be set to tell the AI how far it should expect our evade animation to move us", "")]
        public float distance_of_evade_anim;
        [EditorMarkUp(EditorMarkUpFlags.None, "distance of dive anim", "world units", "this must be set to tell the AI how far it should expect our dive animation to move us", "")]
        public float distance_of_dive_anim;
        [EditorMarkUp(EditorMarkUpFlags.None, "stunned movement threshold", "[0,1]", "if we take this much damage in a short space of time we will play our 'stunned movement' animations", "")]
        public float stunned_movement_threshold;
        [EditorMarkUp(EditorMarkUpFlags.None, "feign death chance", "[0,1]", "", "")]
        public float feign_death_chance;
        [EditorMarkUp(EditorMarkUpFlags.None, "feign repeat chance", "[0,1]", "", "")]
        public float feign_repeat_chance;
        [EditorMarkUp(EditorMarkUpFlags.None, "spawned actor count", "", "number of actors which we spawn", "")]
        public ShortBounds spawned_actor_count;
        [EditorMarkUp(EditorMarkUpFlags.None, "spawned velocity", "", "velocity at which we throw spawned actors", "")]
        public float spawned_velocity;
        [EditorMarkUp(EditorMarkUpFlags.None, "aiming velocity maximum", "degrees per second", "", "")]
        public float aiming_velocity_maximum;
        [EditorMarkUp(EditorMarkUpFlags.None, "aiming acceleration maximum", "degrees per second squared", "", "")]
        public float aiming_acceleration_maximum;
        [EditorMarkUp(EditorMarkUpFlags.None, "casual aiming modifier", "[0,1]", "", "")]
        public float casual_aiming_modifier;
        [EditorMarkUp(EditorMarkUpFlags.None, "looking velocity maximum", "degrees per second", "", "")]
        public float looking_velocity_maximum;
        [EditorMarkUp(EditorMarkUpFlags.None, "looking acceleration maximum", "degrees per second squared", "", "")]
        public float looking_acceleration_maximum;
        [EditorMarkUp(EditorMarkUpFlags.None, "motion sensor blip size", "", "", "")]
        public e_motion_sensor_blip_size motion_sensor_blip_size;
        [EditorMarkUp(EditorMarkUpFlags.None, "grenade velocity", "world units per second", "", "")]
        public float grenade_velocity;
        /// <summary>
        /// Starts at human_fragmentation, the zero member of e_grenade_type.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "grenade type", "", "", "")]
        public e_grenade_type grenade_type;
        /// <summary>
        /// A signed 16-bit count, so it can hold values from -32768 to 32767; nothing here rejects
        /// negatives.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "grenade count", "", "", "")]
        public short grenade_count;

        /// <summary>
        /// Has no EditorMarkUp attribute; it carries only a title and an empty body string.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("$$$ UNIT $$$", "");
        /// <summary>
        /// The array length must stay equal to the attribute's size; here both are 4, and a
        /// mismatch would make the two descriptions disagree.
        /// </summary>
        [PaddingAttribute(PaddingType.Useless, 4)]
        public byte[] _padding0 = new byte[4];

        /// <summary>
        /// The "effe" code names the group this reference is meant to point at; the TagReference
        /// instance itself is not limited by this class.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "integrated light toggle", "", "", "")]
        [TagReferenceAttribute("effe")]
        public TagReference integrated_light_toggle = new TagReference();

        [PaddingAttribute(PaddingType.Useless, 8)]
        public byte[] _padding1 = new byte[8];

        /// <summary>
        /// The struct code in TagStruct goes with the embedded instance, which is created here so
        /// it is never null on a new unit_block.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "unit camera", "", "", "")]
        [TagStruct("uncs")]
        public unit_camera_struct_block unit_camera = new unit_camera_struct_block();
        [EditorMarkUp(EditorMarkUpFlags.None, "acceleration", "", "", "")]
        [TagStruct("usas")]
        public unit_seat_acceleration_struct_block acceleration = new unit_seat_acceleration_struct_block();

        /// <summary>
        /// Two separate 4-byte padding fields follow one another here, each with its own array;
        /// their sizes add up to 8.
        /// </summary>
        [PaddingAttribute(PaddingType.Useless, 4)]
        public byte[] _padding2 = new byte[4];

        [PaddingAttribute(PaddingType.Useless, 4)]
        public byte[] _padding3 = new byte[4];

        /// <summary>
        /// Like the other TagReference fields, this is created empty, and the "char" code only
        /// records the intended group.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "spawned turret character", "", "automatically created character when this unit is driven", "")]
        [TagReferenceAttribute("char")]
        public TagReference spawned_turret_character = new TagReference();
        /// <summary>
        /// Both hand-node fields start as string_id cast from 0 until a name is assigned.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "right_hand_node", "", "where the primary weapon is attached", "")]
        public string_id right_hand_node = (string_id)0;
        [EditorMarkUp(EditorMarkUpFlags.None, "left_hand_node", "", "where the seconday weapon is attached (for dual-pistol modes)", "")]
        public string_id left_hand_node = (string_id)0;
        /// <summary>
        /// Holds the unit_additional_node_names_struct_block declared at the end of this file,
        /// which adds one more node name to the two above.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "more damn nodes", "", "", "")]
        [TagStruct("uHnd")]
        public unit_additional_node_names_struct_block more_damn_nodes = new unit_additional_node_names_struct_block();

        [PaddingAttribute(PaddingType.Useless, 8)]
        public byte[] _padding4 = new byte[8];

        /// <summary>
        /// The "jpt!" code names the intended group for this reference.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "melee damage", "", "", "")]
        [TagReferenceAttribute("jpt!")]
        public TagReference melee_damage = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "your momma", "", "", "")]
        [TagStruct("ubms")]
        public unit_boarding_melee_struct_block your_momma = new unit_boarding_melee_struct_block();

        /// <summary>
        /// Unlike the other padding fields this uses PaddingType.Padding, and it is flagged
        /// NonHEKField while the struct right after it is flagged HEKTagOnly.
        /// </summary>
        [PaddingAttribute(PaddingType.Padding, 2)]
        [TagFieldFlagsAttribute(TagFieldFlags.NonHEKField)]
        public byte[] _padding5 = new byte[2];
        [EditorMarkUp(EditorMarkUpFlags.None, "campaign metagame bucket", "", "", "")]
        [TagFieldFlagsAttribute(TagFieldFlags.HEKTagOnly)]
        [TagStruct("cmtb")]
        public campaign_metagame_bucket_struct_block campaign_metagame_bucket = new campaign_metagame_bucket_struct_block();
        /// <summary>
        /// Each tag_block field holds a repeating list of the named element type and starts as a
        /// fresh instance.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "postures", "", "", "")]
        public tag_block<unit_postures_block> postures = new tag_block<unit_postures_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "NEW HUD INTERFACES", "", "", "")]
        public tag_block<unit_hud_reference_block> new_hud_interfaces = new tag_block<unit_hud_reference_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "dialogue variants", "", "", "")]
        public tag_block<dialogue_variant_block> dialogue_variants = new tag_block<dialogue_variant_block>();
        [PaddingAttribute(PaddingType.Useless, 4)]
        public byte[] _padding6 = new byte[4];
        /// <summary>
        /// powered_seats, weapons and seats are three independent lists; nothing in this class ties
        /// their counts or entries together.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "powered seats", "", "", "")]
        public tag_block<powered_seat_block> powered_seats = new tag_block<powered_seat_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "weapons", "", "", "")]
        public tag_block<unit_weapon_block> weapons = new tag_block<unit_weapon_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "seats", "", "", "")]
        public tag_block<unit_seat_block> seats = new tag_block<unit_seat_block>();

        /// <summary>
        /// b_flags also has a unit_has_boost bit, but this class does not link that bit to the
        /// boost struct below.
        /// </summary>
        public Explanation _explanationField1 = new Explanation("Boost", "");
        [EditorMarkUp(EditorMarkUpFlags.None, "boost", "", "", "")]
        [TagStruct("!@#$")]
        public unit_boost_struct_block boost = new unit_boost_struct_block();

        /// <summary>
        /// Another heading-only Explanation, placed just before the lipsync struct.
        /// </summary>
        public Explanation _explanationField2 = new Explanation("Lipsync", "");
        [EditorMarkUp(EditorMarkUpFlags.None, "lipsync", "", "", "")]
        [TagStruct("ulYc")]
        public unit_lipsync_scales_struct_block lipsync = new unit_lipsync_scales_struct_block();

        /// <summary>
        /// System.FlagsAttribute makes ToString list set bits by name, e.g. circular_aiming |
        /// fires_from_camera = 1 + 8 = 9 prints as "circular_aiming, fires_from_camera"; bits 0 to
        /// 28 are named and bits 29 to 31 are not.
        /// </summary>
        [FlagsAttribute]
        public enum b_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "circular aiming", "", "", "")]
            circular_aiming = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "destroyed after dying", "", "", "")]
            destroyed_after_dying = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "half-speed interpolation", "", "", "")]
            half_speed_interpolation = 1 << 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "fires from camera", "", "", "")]
            fires_from_camera = 1 << 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "entrance inside bounding sphere", "", "", "")]
            entrance_inside_bounding_sphere = 1 << 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "doesn't show readied weapon", "", "", "")]
            doesn_t_show_readied_weapon = 1 << 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "causes passenger dialogue", "", "", "")]
            causes_passenger_dialogue = 1 << 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "resists pings", "", "", "")]
            resists_pings = 1 << 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "melee attack is fatal", "", "", "")]
            melee_attack_is_fatal = 1 << 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "don't reface during pings", "", "", "")]
            don_t_reface_during_pings = 1 << 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "has no aiming", "", "", "")]
            has_no_aiming = 1 << 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "simple creature", "", "", "")]
            simple_creature = 1 << 11,
            [EditorMarkUp(EditorMarkUpFlags.None, "impact melee attaches to unit", "", "", "")]
            impact_melee_attaches_to_unit = 1 << 12,
            [EditorMarkUp(EditorMarkUpFlags.None, "impact melee dies on shields", "", "", "")]
            impact_melee_dies_on_shields = 1 << 13,
            [EditorMarkUp(EditorMarkUpFlags.None, "cannot open doors automatically", "", "", "")]
            cannot_open_doors_automatically = 1 << 14,
            [EditorMarkUp(EditorMarkUpFlags.None, "melee attackers cannot attach", "", "", "")]
            melee_attackers_cannot_attach = 1 << 15,
            [EditorMarkUp(EditorMarkUpFlags.None, "not instantly killed by melee", "", "", "")]
            not_instantly_killed_by_melee = 1 << 16,
            [EditorMarkUp(EditorMarkUpFlags.None, "shield sapping", "", "", "")]
            shield_sapping = 1 << 17,
            [EditorMarkUp(EditorMarkUpFlags.None, "runs around flaming", "", "", "")]
            runs_around_flaming = 1 << 18,
            [EditorMarkUp(EditorMarkUpFlags.None, "inconsequential", "", "", "")]
            inconsequential = 1 << 19,
            [EditorMarkUp(EditorMarkUpFlags.None, "special cinematic unit", "", "", "")]
            special_cinematic_unit = 1 << 20,
            [EditorMarkUp(EditorMarkUpFlags.None, "ignored by autoaiming", "", "", "")]
            ignored_by_autoaiming = 1 << 21,
            [EditorMarkUp(EditorMarkUpFlags.None, "shields fry infection forms", "", "", "")]
            shields_fry_infection_forms = 1 << 22,
            /// <summary>
            /// Two members share the label "unused", so the second identifier takes a 1 suffix;
            /// labels may repeat, identifiers may not.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
            unused = 1 << 23,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
            unused1 = 1 << 24,
            [EditorMarkUp(EditorMarkUpFlags.None, "acts as gunner for parent", "", "", "")]
            acts_as_gunner_for_parent = 1 << 25,
            [EditorMarkUp(EditorMarkUpFlags.None, "controlled by parent gunner", "", "", "")]
            controlled_by_parent_gunner = 1 << 26,
            [EditorMarkUp(EditorMarkUpFlags.None, "parent's primary weapon", "", "", "")]
            parent_s_primary_weapon = 1 << 27,
            /// <summary>
            /// The highest named bit: 1 &lt;&lt; 28 is 268435456.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "unit has boost", "", "", "")]
            unit_has_boost = 1 << 28,
        }

        /// <summary>
        /// Members map to stored short values, and quiet is 4 after shout at 3, so reordering or
        /// renumbering members would change how existing values read.
        /// </summary>
        public enum e_constant_sound_volume : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "silent", "", "", "")]
            silent = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "medium", "", "", "")]
            medium = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "loud", "", "", "")]
            loud = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "shout", "", "", "")]
            shout = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "quiet", "", "", "")]
            quiet = 4,
        }

        public enum e_default_team : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "default", "", "", "")]
            @default = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "player", "", "", "")]
            player = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "human", "", "", "")]
            human = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "covenant", "", "", "")]
            covenant = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "flood", "", "", "")]
            flood = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "sentinel", "", "", "")]
            sentinel = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "heretic", "", "", "")]
            heretic = 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "prophet", "", "", "")]
            prophet = 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused8", "", "", "")]
            unused8 = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused9", "", "", "")]
            unused9 = 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused10", "", "", "")]
            unused10 = 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused11", "", "", "")]
            unused11 = 11,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused12", "", "", "")]
            unused12 = 12,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused13", "", "", "")]
            unused13 = 13,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused14", "", "", "")]
            unused14 = 14,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused15", "", "", "")]
            unused15 = 15,
        }

        /// <summary>
        /// Only 0 and 1 are named, so any other short stored in grenade_type has no member name.
        /// </summary>
        public enum e_grenade_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "human fragmentation", "", "", "")]
            human_fragmentation = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "covenant plasma", "", "", "")]
            covenant_plasma = 1,
        }

        /// <summary>
        /// medium is listed first at 0, ahead of small and large, so a zero value reads as medium.
        /// </summary>
        public enum e_motion_sensor_blip_size : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "medium", "", "", "")]
            medium = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "small", "", "", "")]
            small = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "large", "", "", "")]
            large = 2,
        }
    }
    /// <summary>
    /// Takes its numbers as cast literals, some in hex; unlike unit_block it has no base class and
    /// holds a single field.
    /// </summary>
    [TagBlockDefinition((int)4, (int)0x80, (int)4, (int)1, (int)4, (int)1)]
    public class unit_additional_node_names_struct_block
    {
        /// <summary>
        /// Per its help text, this gun marker is used only if it is found; it starts as string_id
        /// cast from 0.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "preferred_gun_node", "", "if found, use this gun marker", "")]
        public string_id preferred_gun_node = (string_id)0;
    }
}
