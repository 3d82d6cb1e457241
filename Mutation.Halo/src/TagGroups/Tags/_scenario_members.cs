/*
 * Declares the field layouts of several scenario tag blocks as plain classes with no methods,
 * whose public fields, in declaration order, carry attributes such as EditorMarkUp, TagReference,
 * TagStruct, BlockIndex and Padding. Blocks nest through tag_block<T> fields and TagStruct fields:
 * for example, scenario_spawn_data_block holds lists of dynamic_spawn_zone_overload_block and
 * static_spawn_zone_block, and each static zone embeds one static_spawn_zone_data_struct_block.
 * Nested enums fix the numeric encodings of choice fields and flag fields. Block lists,
 * references, structs and padding arrays are created in their initializers, so a new instance
 * never starts with those fields null.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Describes one on-screen title: a text rectangle, an alignment choice, a font choice, a text
    /// color and a shadow color, and three timing values in seconds. The name field is the block's
    /// only BlockName-flagged field, so it is the one marked to label each element.
    /// </summary>
    [TagBlockDefinition(36, 160, 36, 0, 4, 128)]
    public class scenario_cutscene_title_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "text bounds (on screen)")]
        public Rectangle2d text_bounds__on_screen;

        [EditorMarkUp(EditorMarkUpFlags.None, "justification")]
        public e_justification justification;

        [EditorMarkUp(EditorMarkUpFlags.None, "font")]
        public e_font font;

        [EditorMarkUp(EditorMarkUpFlags.None, "text color")]
        public ColorRgb text_color;

        [EditorMarkUp(EditorMarkUpFlags.None, "shadow color")]
        public ColorRgb shadow_color;

        [EditorMarkUp(EditorMarkUpFlags.None, "fade in time [seconds]")]
        public float fade_in_time__seconds;

        [EditorMarkUp(EditorMarkUpFlags.None, "up time [seconds]")]
        public float up_time__seconds;

        [EditorMarkUp(EditorMarkUpFlags.None, "fade out time [seconds]")]
        public float fade_out_time__seconds;

        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
        public string_id name = (string_id)0;

        /// <summary>
        /// Stored as a short with implicit values by position: left 0, right 1, center 2,
        /// custom_text_entry 3. Inserting or reordering members changes the numbers that existing
        /// data maps to.
        /// </summary>
        public enum e_justification : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "left")]
            left,
            [EditorMarkUp(EditorMarkUpFlags.None, "right")]
            right,
            [EditorMarkUp(EditorMarkUpFlags.None, "center")]
            center,
            [EditorMarkUp(EditorMarkUpFlags.None, "custom_text_entry")]
            custom_text_entry,
        }

        /// <summary>
        /// Twelve short-backed members numbered by position from 0 to 11, so terminal_font is 0,
        /// title_font is 2 and text_chat_font is 11. New fonts must go at the end to keep existing
        /// values stable.
        /// </summary>
        public enum e_font : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "terminal font")]
            terminal_font,
            [EditorMarkUp(EditorMarkUpFlags.None, "body text font")]
            body_text_font,
            [EditorMarkUp(EditorMarkUpFlags.None, "title font")]
            title_font,
            [EditorMarkUp(EditorMarkUpFlags.None, "super large font")]
            super_large_font,
            [EditorMarkUp(EditorMarkUpFlags.None, "large body text font")]
            large_body_text_font,
            [EditorMarkUp(EditorMarkUpFlags.None, "split screen hud message font")]
            split_screen_hud_message_font,
            [EditorMarkUp(EditorMarkUpFlags.None, "full screen hud message font")]
            full_screen_hud_message_font,
            [EditorMarkUp(EditorMarkUpFlags.None, "english body text font")]
            english_body_text_font,
            [EditorMarkUp(EditorMarkUpFlags.None, "hud number font")]
            hud_number_font,
            [EditorMarkUp(EditorMarkUpFlags.None, "subtitle font")]
            subtitle_font,
            [EditorMarkUp(EditorMarkUpFlags.None, "main menu font")]
            main_menu_font,
            [EditorMarkUp(EditorMarkUpFlags.None, "text chat font")]
            text_chat_font,
        }
    }

    /// <summary>
    /// Groups three lists of reference blocks, all flagged ReadOnly for the editor. Each list is
    /// created empty-initialized rather than null, so callers can add to it without a null check.
    /// </summary>
    [TagBlockDefinition(24, 24, 36, 0, 4, 1)]
    public class scenario_resources_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "references")]
        public tag_block<scenario_resource_reference_block> references = new tag_block<scenario_resource_reference_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "script source")]
        public tag_block<scenario_hs_source_reference_block> script_source = new tag_block<scenario_hs_source_reference_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "ai resources")]
        public tag_block<scenario_ai_resource_reference_block> ai_resources = new tag_block<scenario_ai_resource_reference_block>();
    }

    /// <summary>
    /// The three reference block classes that follow differ only in the group filter string passed
    /// to TagReference. Each holds a single read-only reference that starts as a new TagReference
    /// instance.
    /// </summary>
    [TagBlockDefinition(8, 8, 16, 0, 4, 16)]
    public class scenario_resource_reference_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "reference")]
        [TagReference("****")]
        public TagReference reference = new TagReference();
    }

    [TagBlockDefinition(8, 8, 16, 0, 4, 8)]
    public class scenario_hs_source_reference_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "reference")]
        [TagReference("hsc*")]
        public TagReference reference = new TagReference();
    }

    [TagBlockDefinition(8, 8, 16, 0, 4, 2)]
    public class scenario_ai_resource_reference_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "reference")]
        [TagReference("ai**")]
        public TagReference reference = new TagReference();
    }

    /// <summary>
    /// Holds a pair of points labelled as min and max bounds, a binary data field, a list of object
    /// identifier blocks and four trailing padding bytes. All its visible fields are flagged
    /// ReadOnly.
    /// </summary>
    [TagBlockDefinition(44, 44, 60, 0, 4, 16)]
    public class old_unused_strucure_physics_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "mopp bounds min")]
        public RealPoint3d mopp_bounds_min;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "mopp bounds max")]
        public RealPoint3d mopp_bounds_max;
        /// <summary>
        /// The TagData attribute passes 1048576 and 16 together with the constant name shown,
        /// alongside the field's data object.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "mopp code")]
        [TagData(1048576, 16, "k_maximum_mopp_code_size")]
        public TagData _mopp_code = new TagData();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "environment object identifiers")]
        public tag_block<old_unused_object_identifiers_block> _environment_object_identifiers = new tag_block<old_unused_object_identifiers_block>();
        /// <summary>
        /// The array length must stay equal to the Padding attribute's size of 4, or the declared
        /// layout and the field's actual bytes disagree.
        /// </summary>
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding0 = new byte[4];
    }

    /// <summary>
    /// Wraps exactly one scenario_object_id_struct_block, embedded through TagStruct rather than
    /// listed, so every element carries one object id.
    /// </summary>
    [TagBlockDefinition(8, 8, 8, 0, 4, 2048)]
    public class old_unused_object_identifiers_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "object id")]
        [TagStruct("obj#")]
        public scenario_object_id_struct_block object_id = new scenario_object_id_struct_block();
    }

    /// <summary>
    /// Both fields are flagged Advanced, which hides them from the plain editor view that the
    /// None-flagged fields use.
    /// </summary>
    [TagBlockDefinition(8, 8, 8, 0, 4, 65536)]
    public class hs_unit_seat_block
    {
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "unit seats")]
        public int unit_seats;

        /// <summary>
        /// Defaults to 0xFFFFFFFF, all bits set, rather than zero; the HEKSpecialCase attribute
        /// marks it for PostprocessedDatumIndex handling.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "unit definition tag index")]
        [HEKSpecialCaseAttribute(HEKSpecialCase.PostprocessedDatumIndex)]
        public datum_index unit_definition_tag_index = (datum_index)0xFFFFFFFFu;
    }

    [TagBlockDefinition(2, 2, 2, 0, 4, 256)]
    public class scenario_kill_trigger_volumes_block
    {
        /// <summary>
        /// A short index into scenario_trigger_volume_block as named by BlockIndex. The default of
        /// -1 lies below the first valid index 0, so a new element selects no volume until one is
        /// chosen.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "trigger volume")]
        [BlockIndex("scenario_trigger_volume_block")]
        public short trigger_volume = -1;
    }

    /// <summary>
    /// Four shorts followed by three ints; field order and widths set the layout, so widening or
    /// moving a field shifts every field after it.
    /// </summary>
    [TagBlockDefinition(20, 20, 20, 0, 4, 36864)]
    public class syntax_datum_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "datum header")]
        public short datum_header;
        [EditorMarkUp(EditorMarkUpFlags.None, "script index/function index/constant type union")]
        public short script_index_function_index_constant_type_union;
        [EditorMarkUp(EditorMarkUpFlags.None, "type")]
        public short type;
        [EditorMarkUp(EditorMarkUpFlags.None, "flags")]
        public short flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "next node index")]
        public int next_node_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "data")]
        public int data;
        [EditorMarkUp(EditorMarkUpFlags.None, "source_offset")]
        public int source_offset;
    }

    /// <summary>
    /// Three heights, a 60-byte padding run, then three lists. The respawn and initial lists share
    /// the static_spawn_zone_block type, so whether a zone counts as respawn or initial depends
    /// only on which list holds it.
    /// </summary>
    [TagBlockDefinition(96, 96, 108, 0, 4, 1)]
    public class scenario_spawn_data_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "dynamic spawn lower height")]
        public float dynamic_spawn_lower_height;
        [EditorMarkUp(EditorMarkUpFlags.None, "dynamic spawn upper height")]
        public float dynamic_spawn_upper_height;

        [EditorMarkUp(EditorMarkUpFlags.None, "game object reset height")]
        public float game_object_reset_height;

        /// <summary>
        /// Has no EditorMarkUp and carries only a heading and help text. By that text, a non-zero
        /// height here replaces the multiplayer_globals value, so zero leaves the global value in
        /// effect.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("dynamic spawn", "non-zero values here overload what appears in multiplayer_globals");

        /// <summary>
        /// Must stay 60 bytes long to match its Padding attribute.
        /// </summary>
        [Padding(PaddingType.Padding, 60)]
        public byte[] _padding0 = new byte[60];

        [EditorMarkUp(EditorMarkUpFlags.None, "dynamic spawn overloads")]
        public tag_block<dynamic_spawn_zone_overload_block> dynamic_spawn_overloads = new tag_block<dynamic_spawn_zone_overload_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "static respawn zones")]
        public tag_block<static_spawn_zone_block> static_respawn_zones = new tag_block<static_spawn_zone_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "static initial spawn zones")]
        public tag_block<static_spawn_zone_block> static_initial_spawn_zones = new tag_block<static_spawn_zone_block>();
    }

    /// <summary>
    /// A short-backed overload type, three floats, then two padding bytes. The radii and weight
    /// describe one zone's overload.
    /// </summary>
    [TagBlockDefinition(16, 16, 16, 0, 4, 32)]
    public class dynamic_spawn_zone_overload_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "overload type")]
        public e_overload_type overload_type;
        [EditorMarkUp(EditorMarkUpFlags.None, "inner radius")]
        public float inner_radius;
        [EditorMarkUp(EditorMarkUpFlags.None, "outer radius")]
        public float outer_radius;
        [EditorMarkUp(EditorMarkUpFlags.None, "weight")]
        public float weight;

        /// <summary>
        /// Array length must equal the attribute's size of 2.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];

        /// <summary>
        /// Twelve members numbered by position: enemy is 0, hill_inclusion 7 and
        /// controlled_territory 11. Appending keeps stored values valid, while inserting renumbers
        /// every later member.
        /// </summary>
        public enum e_overload_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "enemy")]
            enemy,
            [EditorMarkUp(EditorMarkUpFlags.None, "friend")]
            friend,
            [EditorMarkUp(EditorMarkUpFlags.None, "enemy vehicle")]
            enemy_vehicle,
            [EditorMarkUp(EditorMarkUpFlags.None, "friendly vehicle")]
            friendly_vehicle,
            [EditorMarkUp(EditorMarkUpFlags.None, "empty vehicle")]
            empty_vehicle,
            [EditorMarkUp(EditorMarkUpFlags.None, "oddball inclusion")]
            oddball_inclusion,
            [EditorMarkUp(EditorMarkUpFlags.None, "oddball exclusion")]
            oddball_exclusion,
            [EditorMarkUp(EditorMarkUpFlags.None, "hill inclusion")]
            hill_inclusion,
            [EditorMarkUp(EditorMarkUpFlags.None, "hill exclusion")]
            hill_exclusion,
            [EditorMarkUp(EditorMarkUpFlags.None, "last race flag")]
            last_race_flag,
            [EditorMarkUp(EditorMarkUpFlags.None, "dead ally")]
            dead_ally,
            [EditorMarkUp(EditorMarkUpFlags.None, "controlled territory")]
            controlled_territory,
        }
    }

    /// <summary>
    /// Combines a position, a height pair, a radius pair and a weight with an embedded data struct
    /// that holds team, game and flag filters. Its explanation text says zero heights fall back to
    /// defaults.
    /// </summary>
    [TagBlockDefinition(48, 172, 48, 0, 4, 128)]
    public class static_spawn_zone_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "position")]
        public RealPoint3d position;
        [EditorMarkUp(EditorMarkUpFlags.None, "lower height")]
        public float lower_height;
        [EditorMarkUp(EditorMarkUpFlags.None, "upper height")]
        public float upper_height;
        [EditorMarkUp(EditorMarkUpFlags.None, "inner radius")]
        public float inner_radius;
        [EditorMarkUp(EditorMarkUpFlags.None, "outer radius")]
        public float outer_radius;
        [EditorMarkUp(EditorMarkUpFlags.None, "weight")]
        public float weight;

        public Explanation _explanationField0 = new Explanation(
            "static spawn zones",
            "lower and upper height can be left at zero, in which case they\n" +
            "use the defaults.  leaving relevant teams empty means all teams,\n" +
            "leaving all games empty means all games");

        /// <summary>
        /// Embedded by TagStruct, not listed, so each zone owns exactly one data struct, created
        /// with the zone.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "data")]
        [TagStruct("sszd")]
        public static_spawn_zone_data_struct_block data = new static_spawn_zone_data_struct_block();
    }

    /// <summary>
    /// Three 32-bit flag words and a BlockName-flagged name that labels the element.
    /// </summary>
    [TagBlockDefinition(16, 140, 16, 0, 4, 1)]
    public class static_spawn_zone_data_struct_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "relevant team")]
        public b_relevant_team relevant_team;
        [EditorMarkUp(EditorMarkUpFlags.None, "relevant games")]
        public b_relevant_games relevant_games;
        [EditorMarkUp(EditorMarkUpFlags.None, "flags")]
        public b_flags flags;
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
        public string_id name = (string_id)0;

        /// <summary>
        /// Nine single-bit members that combine by OR, so Red plus Blue is 0x3 and Neutral uses the
        /// ninth bit, 0x100. Per the zone's explanation text, a value of 0, with no bits set, means
        /// every team.
        /// </summary>
        [Flags]
        public enum b_relevant_team : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "Red (Alpha)")]
            red__alpha = 0x00000001,
            [EditorMarkUp(EditorMarkUpFlags.None, "Blue (Bravo)")]
            blue__bravo = 0x00000002,
            [EditorMarkUp(EditorMarkUpFlags.None, "Yellow (Charlie)")]
            yellow__charlie = 0x00000004,
            [EditorMarkUp(EditorMarkUpFlags.None, "Green (Delta)")]
            green__delta = 0x00000008,
            [EditorMarkUp(EditorMarkUpFlags.None, "Purple (Echo)")]
            purple__echo = 0x00000010,
            [EditorMarkUp(EditorMarkUpFlags.None, "Orange (Foxtrot)")]
            orange__foxtrot = 0x00000020,
            [EditorMarkUp(EditorMarkUpFlags.None, "Brown (Golf)")]
            brown__golf = 0x00000040,
            [EditorMarkUp(EditorMarkUpFlags.None, "Pink (Hotel)")]
            pink__hotel = 0x00000080,
            [EditorMarkUp(EditorMarkUpFlags.None, "Neutral")]
            neutral = 0x00000100,
        }

        /// <summary>
        /// Eight single-bit game types; all_slayer with all_ctf gives 0x9. A value of 0 means all
        /// games, per the explanation text, so setting every bit and setting none select the same
        /// set.
        /// </summary>
        [Flags]
        public enum b_relevant_games : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "all slayer")]
            all_slayer = 0x00000001,
            [EditorMarkUp(EditorMarkUpFlags.None, "all oddball")]
            all_oddball = 0x00000002,
            [EditorMarkUp(EditorMarkUpFlags.None, "all king")]
            all_king = 0x00000004,
            [EditorMarkUp(EditorMarkUpFlags.None, "all ctf")]
            all_ctf = 0x00000008,
            [EditorMarkUp(EditorMarkUpFlags.None, "all race")]
            all_race = 0x00000010,
            [EditorMarkUp(EditorMarkUpFlags.None, "all headhunter")]
            all_headhunter = 0x00000020,
            [EditorMarkUp(EditorMarkUpFlags.None, "all juggernaut")]
            all_juggernaut = 0x00000040,
            [EditorMarkUp(EditorMarkUpFlags.None, "all territories")]
            all_territories = 0x00000080,
        }

        /// <summary>
        /// Four disable conditions that combine, so 0x5 disables the zone both when the flag is
        /// home and when the bomb is home.
        /// </summary>
        [Flags]
        public enum b_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "disabled if flag home")]
            disabled_if_flag_home = 0x00000001,
            [EditorMarkUp(EditorMarkUpFlags.None, "disabled if flag away")]
            disabled_if_flag_away = 0x00000002,
            [EditorMarkUp(EditorMarkUpFlags.None, "disabled if bomb home")]
            disabled_if_bomb_home = 0x00000004,
            [EditorMarkUp(EditorMarkUpFlags.None, "disabled if bomb away")]
            disabled_if_bomb_away = 0x00000008,
        }
    }

    /// <summary>
    /// A name plus one fog reference, followed by two separate 2-byte padding fields.
    /// </summary>
    [TagBlockDefinition(16, 140, 24, 0, 4, 127)]
    public class scenario_planar_fog_palette
    {
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
        public string_id name = (string_id)0;
        [EditorMarkUp(EditorMarkUpFlags.None, "planar fog")]
        [TagReference("fog ")]
        public TagReference planar_fog = new TagReference();

        /// <summary>
        /// Each of the two padding arrays must keep its length equal to its own attribute's size of
        /// 2. Merging them into one 4-byte field would change the declared field sequence.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];

        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding1 = new byte[2];
    }

}
