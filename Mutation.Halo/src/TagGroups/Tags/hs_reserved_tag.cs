/*
 * Declares three data-only block types for script entries, global-variable entries and tag
 * reference entries. Their layout and editor details exist only as attribute metadata:
 * TagBlockDefinition on each class, EditorMarkUp for labels and flags, Padding for reserved byte
 * runs, and TagReference on the reference field. The script and global blocks each nest an
 * Int16-backed enum of value types with the same 62 members in the same order. The script block
 * also nests an enum of script kinds. No methods are declared, so all behaviour comes from field
 * defaults and enum values.
 */
using System;

using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Interface;

namespace Mutation.Halo.TagGroups.Tags
{
    #region Special

    #region hs_scripts_block

    /// <summary>
    /// Each entry holds a name, a script kind, a return value type and the index of its root
    /// expression, all marked ReadOnly, followed by 52 reserved bytes. The TagBlockDefinition
    /// arguments are plain literals and nothing here interprets them.
    /// </summary>
    [TagBlockDefinition(40, 40, 40, 0, 4, 1024)]
    public class hs_scripts_block
    {
        /// <summary>
        /// ReadOnly and BlockName are combined with a bitwise OR, so EditorMarkUpFlags is used as a
        /// flags set. In this class only the name field carries BlockName.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, "name")]
        public String32 name;

