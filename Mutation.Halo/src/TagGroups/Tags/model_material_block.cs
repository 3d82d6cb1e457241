/*
 * Describes one material entry of a model. It holds a material type taken from a short-backed
 * enum, a material name, a damage section index and a global material name. Three padding arrays
 * sit between and after these fields. The nested enum lists the selectable types, and its
 * EditorMarkUp attributes give each member's editor label.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    using Mutation.Halo.TagGroups.Attributes;
    using Mutation.Halo.TagGroups.FieldTypes;

    [TagBlockDefinition(20, 268, 20, 0, 4, 32)]
    public class model_material_block
    {
        /// <summary>
        /// Stored as a short because e_material_type is declared with that underlying type; a new
        /// instance starts at 0, which is the dirt member.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "material type")]
        public model_material_block.e_material_type material_type;
        [EditorMarkUp(EditorMarkUpFlags.None, "material name")]
        public string_id material_name = 0;
        /// <summary>
        /// Starts at -1, which is no valid index, rather than 0, which would select the first
        /// entry.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "damage section")]
        [BlockIndex("", "Mutation.Halo.TagGroups.Attributes.BlockIndexAttribute::GetBlockNotImplemented", "Mutation.Halo.TagGroups.Attributes.BlockIndexAttribute::IsValidSourceBlockNotImplemented")]
        public short damage_section = -1;
        /// <summary>
        /// Each padding array is allocated with exactly the byte count its Padding attribute gives,
        /// so change both together; these two 2-byte arrays sit between the damage section index
        /// and the global material name.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding1 = new byte[2];
        [EditorMarkUp(EditorMarkUpFlags.None, "global material name")]
        public string_id global_material_name = 0;
        /// <summary>
        /// Trailing 4 bytes of padding after the last named field.
        /// </summary>
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding2 = new byte[4];

        /// <summary>
        /// Members have no explicit values, so C# numbers them from 0 in declaration order: dirt is
        /// 0, metal__hollow is 5 and hunter_shield is 32. Inserting, removing or reordering a
        /// member shifts the number of every member after it, so values already stored would then
        /// map to different types.
        /// </summary>
        public enum e_material_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "dirt")]
            dirt,
            [EditorMarkUp(EditorMarkUpFlags.None, "sand")]
            sand,
            [EditorMarkUp(EditorMarkUpFlags.None, "stone")]
            stone,
            [EditorMarkUp(EditorMarkUpFlags.None, "snow")]
            snow,
            [EditorMarkUp(EditorMarkUpFlags.None, "wood")]
            wood,
            [EditorMarkUp(EditorMarkUpFlags.None, "metal (hollow)")]
            metal__hollow,
            [EditorMarkUp(EditorMarkUpFlags.None, "metal (thin)")]
            metal__thin,
            [EditorMarkUp(EditorMarkUpFlags.None, "metal (thick)")]
            metal__thick,
            [EditorMarkUp(EditorMarkUpFlags.None, "rubber")]
            rubber,
            [EditorMarkUp(EditorMarkUpFlags.None, "glass")]
            glass,
            [EditorMarkUp(EditorMarkUpFlags.None, "force field")]
            force_field,
            [EditorMarkUp(EditorMarkUpFlags.None, "grunt")]
            grunt,
            [EditorMarkUp(EditorMarkUpFlags.None, "hunter armor")]
            hunter_armor,
            [EditorMarkUp(EditorMarkUpFlags.None, "hunter skin")]
            hunter_skin,
            [EditorMarkUp(EditorMarkUpFlags.None, "elite")]
            elite,
            [EditorMarkUp(EditorMarkUpFlags.None, "jackal")]
            jackal,
            [EditorMarkUp(EditorMarkUpFlags.None, "jackal energy shield")]
            jackal_energy_shield,
            [EditorMarkUp(EditorMarkUpFlags.None, "engineer skin")]
            engineer_skin,
            [EditorMarkUp(EditorMarkUpFlags.None, "engineer force field")]
            engineer_force_field,
            [EditorMarkUp(EditorMarkUpFlags.None, "flood combat form")]
            flood_combat_form,
            [EditorMarkUp(EditorMarkUpFlags.None, "flood carrier form")]
            flood_carrier_form,
            [EditorMarkUp(EditorMarkUpFlags.None, "cyborg armor")]
            cyborg_armor,
            [EditorMarkUp(EditorMarkUpFlags.None, "cyborg energy shield")]
            cyborg_energy_shield,
            [EditorMarkUp(EditorMarkUpFlags.None, "human armor")]
            human_armor,
            [EditorMarkUp(EditorMarkUpFlags.None, "human skin")]
            human_skin,
            [EditorMarkUp(EditorMarkUpFlags.None, "sentinel")]
            sentinel,
            [EditorMarkUp(EditorMarkUpFlags.None, "monitor")]
            monitor,
            [EditorMarkUp(EditorMarkUpFlags.None, "plastic")]
            plastic,
            [EditorMarkUp(EditorMarkUpFlags.None, "water")]
            water,
            [EditorMarkUp(EditorMarkUpFlags.None, "leaves")]
            leaves,
            [EditorMarkUp(EditorMarkUpFlags.None, "elite energy shield")]
            elite_energy_shield,
            /// <summary>
            /// ice is 31 and hunter_shield is 32; appending new members after hunter_shield leaves
            /// every existing number unchanged.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "ice")]
            ice,
            [EditorMarkUp(EditorMarkUpFlags.None, "hunter shield")]
            hunter_shield,
        }
    }
}
