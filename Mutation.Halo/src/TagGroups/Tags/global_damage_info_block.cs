/*
 * Defines the damage settings of an object as a plain data class with no methods. Its public
 * fields hold a flags word, two damage-reporting categories, body and shield vitality and timing
 * values, shader and effect references for shield feedback, and nested blocks of damage sections,
 * nodes, seats and constraints. Attributes on each field carry its editor label, units and help
 * text, its padding width, or the tag group a reference may point to. Every block, reference,
 * padding array and explanation field is created in its initialiser, so a new instance starts with
 * empty nested blocks and an indirect section index of -1.
 */
using System;
using System.Linq;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// The class has no behaviour of its own; everything it says about the block is in this
    /// attribute and in the attributes on its fields.
    /// </summary>
    [TagBlockDefinition(248, 496, 320, 1, 4, 1)]
    public class global_damage_info_block
    {
        /// <summary>
        /// Each member is a distinct power of two from 1 to 256, so settings combine by bitwise OR.
        /// For example, 1 | 4 = 5 stores both taking shield damage for children and always
        /// shielding friendly damage, while 128 alone marks an object that cannot die from damage.
        /// </summary>
        [Flags]
        public enum b_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "takes shield damage for children", "", "", "")]
            takes_shield_damage_for_children = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "takes body damage for children", "", "", "")]
            takes_body_damage_for_children = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "always shields friendly damage", "", "", "")]
            always_shields_friendly_damage = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "passes area damage to children", "", "", "")]
            passes_area_damage_to_children = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "parent never takes body damage for us", "", "", "")]
            parent_never_takes_body_damage_for_us = 16,
            [EditorMarkUp(EditorMarkUpFlags.None, "only damaged by explosives", "", "", "")]
            only_damaged_by_explosives = 32,
            [EditorMarkUp(EditorMarkUpFlags.None, "parent never takes shield damage for us", "", "", "")]
            parent_never_takes_shield_damage_for_us = 64,
            [EditorMarkUp(EditorMarkUpFlags.None, "cannot die from damage", "", "", "")]
            cannot_die_from_damage = 128,
            [EditorMarkUp(EditorMarkUpFlags.None, "passes attached damage to riders", "", "", "")]
            passes_attached_damage_to_riders = 256,
        };

        /// <summary>
        /// A new instance holds 0, the combination with no member set.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;

        /// <summary>
        /// Members take implicit values in order, from 0 for the first up to 41 for teleporter, so
        /// all 42 fit in the byte base type. Inserting or reordering a member shifts every later
        /// value, and stored bytes would then map to different names.
        /// </summary>
        public enum e_collision_damage_reporting_type : byte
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
            teleporter,
        };

        /// <summary>
        /// Both reporting fields share one enum type and start at 0, which is its first member,
        /// until set.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "collision damage reporting type", "", "", "")]
        public e_collision_damage_reporting_type collision_damage_reporting_type;
        [EditorMarkUp(EditorMarkUpFlags.None, "response damage reporting type", "", "", "")]
        public e_collision_damage_reporting_type response_damage_reporting_type;
        /// <summary>
        /// This field and the four below it form the body group under the body explanation header.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "maximum vitality", "", "", "")]
        public float maximum_vitality;
        [EditorMarkUp(EditorMarkUpFlags.None, "minimum stun damage", "", "the minimum damage required to stun this object's health", "")]
        public float minimum_stun_damage;
        [EditorMarkUp(EditorMarkUpFlags.None, "stun time", "seconds", "the length of time the health stay stunned (do not recharge) after taking damage", "")]
        public float stun_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "recharge time", "seconds", "the length of time it would take for the shields to fully recharge after being completely depleted", "")]
        public float recharge_time;
        /// <summary>
        /// The help text treats 0 as a special value rather than a fraction of zero, so code
        /// reading this field must apply that default itself.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "recharge fraction", "", "0 defaults to 1 - to what maximum level the body health will be allowed to recharge", "")]
        public float recharge_fraction;
        /// <summary>
        /// This field opens the shield group.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "maximum shield vitality", "", "the default initial and maximum shield vitality of this object", "")]
        public float maximum_shield_vitality;
        /// <summary>
        /// The fields ending in 1 are the shield counterparts of the body fields that share their
        /// editor labels. Only the numeric suffix tells them apart in code, so match on the field
        /// name, not the label.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "minimum stun damage", "", "the minimum damage required to stun this object's shields", "")]
        public float minimum_stun_damage1;
        [EditorMarkUp(EditorMarkUpFlags.None, "stun time", "seconds", "the length of time the shields stay stunned (do not recharge) after taking damage", "")]
        public float stun_time1;
        [EditorMarkUp(EditorMarkUpFlags.None, "recharge time", "seconds", "the length of time it would take for the shields to fully recharge after being completely depleted", "")]
        public float recharge_time1;
        [EditorMarkUp(EditorMarkUpFlags.None, "shield damaged threshold", "", "", "")]
        public float shield_damaged_threshold;
        /// <summary>
        /// This field and the one below carry the same help text and together describe where
        /// area-of-effect or child damage is absorbed.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "global indirect material name", "", "absorbes AOE or child damage", "")]
        public string_id global_indirect_material_name = 0;
        /// <summary>
        /// Starts at -1 rather than 0, so a new block does not select the first entry of a
        /// zero-based list.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "indirect damage section", "", "absorbes AOE or child damage", "")]
        [BlockIndex("", "Mutation.Halo.TagGroups.Attributes.BlockIndexAttribute::GetBlockNotImplemented", "Mutation.Halo.TagGroups.Attributes.BlockIndexAttribute::IsValidSourceBlockNotImplemented")]
        public short indirect_damage_section = -1;
        /// <summary>
        /// These four arrays reserve 2 + 4 + 2 + 20 = 28 bytes. Each array's length equals the size
        /// in its attribute, so change both together.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding1 = new byte[4];
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding2 = new byte[2];
        [Padding(PaddingType.Padding, 20)]
        public byte[] _padding3 = new byte[20];
        /// <summary>
        /// Explanation fields carry only a title and text and sit among the data fields as headers
        /// for the body, shield and overshield groups.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("body", "");
        /// <summary>
        /// This array reserves 64 bytes, matching its attribute.
        /// </summary>
        [Padding(PaddingType.Padding, 64)]
        public byte[] _padding4 = new byte[64];
        public Explanation _explanationField1 = new Explanation("shield", "");
        /// <summary>
        /// The TagReference attribute restricts each reference to the group it names, so the two
        /// shaders here and the three effects below cannot point to each other's group.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "shield damaged first person shader", "", "", "")]
        [TagReference("shad")]
        public TagReference shield_damaged_first_person_shader = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "shield damaged shader", "", "", "")]
        [TagReference("shad")]
        public TagReference shield_damaged_shader = new TagReference();
        /// <summary>
        /// Names the shield material, next to the indirect material name held in the body group.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "global shield material name", "", "", "")]
        public string_id global_shield_material_name = 0;
        [EditorMarkUp(EditorMarkUpFlags.None, "shield damaged effect", "", "", "")]
        [TagReference("effe")]
        public TagReference shield_damaged_effect = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "shield depleted effect", "", "", "")]
        [TagReference("effe")]
        public TagReference shield_depleted_effect = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "shield recharging effect", "", "", "")]
        [TagReference("effe")]
        public TagReference shield_recharging_effect = new TagReference();
        /// <summary>
        /// Each entry is a global_damage_section_block, carrying its own flags, vitality share and
        /// timing.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "damage sections", "", "", "")]
        public tag_block<global_damage_section_block> damage_sections = new tag_block<global_damage_section_block>();
        /// <summary>
        /// Marked ReadOnly in its editor markup, unlike the other nested blocks here.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "nodes", "", "", "")]
        public tag_block<global_damage_nodes_block> nodes = new tag_block<global_damage_nodes_block>();
        /// <summary>
        /// These four arrays reserve 2 + 2 + 4 + 4 = 12 bytes between the node block and the seat
        /// block.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding5 = new byte[2];
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding6 = new byte[2];
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding7 = new byte[4];
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding8 = new byte[4];
        /// <summary>
        /// Like the other nested blocks, these start as empty blocks, never null, on a new
        /// instance.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "damage seats", "", "", "")]
        public tag_block<damage_seat_info_block> damage_seats = new tag_block<damage_seat_info_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "damage constraints", "", "", "")]
        public tag_block<damage_constraint_info_block> damage_constraints = new tag_block<damage_constraint_info_block>();
        /// <summary>
        /// The overshield header is followed only by two shader references, both restricted to the
        /// same group as the shield damaged shaders.
        /// </summary>
        public Explanation _explanationField2 = new Explanation("overshield", "");
        [EditorMarkUp(EditorMarkUpFlags.None, "overshield first person shader", "", "", "")]
        [TagReference("shad")]
        public TagReference overshield_first_person_shader = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "overshield shader", "", "", "")]
        [TagReference("shad")]
        public TagReference overshield_shader = new TagReference();
    };
}
