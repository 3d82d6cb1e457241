/*
 * Declares the data layouts for several blocks of a HUD globals tag: default game variant entries,
 * HUD bitmap and text widgets, and weapon dashlight cutoff data. Each class is a plain field
 * container with no methods. Its attributes carry the editor labels, block definition numbers,
 * padding lengths and the codes of referenced structs or tag groups. Both widget classes embed the
 * same two structs as fields and own a list of effect blocks. Both variant classes hold a list of
 * the same settings block type. Enumerations are nested in the class that uses them, and two value
 * sets appear twice under different type names.
 */
using System;

using Mutation;
using Mutation.Halo;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// One entry per default game variant, made of a variant type, a description index, a name and
    /// a list of settings. The name field is the only field in this file whose markup flag is
    /// BlockName rather than None.
    /// </summary>
    [TagBlockDefinition(20, 144, 24, 0, 4, 100)]
    public class g_default_variants_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "variant type", "")]
        public e_variant_type variant_type;
        /// <summary>
        /// No underlying type is given, so this enum is stored as int, unlike the short and byte
        /// enums further down. Its seven values run without gaps from 0 to 6. It has the same names
        /// and values as eNoNameType0 below, but the two are separate types, so editing one leaves
        /// the other unchanged.
        /// </summary>
        public enum e_variant_type
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "slayer", "")]
            slayer = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "oddball", "")]
            oddball = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "juggernaut", "")]
            juggernaut = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "king", "")]
            king = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "ctf", "")]
            ctf = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "invasion", "")]
            invasion = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "territories", "")]
            territories = 6,
        };
        [EditorMarkUp(EditorMarkUpFlags.None, "description index", "")]
        public byte description_index;
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "variant name", "")]
        public string_id variant_name = 0;
        [EditorMarkUp(EditorMarkUpFlags.None, "settings", "")]
        public tag_block<g_default_variant_settings_block> settings = new tag_block<g_default_variant_settings_block>();
        /// <summary>
        /// The array length of 3 matches the count in the Padding attribute. Changing one without
        /// the other leaves the two sizes disagreeing.
        /// </summary>
        [Padding(PaddingType.Padding, 3)]
        public byte[] _padding0 = new byte[3];
    }

    /// <summary>
    /// Has the same definition arguments as g_default_variants_block except the last (1 instead of
    /// 100). It keeps the same field types in the same order: variant enum, byte, string_id,
    /// settings list, three bytes of padding. Its first three fields carry no editor markup.
    /// </summary>
    [TagBlockDefinition(20, 144, 24, 0, 4, 1)]
    public class create_new_variant_struct_block
    {
        public eNoNameType0 _noNameField1;
        public enum eNoNameType0
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "slayer", "")]
            slayer = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "oddball", "")]
            oddball = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "juggernaut", "")]
            juggernaut = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "king", "")]
            king = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "ctf", "")]
            ctf = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "invasion", "")]
            invasion = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "territories", "")]
            territories = 6,
        };
        public byte _noNameField2;
        public string_id _noNameField0 = 0;
        [EditorMarkUp(EditorMarkUpFlags.None, "settings", "")]
        public tag_block<g_default_variant_settings_block> settings = new tag_block<g_default_variant_settings_block>();
        [Padding(PaddingType.Padding, 3)]
        public byte[] _padding0 = new byte[3];
    }

    /// <summary>
    /// hud_bitmap_widgets
    /// </summary>
    [TagBlockDefinition(100, 224, 120, 0, 4, 256)]
    public class hud_bitmap_widgets
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "anchor", "")]
        public e_anchor anchor;
        /// <summary>
        /// Stored as short, with values 0 to 5. hud_text_widgets declares an enum with identical
        /// names and values, but it is a distinct type, so moving a value between the two classes
        /// needs an explicit cast.
        /// </summary>
        public enum e_anchor : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "health and shield", "")]
            health_and_shield = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon hud", "")]
            weapon_hud = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "motion sensor", "")]
            motion_sensor = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "scoreboard", "")]
            scoreboard = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "crosshair", "")]
            crosshair = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "lock-on target", "")]
            lock_on_target = 5,
        };
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "")]
        public b_flags flags;
        /// <summary>
        /// Each member occupies one bit of a short, so values combine with bitwise OR. For example,
        /// flip_horizontally | _scope__stretch is 1 + 16 = 17. Only the low five bits are defined.
        /// </summary>
        [Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "flip horizontally", "")]
            flip_horizontally = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "flip vertically", "")]
            flip_vertically = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "(scope) mirror horizontally", "")]
            _scope__mirror_horizontally = 1 << 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "(scope) mirror vertically", "")]
            _scope__mirror_vertically = 1 << 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "(scope) stretch", "")]
            _scope__stretch = 1 << 4,
        };
        /// <summary>
        /// The sequence indices, offsets and registration points come in fullscreen, halfscreen and
        /// quarterscreen triples. The indices are single bytes, the offsets use Point2d and the
        /// registration points use RealPoint2d.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "fullscreen sequence index", "")]
        public byte fullscreen_sequence_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "halfscreen sequence index", "")]
        public byte halfscreen_sequence_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "quarterscreen sequence index", "")]
        public byte quarterscreen_sequence_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "fullscreen offset", "")]
        public Point2d fullscreen_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "halfscreen offset", "")]
        public Point2d halfscreen_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "quarterscreen offset", "")]
        public Point2d quarterscreen_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "fullscreen registration point", "")]
        public RealPoint2d fullscreen_registration_point;
        [EditorMarkUp(EditorMarkUpFlags.None, "halfscreen registration point", "")]
        public RealPoint2d halfscreen_registration_point;
        [EditorMarkUp(EditorMarkUpFlags.None, "quarterscreen registration point", "")]
        public RealPoint2d quarterscreen_registration_point;
        [EditorMarkUp(EditorMarkUpFlags.None, "special hud type", "")]
        public e_special_hud_type special_hud_type;
        /// <summary>
        /// Stored as short, with values 0 to 7; 0 is the "unspecial" entry.
        /// </summary>
        public enum e_special_hud_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "unspecial", "")]
            unspecial = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "s.b. player emblem", "")]
            s_b__player_emblem = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "s.b. other player emblem", "")]
            s_b__other_player_emblem = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "s.b. player score meter", "")]
            s_b__player_score_meter = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "s.b. other player score meter", "")]
            s_b__other_player_score_meter = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "unit shield meter", "")]
            unit_shield_meter = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "motion sensor", "")]
            motion_sensor = 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "territory meter", "")]
            territory_meter = 7,
        };
        [EditorMarkUp(EditorMarkUpFlags.None, "name", "")]
        public string_id name = 0;

        /// <summary>
        /// Both embedded structs are instantiated in the field initializers, so a newly constructed
        /// widget never starts with null for either. The string passed to TagStruct identifies
        /// which struct is meant.
        /// </summary>
        [TagStruct("hwis")]
        public hud_widget_inputs_struct_block _noNameField0 = new hud_widget_inputs_struct_block();

        [TagStruct("hwsd")]
        public hud_widget_state_definition_struct_block _noNameField1 = new hud_widget_state_definition_struct_block();
        /// <summary>
        /// Each TagReference attribute names the tag group the reference is declared for, and the
        /// reference object itself is created empty.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "bitmap", "")]
        [TagReference("bitm")]
        public TagReference bitmap = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "shader", "")]
        [TagReference("shad")]
        public TagReference shader = new TagReference();
        /// <summary>
        /// A single padding byte sits between the shader reference and the effect list. A further
        /// two bytes close the class after the list.
        /// </summary>
        [Padding(PaddingType.Padding, 1)]
        public byte[] _padding0 = new byte[1];
        [EditorMarkUp(EditorMarkUpFlags.None, "effect", "")]
        public tag_block<hud_widget_effect_block> effect = new tag_block<hud_widget_effect_block>();
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding1 = new byte[2];
    }

    /// <summary>
    /// hud_text_widgets
    /// </summary>
    [TagBlockDefinition(84, 332, 96, 0, 4, 256)]
    public class hud_text_widgets
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "anchor", "")]
        public e_anchor anchor;
        public enum e_anchor : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "health and shield", "")]
            health_and_shield = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon hud", "")]
            weapon_hud = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "motion sensor", "")]
            motion_sensor = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "scoreboard", "")]
            scoreboard = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "crosshair", "")]
            crosshair = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "lock-on target", "")]
            lock_on_target = 5,
        };
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "")]
        public b_flags flags;
        /// <summary>
        /// Each flag is a single bit of a short: string_is_a_number is 1, force_2_digit_number is
        /// 2, force_3_digit_number is 4 and talking_player_hack is 8. The explanation field below
        /// describes the digit flags as working together with string_is_a_number, as in 1 | 2 = 3.
        /// </summary>
        [Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "string is a number", "")]
            string_is_a_number = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "force 2-digit number", "")]
            force_2_digit_number = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "force 3-digit number", "")]
            force_3_digit_number = 1 << 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "talking player hack", "")]
            talking_player_hack = 1 << 3,
        };
        [EditorMarkUp(EditorMarkUpFlags.None, "justification", "")]
        public e_justification justification;
        public enum e_justification : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "left", "")]
            left = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "center", "")]
            center = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "right", "")]
            right = 2,
        };
        [EditorMarkUp(EditorMarkUpFlags.None, "fullscreen font index", "")]
        public e_fullscreen_font_index fullscreen_font_index;
        /// <summary>
        /// Stored as a byte. Despite its name, this type is reused for the halfscreen and
        /// quarterscreen font index fields too, so all three fields accept the same two values, 0
        /// and 1.
        /// </summary>
        public enum e_fullscreen_font_index : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "default", "")]
            @default = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "number font", "")]
            number_font = 1,
        };
        [EditorMarkUp(EditorMarkUpFlags.None, "halfscreen font index", "")]
        public e_fullscreen_font_index halfscreen_font_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "quarterscreen font index", "")]
        public e_fullscreen_font_index quarterscreen_font_index;
        /// <summary>
        /// The scales are floats while the offsets after them are Point2d, again as fullscreen,
        /// halfscreen and quarterscreen triples.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "fullscreen scale", "")]
        public float fullscreen_scale;
        [EditorMarkUp(EditorMarkUpFlags.None, "halfscreen scale", "")]
        public float halfscreen_scale;
        [EditorMarkUp(EditorMarkUpFlags.None, "quarterscreen scale", "")]
        public float quarterscreen_scale;
        [EditorMarkUp(EditorMarkUpFlags.None, "fullscreen offset", "")]
        public Point2d fullscreen_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "halfscreen offset", "")]
        public Point2d halfscreen_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "quarterscreen offset", "")]
        public Point2d quarterscreen_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "name", "")]
        public string_id name = 0;

        [TagStruct("hwis")]
        public hud_widget_inputs_struct_block _noNameField0 = new hud_widget_inputs_struct_block();

        [TagStruct("hwsd")]
        public hud_widget_state_definition_struct_block _noNameField1 = new hud_widget_state_definition_struct_block();
        /// <summary>
        /// The help text for the flags is kept as an Explanation object in a field rather than as
        /// an attribute, so it is constructed with every instance of the class.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("FLAGS", "string is a number: treats the inputted string id as a function name, not a string name\n\nforce 2-digit number: when used in combination with above, forces output to be a 2-digit numberwith leading zeros if necessary\n\nforce 3-digit number: same as above, but with 3 digits instead of 2\n\n");
        [EditorMarkUp(EditorMarkUpFlags.None, "shader", "")]
        [TagReference("shad")]
        public TagReference shader = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "string", "")]
        public string_id @string = 0;
        /// <summary>
        /// Three padding arrays follow: 2 bytes, 12 bytes marked Useless and 1 byte. Each array
        /// length matches the count in its attribute.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];
        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding1 = new byte[12];
        [Padding(PaddingType.Padding, 1)]
        public byte[] _padding2 = new byte[1];
        [EditorMarkUp(EditorMarkUpFlags.None, "effect", "")]
        public tag_block<hud_widget_effect_block> effect = new tag_block<hud_widget_effect_block>();
    }

    /// <summary>
    /// Holds three cutoff values that the markup describes as deciding when the reload, low ammo
    /// and low battery dashlights show. The stored fields take 2 + 2 + 4 = 8 bytes.
    /// </summary>
    [TagBlockDefinition(8, 8, 8, 0, 4, 1)]
    public class new_hud_dashlight_data_struct_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "low clip cutoff", "", "the cutoff for showing the reload dashlight", "")]
        public short low_clip_cutoff;
        [EditorMarkUp(EditorMarkUpFlags.None, "low ammo cutoff", "", "the cutoff for showing the low ammo dashlight", "")]
        public short low_ammo_cutoff;
        /// <summary>
        /// Unlike the two ammo cutoffs, which are whole-number shorts, this cutoff is a float, so
        /// it can hold fractional values.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "age cutoff", "", "the age cutoff for showing the low battery dashlight", "")]
        public float age_cutoff;
        public Explanation _explanationField0 = new Explanation("dashlight data", "only relevant to new hud tags for weapons");
    }
}
