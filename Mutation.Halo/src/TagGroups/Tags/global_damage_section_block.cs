/*
 * Defines one damage section of an object, the entry type of the damage_sections block in
 * global_damage_info_block. An entry holds section flags, its share of total object vitality, its
 * own stun and recharge times, a name that labels the entry, a block of instant responses and a
 * region name restored on resurrection. Like the parent class it has no methods, and every field
 * is initialised.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(56, 304, 68, 0, 4, 16)]
    public class global_damage_section_block
    {
        /// <summary>
        /// Members are powers of two from 1 to 256, so they combine by OR. For example, 1 | 256 =
        /// 257 marks a section that absorbs body damage and ignores shields. Bits 32 and 64 are
        /// both named unused.
        /// </summary>
        [Flags]
        public enum b_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "absorbs body damage", "", "", "")]
            absorbs_body_damage = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "takes full dmg when object dies", "", "", "")]
            takes_full_dmg_when_object_dies = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "cannot die with riders", "", "", "")]
            cannot_die_with_riders = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "takes full dmg when obj dstryd", "", "", "")]
            takes_full_dmg_when_obj_dstryd = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "restored on ressurection", "", "", "")]
            restored_on_ressurection = 16,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
            unused = 32,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
            unused1 = 64,
            [EditorMarkUp(EditorMarkUpFlags.None, "heatshottable", "", "", "")]
            heatshottable = 128,
            [EditorMarkUp(EditorMarkUpFlags.None, "ignores shields", "", "", "")]
            ignores_shields = 256,
        };

        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        /// <summary>
        /// Its units mark give the range of a share of total object vitality, not the percent scale
        /// its name suggests.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "vitality percentage", "[0.1]", "percentage of total object vitality", "")]
        public float vitality_percentage;
        [EditorMarkUp(EditorMarkUpFlags.None, "stun time", "seconds", "", "")]
        public float stun_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "recharge time", "seconds", "", "")]
        public float recharge_time;
        /// <summary>
        /// The only field flagged BlockName, so it is the one that labels the entry.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
        public string_id name = 0;
        /// <summary>
        /// The help text describes three of the flags in one string, with each described flag on
        /// its own line.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("damage section flags", "* absorbs body damage: damage to this section does not count against body vitality\n* headshottable: takes extra headshot damage when shot\n* ignores shields: damage to this section bypasses shields");
        [EditorMarkUp(EditorMarkUpFlags.None, "instant responses", "", "", "")]
        public tag_block<instantaneous_damage_repsonse_block> instant_responses = new tag_block<instantaneous_damage_repsonse_block>();
        /// <summary>
        /// These two nested blocks have no editor markup and an entry type named g_null_block, yet
        /// are still created empty like the named block above.
        /// </summary>
        public tag_block<g_null_block> _noNameField0 = new tag_block<g_null_block>();
        public tag_block<g_null_block> _noNameField1 = new tag_block<g_null_block>();
        /// <summary>
        /// Four bytes of padding come before the region name and four after it, each array matching
        /// its attribute size.
        /// </summary>
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding0 = new byte[4];
        [EditorMarkUp(EditorMarkUpFlags.None, "resurrection restored region name", "", "", "")]
        public string_id resurrection_restored_region_name = 0;
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding1 = new byte[4];
    };
}