        /// <summary>
        /// script_type and return_type use the nested Int16 enums below, so an unassigned instance
        /// reads as startup and unparsed, both value 0.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "script type")]
        public e_script_type script_type;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "return type")]
        public e_return_type return_type;

        /// <summary>
        /// The index is a signed 32-bit value stored as given. Nothing here checks its range, and a
        /// new instance starts at 0.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "root expression index")]
        public Int32 root_expression_index;

        /// <summary>
        /// The array is created at 52 bytes to match the count passed to Padding, so a new instance
        /// already holds a zero-filled buffer of that size rather than null. Changing one number
        /// without the other makes the two disagree.
        /// </summary>
        [Padding(PaddingType.Useless, 52)]
        public Byte[] _padding0 = new Byte[52];
        
        /// <summary>
        /// Members after unparsed take implicit consecutive values, so position equals value:
        /// unparsed is 0, void 4, string 9, script 10 and the last member, scenery_name, is 61.
        /// Inserting or reordering a member shifts every value after it.
        /// </summary>
        public enum e_return_type : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "unparsed")]
            unparsed = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "special form")]
            special_form,
            [EditorMarkUp(EditorMarkUpFlags.None, "function name")]
            function_name,
            [EditorMarkUp(EditorMarkUpFlags.None, "passthrough")]
            passthrough,
            /// <summary>
            /// The @ prefix is C#'s verbatim identifier syntax, which lets keywords such as void,
            /// short, long, string and object serve as member names. The editor label stays the
            /// plain word.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "void")]
            @void,
            [EditorMarkUp(EditorMarkUpFlags.None, "boolean")]
            boolean,
            [EditorMarkUp(EditorMarkUpFlags.None, "real")]
            real,
            [EditorMarkUp(EditorMarkUpFlags.None, "short")]
            @short,
            [EditorMarkUp(EditorMarkUpFlags.None, "long")]
            @long,
            [EditorMarkUp(EditorMarkUpFlags.None, "string")]
            @string,
            [EditorMarkUp(EditorMarkUpFlags.None, "script")]
            script,
            [EditorMarkUp(EditorMarkUpFlags.None, "string_id")]
            string_id,
            [EditorMarkUp(EditorMarkUpFlags.None, "unit_seat_mapping")]
            unit_seat_mapping,
            [EditorMarkUp(EditorMarkUpFlags.None, "trigger_volume")]
            trigger_volume,
            [EditorMarkUp(EditorMarkUpFlags.None, "cutscene_flag")]
            cutscene_flag,
            [EditorMarkUp(EditorMarkUpFlags.None, "cutscene_camera_point")]
            cutscene_camera_point,
            [EditorMarkUp(EditorMarkUpFlags.None, "cutscene_title")]
            cutscene_title,
            [EditorMarkUp(EditorMarkUpFlags.None, "cutscene_recording")]
            cutscene_recording,
            [EditorMarkUp(EditorMarkUpFlags.None, "device_group")]
            device_group,
            [EditorMarkUp(EditorMarkUpFlags.None, "ai")]
            ai,
            [EditorMarkUp(EditorMarkUpFlags.None, "ai_command_list")]
            ai_command_list,
            [EditorMarkUp(EditorMarkUpFlags.None, "ai_command_script")]
            ai_command_script,
            [EditorMarkUp(EditorMarkUpFlags.None, "ai_behavior")]
            ai_behavior,
            [EditorMarkUp(EditorMarkUpFlags.None, "ai_orders")]
            ai_orders,
            [EditorMarkUp(EditorMarkUpFlags.None, "starting_profile")]
            starting_profile,
            [EditorMarkUp(EditorMarkUpFlags.None, "conversation")]
            conversation,
            [EditorMarkUp(EditorMarkUpFlags.None, "structure_bsp")]
            structure_bsp,
            [EditorMarkUp(EditorMarkUpFlags.None, "navpoint")]
            navpoint,
            [EditorMarkUp(EditorMarkUpFlags.None, "point reference")]
            point_reference,
            [EditorMarkUp(EditorMarkUpFlags.None, "style")]
            style,
            [EditorMarkUp(EditorMarkUpFlags.None, "hud_message")]
            hud_message,
            [EditorMarkUp(EditorMarkUpFlags.None, "object_list")]
            object_list,
            [EditorMarkUp(EditorMarkUpFlags.None, "sound")]
            sound,
            [EditorMarkUp(EditorMarkUpFlags.None, "effect")]
            effect,
            [EditorMarkUp(EditorMarkUpFlags.None, "damage")]
            damage,
            [EditorMarkUp(EditorMarkUpFlags.None, "looping_sound")]
            looping_sound,
            [EditorMarkUp(EditorMarkUpFlags.None, "animation_graph")]
            animation_graph,
            [EditorMarkUp(EditorMarkUpFlags.None, "damage_effect")]
            damage_effect,
            [EditorMarkUp(EditorMarkUpFlags.None, "object_definition")]
            object_definition,
            [EditorMarkUp(EditorMarkUpFlags.None, "bitmap")]
            bitmap,
            [EditorMarkUp(EditorMarkUpFlags.None, "shader")]
            shader,
            [EditorMarkUp(EditorMarkUpFlags.None, "render model")]
            render_model,
            [EditorMarkUp(EditorMarkUpFlags.None, "structure definition")]
            structure_definition,
            [EditorMarkUp(EditorMarkUpFlags.None, "lightmap definition")]
            lightmap_definition,
            [EditorMarkUp(EditorMarkUpFlags.None, "game_difficulty")]
            game_difficulty,
            [EditorMarkUp(EditorMarkUpFlags.None, "team")]
            team,
            [EditorMarkUp(EditorMarkUpFlags.None, "actor_type")]
            actor_type,
            [EditorMarkUp(EditorMarkUpFlags.None, "hud_corner")]
            hud_corner,
            [EditorMarkUp(EditorMarkUpFlags.None, "model_state")]
            model_state,
            [EditorMarkUp(EditorMarkUpFlags.None, "network_event")]
            network_event,
            [EditorMarkUp(EditorMarkUpFlags.None, "object")]
            @object,
            [EditorMarkUp(EditorMarkUpFlags.None, "unit")]
            unit,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle")]
            vehicle,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon")]
            weapon,
            [EditorMarkUp(EditorMarkUpFlags.None, "device")]
            device,
            [EditorMarkUp(EditorMarkUpFlags.None, "scenery")]
            scenery,
            [EditorMarkUp(EditorMarkUpFlags.None, "object_name")]
            object_name,
            [EditorMarkUp(EditorMarkUpFlags.None, "unit_name")]
            unit_name,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle_name")]
            vehicle_name,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon_name")]
            weapon_name,
            [EditorMarkUp(EditorMarkUpFlags.None, "device_name")]
            device_name,
            /// <summary>
            /// scenery_name closes the list at value 61. The globals enum further down repeats
            /// these 62 members in the same order.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "scenery_name")]
            scenery_name
        }

        /// <summary>
        /// Script kinds run startup 0, dormant 1, continuous 2, static 3 and stub 4.
        /// </summary>
        public enum e_script_type : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "startup")]
            startup = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "dormant")]
            dormant,
            [EditorMarkUp(EditorMarkUpFlags.None, "continuous")]
            continuous,
            [EditorMarkUp(EditorMarkUpFlags.None, "static")]
            @static,
            [EditorMarkUp(EditorMarkUpFlags.None, "stub")]
            stub,
            /// <summary>
            /// The explicit 5 equals the value command_script would get by position after stub. It
            /// keeps the value at 5 if a member is inserted above it, and in that case the inserted
            /// member would share 5 with it.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "command_script")]
            command_script = 5
        }
    }

    #endregion

    #region hs_globals_block

    /// <summary>
    /// Entries hold a name, a value type and the index of the expression that initializes them,
    /// then 2 + 4 + 48 = 54 reserved bytes split into three separate runs.
    /// </summary>
    [TagBlockDefinition(40, 40, 40, 0, 4, 256)]
    public class hs_globals_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, "name")]
        public String32 name;

        /// <summary>
        /// type starts at 0, which is unparsed, until it is assigned.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "type")]
        public e_type type;

        /// <summary>
        /// Like the script block's root expression index, this Int32 is stored without a range
        /// check and starts at 0.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "initialization expression index")]
        public Int32 initialization_expression_index;

        /// <summary>
        /// This 2-byte run uses PaddingType.Padding, while the 4- and 48-byte runs after it use
        /// Useless. Each array length repeats its attribute count.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public Byte[] _padding0 = new Byte[2];

        [Padding(PaddingType.Useless, 4)]
        public Byte[] _padding1 = new Byte[4];

        [Padding(PaddingType.Useless, 48)]
        public Byte[] _padding2 = new Byte[48];
        
        /// <summary>
        /// Values 0 to 61 match hs_scripts_block.e_return_type member for member, but this is a
        /// separate type. A value moves between the two only by cast and keeps its meaning only
        /// while both lists stay in the same order.
        /// </summary>
        public enum e_type : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "unparsed")]
            unparsed = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "special form")]
            special_form,
            [EditorMarkUp(EditorMarkUpFlags.None, "function name")]
            function_name,
            [EditorMarkUp(EditorMarkUpFlags.None, "passthrough")]
            passthrough,
            [EditorMarkUp(EditorMarkUpFlags.None, "void")]
            @void,
            [EditorMarkUp(EditorMarkUpFlags.None, "boolean")]
            boolean,
            [EditorMarkUp(EditorMarkUpFlags.None, "real")]
            real,
            [EditorMarkUp(EditorMarkUpFlags.None, "short")]
            @short,
            [EditorMarkUp(EditorMarkUpFlags.None, "long")]
            @long,
            [EditorMarkUp(EditorMarkUpFlags.None, "string")]
            @string,
            [EditorMarkUp(EditorMarkUpFlags.None, "script")]
            script,
            [EditorMarkUp(EditorMarkUpFlags.None, "string_id")]
            string_id,
            [EditorMarkUp(EditorMarkUpFlags.None, "unit_seat_mapping")]
            unit_seat_mapping,
            [EditorMarkUp(EditorMarkUpFlags.None, "trigger_volume")]
            trigger_volume,
            [EditorMarkUp(EditorMarkUpFlags.None, "cutscene_flag")]
            cutscene_flag,
            [EditorMarkUp(EditorMarkUpFlags.None, "cutscene_camera_point")]
            cutscene_camera_point,
            [EditorMarkUp(EditorMarkUpFlags.None, "cutscene_title")]
            cutscene_title,
            [EditorMarkUp(EditorMarkUpFlags.None, "cutscene_recording")]
            cutscene_recording,
            [EditorMarkUp(EditorMarkUpFlags.None, "device_group")]
            device_group,
            [EditorMarkUp(EditorMarkUpFlags.None, "ai")]
            ai,
            [EditorMarkUp(EditorMarkUpFlags.None, "ai_command_list")]
            ai_command_list,
            [EditorMarkUp(EditorMarkUpFlags.None, "ai_command_script")]
            ai_command_script,
            [EditorMarkUp(EditorMarkUpFlags.None, "ai_behavior")]
            ai_behavior,
            [EditorMarkUp(EditorMarkUpFlags.None, "ai_orders")]
            ai_orders,
            [EditorMarkUp(EditorMarkUpFlags.None, "starting_profile")]
            starting_profile,
            [EditorMarkUp(EditorMarkUpFlags.None, "conversation")]
            conversation,
            [EditorMarkUp(EditorMarkUpFlags.None, "structure_bsp")]
            structure_bsp,
            [EditorMarkUp(EditorMarkUpFlags.None, "navpoint")]
            navpoint,
            [EditorMarkUp(EditorMarkUpFlags.None, "point reference")]
            point_reference,
            [EditorMarkUp(EditorMarkUpFlags.None, "style")]
            style,
            [EditorMarkUp(EditorMarkUpFlags.None, "hud_message")]
            hud_message,
            [EditorMarkUp(EditorMarkUpFlags.None, "object_list")]
            object_list,
            [EditorMarkUp(EditorMarkUpFlags.None, "sound")]
            sound,
            [EditorMarkUp(EditorMarkUpFlags.None, "effect")]
            effect,
            [EditorMarkUp(EditorMarkUpFlags.None, "damage")]
            damage,
            [EditorMarkUp(EditorMarkUpFlags.None, "looping_sound")]
            looping_sound,
            [EditorMarkUp(EditorMarkUpFlags.None, "animation_graph")]
            animation_graph,
            [EditorMarkUp(EditorMarkUpFlags.None, "damage_effect")]
            damage_effect,
            [EditorMarkUp(EditorMarkUpFlags.None, "object_definition")]
            object_definition,
            [EditorMarkUp(EditorMarkUpFlags.None, "bitmap")]
            bitmap,
            [EditorMarkUp(EditorMarkUpFlags.None, "shader")]
            shader,
            [EditorMarkUp(EditorMarkUpFlags.None, "render model")]
            render_model,
            [EditorMarkUp(EditorMarkUpFlags.None, "structure definition")]
            structure_definition,
            [EditorMarkUp(EditorMarkUpFlags.None, "lightmap definition")]
            lightmap_definition,
            [EditorMarkUp(EditorMarkUpFlags.None, "game_difficulty")]
            game_difficulty,
            [EditorMarkUp(EditorMarkUpFlags.None, "team")]
            team,
            [EditorMarkUp(EditorMarkUpFlags.None, "actor_type")]
            actor_type,
            [EditorMarkUp(EditorMarkUpFlags.None, "hud_corner")]
            hud_corner,
            [EditorMarkUp(EditorMarkUpFlags.None, "model_state")]
            model_state,
            [EditorMarkUp(EditorMarkUpFlags.None, "network_event")]
            network_event,
            [EditorMarkUp(EditorMarkUpFlags.None, "object")]
            @object,
            [EditorMarkUp(EditorMarkUpFlags.None, "unit")]
            unit,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle")]
            vehicle,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon")]
            weapon,
            [EditorMarkUp(EditorMarkUpFlags.None, "device")]
            device,
            [EditorMarkUp(EditorMarkUpFlags.None, "scenery")]
            scenery,
            [EditorMarkUp(EditorMarkUpFlags.None, "object_name")]
            object_name,
            [EditorMarkUp(EditorMarkUpFlags.None, "unit_name")]
            unit_name,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle_name")]
            vehicle_name,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon_name")]
            weapon_name,
            [EditorMarkUp(EditorMarkUpFlags.None, "device_name")]
            device_name,
            [EditorMarkUp(EditorMarkUpFlags.None, "scenery_name")]
            scenery_name,
            // Aliases script compilation checks syntax nodes with: the value types run from
            // ai_line to begin_random, those from ai_script on hold string data, and a function
            // call's name node has type String.
            [EditorMarkUp(EditorMarkUpFlags.None, "void")]
            ai_line = @void,
            /// <summary>
            /// These aliases reuse existing values, so the enum has duplicates: ai_line is 4,
            /// ai_script 9, begin_random 61 and String 2. Enum.ToString or Enum.GetName on such a
            /// value may return either name, and each alias repeats its target's editor label, so
            /// both names display the same text.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "string")]
            ai_script = @string,
            /// <summary>
            /// With ai_line at 4 and begin_random at 61, that range covers void through
            /// scenery_name. Unparsed, special_form, function_name and passthrough, values 0 to 3,
            /// fall outside it.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "scenery_name")]
            begin_random = scenery_name,
            [EditorMarkUp(EditorMarkUpFlags.None, "function name")]
            String = function_name
        }
    }
    #endregion

    #region hs_references_block

    /// <summary>
    /// Each entry pairs 24 reserved bytes with one tag reference. The reference is constructed at
    /// its declaration, so a new entry never starts with a null reference.
    /// </summary>
    [TagBlockDefinition(8, 8, 16, 0, 4, 512)]
    public class hs_references_block
    {
        /// <summary>
        /// The length is written as 8 + 8 + 8 in both the attribute and the array size. Both are
        /// constant expressions equal to 24, so they stay in step only while both sums are edited
        /// together.
        /// </summary>
        [Padding(PaddingType.Useless, 8 + 8 + 8)]
        public Byte[] _padding0 = new Byte[8 + 8 + 8];

        /// <summary>
        /// Two attributes share one bracket list here. EditorMarkUp marks the field ReadOnly and
        /// BlockName, and TagReference receives a four-character string argument that is passed
        /// unchanged.
        /// </summary>
        [
        EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, "reference"),
        TagReference("****")
        ]
        public TagReference reference = new TagReference();
    }
    #endregion

    #endregion
}
