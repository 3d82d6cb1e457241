/*
 * Defines the creature tag as a class derived from object_block, with one attributed public field
 * per stored value. The attributes give each field its editor label, unit and hint, and mark which
 * fields are nested structs, tag references or padding. Field initializers create every struct,
 * reference, explanation and padding member, so each is non-null on a new instance. The numeric
 * and enum fields start at zero.
 */
using System;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// The group attribute holds this group's tag string, a parent tag string and a display name.
    /// Its three numbers are repeated unchanged in the block attribute below, so the two should
    /// stay matched.
    /// </summary>
    [TagGroupDefinition(0x180, 0x2F4, 0x1E0, 0, "crea", "obje", "creature")]
    [TagBlockDefinition(0x180, 0x2F4, 0x1E0, 0, 4, 1)]
    public class creature_block : object_block
    {
        /// <summary>
        /// The field is a b_flags bit set, so several bits can be on at once, for example
        /// infection_form | immune_to_falling_damage is 2 | 4 = 6.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "default team", "", "", "")]
        public e_default_team default_team;
        /// <summary>
        /// An unset blip size is 0, which is medium, because the enum lists medium before small and
        /// large.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "motion sensor blip size", "", "", "")]
        public e_motion_sensor_blip_size motion_sensor_blip_size;
        [EditorMarkUp(EditorMarkUpFlags.None, "turning velocity maximum", "degrees per second", "", "")]
        public float turning_velocity_maximum;
        [EditorMarkUp(EditorMarkUpFlags.None, "turning acceleration maximum", "degrees per second squared", "", "")]
        public float turning_acceleration_maximum;
        /// <summary>
        /// The [0,1] range appears only as editor markup, and this class does not clamp the value.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "casual turning modifier", "[0,1]", "", "")]
        public float casual_turning_modifier;
        [EditorMarkUp(EditorMarkUpFlags.None, "autoaim width", "world units", "", "")]
        public float autoaim_width;
        /// <summary>
        /// A RealBounds rather than a single float, with the editor hint treating a non-zero value
        /// as the delay before self-destruction.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "destroy after death time", "seconds", "if non-zero, the creature will destroy itself upon death after this much time", "")]
        public RealBounds destroy_after_death_time;
        /// <summary>
        /// Carries editor heading text with an empty body and stores no creature data.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("$$$ CREATURE $$$", "");
        /// <summary>
        /// Two bytes of padding, and the array length matches the Padding attribute count. Both
        /// must change together or the described size and the allocated size disagree.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonHEKField)]
        [Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];

        /// <summary>
        /// A nested struct marked with the "cmtb" struct tag and HEKTagOnly, allocated up front so
        /// it is never null on a new creature.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        [EditorMarkUp(EditorMarkUpFlags.None, "campaign metagame bucket", "", "", "")]
        [TagStruct("cmtb")]
        public campaign_metagame_bucket_struct_block campaign_metagame_bucket = new campaign_metagame_bucket_struct_block();
        [Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Useless, 4)]
        public byte[] _padding1 = new byte[4];
        [EditorMarkUp(EditorMarkUpFlags.None, "physics", "", "", "")]
        [TagStruct("chpy")]
        public character_physics_struct_block physics = new character_physics_struct_block();
        [Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Useless, 64)]
        public byte[] _padding2 = new byte[64];
        [EditorMarkUp(EditorMarkUpFlags.None, "impact damage", "", "", "")]
        [TagReference("jpt!")]
        public TagReference impact_damage = new TagReference();
        /// <summary>
        /// Restricted to the same "jpt!" group as impact_damage, which the editor hint names as the
        /// fallback when this one is left empty.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "impact shield damage", "", "if not specified, uses 'impact damage'", "")]
        [TagReference("jpt!")]
        public TagReference impact_shield_damage = new TagReference();
        [Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Useless, 32)]
        public byte[] _padding3 = new byte[32];
        public Explanation _explanationField1 = new Explanation("death and destruction", "");

        /// <summary>
        /// Does nothing, because all allocation happens in the field initializers above.
        /// </summary>
        public creature_block() { }

        /// <summary>
        /// Seven single-bit values in bits 0 to 6 of a short, leaving bits 7 to 15 undefined.
        /// </summary>
        [Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
            unused = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "infection form", "", "", "")]
            infection_form = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "immune to falling damage", "", "", "")]
            immune_to_falling_damage = 1 << 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "rotate while airborne", "", "", "")]
            rotate_while_airborne = 1 << 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "zapped by shields", "", "", "")]
            zapped_by_shields = 1 << 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "attach upon impact", "", "", "")]
            attach_upon_impact = 1 << 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "not on motion sensor", "", "", "")]
            not_on_motion_sensor = 1 << 6
        }
        public enum e_default_team : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "default", "", "", "")]
            @default,
            [EditorMarkUp(EditorMarkUpFlags.None, "player", "", "", "")]
            player,
            [EditorMarkUp(EditorMarkUpFlags.None, "human", "", "", "")]
            human,
            [EditorMarkUp(EditorMarkUpFlags.None, "covenant", "", "", "")]
            covenant,
            [EditorMarkUp(EditorMarkUpFlags.None, "flood", "", "", "")]
            flood,
            [EditorMarkUp(EditorMarkUpFlags.None, "sentinel", "", "", "")]
            sentinel,
            [EditorMarkUp(EditorMarkUpFlags.None, "heretic", "", "", "")]
            heretic,
            [EditorMarkUp(EditorMarkUpFlags.None, "prophet", "", "", "")]
            prophet,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused8", "", "", "")]
            unused8,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused9", "", "", "")]
            unused9,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused10", "", "", "")]
            unused10,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused11", "", "", "")]
            unused11,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused12", "", "", "")]
            unused12,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused13", "", "", "")]
            unused13,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused14", "", "", "")]
            unused14,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused15", "", "", "")]
            unused15
        }
        /// <summary>
        /// Values are 0 for medium, 1 for small and 2 for large, so the numeric order does not
        /// follow the sizes.
        /// </summary>
        public enum e_motion_sensor_blip_size : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "medium", "", "", "")]
            medium,
            [EditorMarkUp(EditorMarkUpFlags.None, "small", "", "", "")]
            small,
            [EditorMarkUp(EditorMarkUpFlags.None, "large", "", "", "")]
            large
        }
    }
}
