/*
 * Declares the layout of a material record for the tag system, with data only and no methods. Each
 * public field carries an editor label, and fields that point elsewhere also name the
 * four-character tag group they accept. materials_block is the top-level record. It embeds one
 * material_physics_properties_struct_block and one materials_sweeteners_struct_block directly
 * through TagStruct, not as variable-length tag_block lists. The sweetener struct's inheritance
 * flags are read against a parent material, which materials_block names in parent_name.
 */
using System;
using System.Linq;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Top-level material record. The first TagBlockDefinition argument agrees with the trailing
    /// size comment. Field initializers give a fresh instance zero string ids, empty references and
    /// already-built sub-structs, so none of them start out null.
    /// </summary>
    [TagBlockDefinition(180, 676, 316, 0, 4, 256)] // size 180
    public class materials_block
    {
        /// <summary>
        /// Bit flags in a 16-bit field. Both bits may be set together, e.g. flammable | biomass
        /// gives 1 + 2 = 3.
        /// </summary>
        [Flags]
        public enum b_flags : short
        {
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "flammable", "", "", "")]
            flammable = 1 << 0,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "biomass", "", "", "")]
            biomass = 1 << 1
        }

        /// <summary>
        /// Legacy material category with 33 consecutive values from 0 to 32, stored in a 16-bit
        /// field. A stored value outside that range still fits the short; it just matches no named
        /// member.
        /// </summary>
        public enum e_old_material_type : short
        {
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "dirt", "", "", "")]
            dirt = 0,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "sand", "", "", "")]
            sand = 1,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "stone", "", "", "")]
            stone = 2,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "snow", "", "", "")]
            snow = 3,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "wood", "", "", "")]
            wood = 4,
            /// <summary>
            /// A double underscore in a member name stands where the editor label has a
            /// parenthesized word, as in "metal (hollow)".
            /// </summary>
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "metal (hollow)", "", "", "")]
            metal__hollow = 5,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "metal (thin)", "", "", "")]
            metal__thin = 6,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "metal (thick)", "", "", "")]
            metal__thick = 7,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "rubber", "", "", "")]
            rubber = 8,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "glass", "", "", "")]
            glass = 9,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "force field", "", "", "")]
            force_field = 10,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "grunt", "", "", "")]
            grunt = 11,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "hunter armor", "", "", "")]
            hunter_armor = 12,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "hunter skin", "", "", "")]
            hunter_skin = 13,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "elite", "", "", "")]
            elite = 14,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "jackal", "", "", "")]
            jackal = 15,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "jackal energy shield", "", "", "")]
            jackal_energy_shield = 16,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "engineer skin", "", "", "")]
            engineer_skin = 17,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "engineer force field", "", "", "")]
            engineer_force_field = 18,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "flood combat form", "", "", "")]
            flood_combat_form = 19,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "flood carrier form", "", "", "")]
            flood_carrier_form = 20,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "cyborg armor", "", "", "")]
            cyborg_armor = 21,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "cyborg energy shield", "", "", "")]
            cyborg_energy_shield = 22,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "human armor", "", "", "")]
            human_armor = 23,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "human skin", "", "", "")]
            human_skin = 24,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "sentinel", "", "", "")]
            sentinel = 25,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "monitor", "", "", "")]
            monitor = 26,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "plastic", "", "", "")]
            plastic = 27,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "water", "", "", "")]
            water = 28,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "leaves", "", "", "")]
            leaves = 29,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "elite energy shield", "", "", "")]
            elite_energy_shield = 30,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "ice", "", "", "")]
            ice = 31,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "hunter shield", "", "", "")]
            hunter_shield = 32
        }

        /// <summary>
        /// flags and old_material_type are both 16-bit, so together they take four bytes ahead of
        /// the string ids.
        /// </summary>
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, "old material type", "", "", "")]
        public e_old_material_type old_material_type;
        /// <summary>
        /// The only field of this record marked with the BlockName flag; every other field uses
        /// None.
        /// </summary>
        [EditorMarkUpAttribute(EditorMarkUpFlags.BlockName, "name", "", "", "")]
        public string_id name = (string_id)0;
        /// <summary>
        /// Names another material. The sweetener inheritance flags below are defined relative to
        /// this parent, according to the explanation text at the end of the sweetener struct.
        /// </summary>
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, "parent name", "", "", "")]
        public string_id parent_name = (string_id)0;
        /// <summary>
        /// Two separate 2-byte padding fields rather than one 4-byte field. Each Padding attribute
        /// length equals its array size, so resizing an array means updating its attribute as well.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding1 = new byte[2];
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, "general armor", "", "", "")]
        public string_id general_armor = (string_id)0;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, "specific armor", "", "", "")]
        public string_id specific_armor = (string_id)0;
        /// <summary>
        /// Embedded through TagStruct rather than tag_block, so each material holds a single
        /// physics struct instance instead of a list.
        /// </summary>
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, "physics properties", "", "", "")]
        [TagStruct("mphp")]
        public material_physics_properties_struct_block physics_properties = new material_physics_properties_struct_block();
        /// <summary>
        /// EditorMarkUp here and EditorMarkUpAttribute above resolve to the same attribute class,
        /// because C# lets the Attribute suffix be dropped.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "old material physics", "", "", "")]
        [TagReference("mpdt")]
        public TagReference old_material_physics = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "breakable surface", "", "", "")]
        [TagReference("bsdt")]
        public TagReference breakable_surface = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "sweeteners", "", "", "")]
        [TagStruct("msst")]
        public materials_sweeteners_struct_block sweeteners = new materials_sweeteners_struct_block();
        [EditorMarkUp(EditorMarkUpFlags.None, "material effects", "", "", "")]
        [TagReference("foot")]
        public TagReference material_effects = new TagReference();
    }
    /// <summary>
    /// Three 4-byte floats plus 4 padding bytes give 12 + 4 = 16, the size stated in the definition
    /// and the comment. Adding or removing a field changes that total.
    /// </summary>
    [TagBlockDefinition(16, 16, 16, 1, 4, 1)] // size 16
    public class material_physics_properties_struct_block
    {
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, "friction", "", "", "")]
        public float friction;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, "restitution", "", "", "")]
        public float restitution;
        /// <summary>
        /// The BlockName field of this struct, and the only field in the file with a unit string,
        /// kg/m^3.
        /// </summary>
        [EditorMarkUpAttribute(EditorMarkUpFlags.BlockName, "density", "kg/m^3", "", "")]
        public float density;
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding0 = new byte[4];
    }
    /// <summary>
    /// Pairs each inheritance flag with a like-named sound or effect reference. The explanation
    /// field at the end describes how a set flag combines with a blank reference.
    /// </summary>
    [TagBlockDefinition(116, 116, 228, 0, 4, 1)] // size 116
    public class materials_sweeteners_struct_block
    {
        /// <summary>
        /// Bits 0 to 5 cover the six sound sweeteners and bits 7 to 12 the six effect sweeteners;
        /// no member uses bit 6. For example, sound_small | effect_small is 1 + 128 = 129, held in
        /// an unsigned 32-bit field.
        /// </summary>
        [Flags]
        public enum b_sweetener_inheritance_flags : uint
        {
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "sound_small", "", "", "")]
            sound_small = 1 << 0,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "sound_medium", "", "", "")]
            sound_medium = 1 << 1,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "sound_large", "", "", "")]
            sound_large = 1 << 2,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "sound_rolling", "", "", "")]
            sound_rolling = 1 << 3,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "sound_grinding", "", "", "")]
            sound_grinding = 1 << 4,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "sound_melee", "", "", "")]
            sound_melee = 1 << 5,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "effect_small", "", "", "")]
            effect_small = 1 << 7,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "effect_medium", "", "", "")]
            effect_medium = 1 << 8,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "effect_large", "", "", "")]
            effect_large = 1 << 9,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "effect_rolling", "", "", "")]
            effect_rolling = 1 << 10,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "effect_grinding", "", "", "")]
            effect_grinding = 1 << 11,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "effect_melee", "", "", "")]
            effect_melee = 1 << 12
        }

        [EditorMarkUpAttribute(EditorMarkUpFlags.None, "sweetener inheritance flags", "", "", "")]
        public b_sweetener_inheritance_flags sweetener_inheritance_flags;
        /// <summary>
        /// Small, medium, large and melee sound sweeteners accept group snd!, while the rolling and
        /// grinding ones accept lsnd.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "sound sweetener (small)", "", "", "")]
        [TagReference("snd!")]
        public TagReference sound_sweetener__small = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "sound sweetener (medium)", "", "", "")]
        [TagReference("snd!")]
        public TagReference sound_sweetener__medium = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "sound sweetener (large)", "", "", "")]
        [TagReference("snd!")]
        public TagReference sound_sweetener__large = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "sound sweetener rolling", "", "", "")]
        [TagReference("lsnd")]
        public TagReference sound_sweetener_rolling = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "sound sweetener grinding", "", "", "")]
        [TagReference("lsnd")]
        public TagReference sound_sweetener_grinding = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "sound sweetener (melee)", "", "", "")]
        [TagReference("snd!")]
        public TagReference sound_sweetener__melee = new TagReference();
        /// <summary>
        /// Has no EditorMarkUp attribute, so unlike its neighbours it carries no editor label. It
        /// closes the run of sound references, as _noNameField1 closes the effect references.
        /// </summary>
        [TagReference("****")]
        public TagReference _noNameField0 = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "effect sweetener (small)", "", "", "")]
        [TagReference("effe")]
        public TagReference effect_sweetener__small = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "effect sweetener (medium)", "", "", "")]
        [TagReference("effe")]
        public TagReference effect_sweetener__medium = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "effect sweetener (large)", "", "", "")]
        [TagReference("effe")]
        public TagReference effect_sweetener__large = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "effect sweetener rolling", "", "", "")]
        [TagReference("effe")]
        public TagReference effect_sweetener_rolling = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "effect sweetener grinding", "", "", "")]
        [TagReference("effe")]
        public TagReference effect_sweetener_grinding = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "effect sweetener (melee)", "", "", "")]
        [TagReference("effe")]
        public TagReference effect_sweetener__melee = new TagReference();
        [TagReference("****")]
        public TagReference _noNameField1 = new TagReference();
        /// <summary>
        /// Declared as a field built with a title and body text, not as an attribute. Its title
        /// matches the label of sweetener_inheritance_flags. Per its text, a set flag with a blank
        /// reference leaves that slot silent.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("sweetener inheritance flags", "when a sweetener inheritance flag is set the sound\\effect is not inherited from the parent material.  If you leave the sweetener blank and set the flag than no effect\\sound will play");
    }
}
