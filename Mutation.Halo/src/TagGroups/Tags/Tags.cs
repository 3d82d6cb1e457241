/*
 * Describes the binary layouts of bitmap mip info, AI conversation, AI scene, recording, script
 * and animation tag blocks as classes whose public fields carry editor labels, tooltips, padding
 * sizes, block index targets and tag reference groups. Conversations and scenes nest their parts
 * through tag_block<T> fields: a conversation holds participants and lines, and a scene holds
 * trigger conditions and roles, each role holding its variants. Lines and participants refer to
 * other blocks by short index, and each such index starts at -1 until set. Enums declare short or
 * uint as their underlying type, which fixes how many bytes they take.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Newtonsoft.Json;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Three ints fill the 12 bytes named in the definition, and all three are ReadOnly in the
    /// editor.
    /// </summary>
    [TagBlockDefinition(12, 12, 12, 0, 4, 16)]
    public class bitmap_native_mipmap_info_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "offset")]
        public int offset;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "pitch row")]
        public int pitch_row;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "pitch slice")]
        public int pitch_slice;

    }

    /// <summary>
    /// Pairs a String32 name with an optional jmad animation graph reference and 12 trailing
    /// padding bytes.
    /// </summary>
    [TagBlockDefinition(52, 52, 60, 0, 4, 128)]
    public class ai_animation_reference_block
    {
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "animation name")]
        public String32 animation_name;

        [EditorMarkUp(EditorMarkUpFlags.None, "animation graph", "", "leave this blank to use the unit's normal animation graph")]
        [TagReference("jmad")]
        public TagReference animation_graph = new TagReference();

        [Padding(PaddingType.Padding, 12)]
        public byte[] _padding0 = new byte[12];

    }

    /// <summary>
    /// One scripted conversation: its flags, two distances, padding, then the nested participants
    /// and lines that make it up.
    /// </summary>
    [TagBlockDefinition(104, 104, 116, 0, 4, 128)]
    public class ai_conversation_block
    {
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
        public String32 name;

        /// <summary>
        /// A flags enum stored as a short with bits 0 to 7 defined, so values combine by bitwise
        /// OR; for example stop_if_death | stop_if_damaged = 1 + 2 = 3, and all eight set gives
        /// 255.
        /// </summary>
        [Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "stop if death", "", "this conversation will be aborted if any participant dies")]
            stop_if_death = 1 << 0,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "stop if damaged", "", "an actor will abort this conversation if they are damaged")]
            stop_if_damaged = 1 << 1,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "stop if visible enemy", "", "an actor will abort this conversation if they see an enemy")]
            stop_if_visible_enemy = 1 << 2,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "stop if alerted to enemy", "", "an actor will abort this conversation if they suspect an enemy")]
            stop_if_alerted_to_enemy = 1 << 3,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "player must be visible", "", "this conversation cannot take place unless the participants can _see_ a nearby player")]
            player_must_be_visible = 1 << 4,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "stop other actions", "", "participants stop doing whatever they were doing in order to perform this conversation")]
            stop_other_actions = 1 << 5,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "keep trying to play", "", "if this conversation fails initially, it will keep testing to see when it can play")]
            keep_trying_to_play = 1 << 6,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "player must be looking", "", "this conversation will not start until the player is looking at one of the participants")]
            player_must_be_looking = 1 << 7,
            
        }
        [EditorMarkUp(EditorMarkUpFlags.None, "flags")]
        public b_flags flags;

        [EditorMarkUp(EditorMarkUpFlags.None, "trigger distance", "world units", "distance the player must enter before the conversation can trigger")]
        public float trigger_distance;

        [EditorMarkUp(EditorMarkUpFlags.None, "run-to-player dist", "world units", "if the 'involves player' flag is set, when triggered the conversation's participant(s) will run to within this distance of the player")]
        public float run_to_player_dist;

        /// <summary>
        /// Two padding bytes follow the flags and the two floats, then 36 more before the nested
        /// blocks; each array is allocated at the length its Padding attribute gives.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];

        [Padding(PaddingType.Padding, 36)]
        public byte[] _padding1 = new byte[36];

        [EditorMarkUp(EditorMarkUpFlags.None, "participants")]
        public tag_block<ai_conversation_participant_block> participants = new tag_block<ai_conversation_participant_block>();

        [EditorMarkUp(EditorMarkUpFlags.None, "lines")]
        public tag_block<ai_conversation_line_block> lines = new tag_block<ai_conversation_line_block>();

        /// <summary>
        /// Carries no markup at all and holds g_null_block entries, yet it still takes its place
        /// after lines among the conversation's fields.
        /// </summary>
        public tag_block<g_null_block> _noNameField0 = new tag_block<g_null_block>();
    }

    /// <summary>
    /// One participant of a conversation, found by encounter name and optionally by a named object.
    /// </summary>
    [TagBlockDefinition(84, 84, 84, 0, 4, 8)]
    public class ai_conversation_participant_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "encounter name")]
        public String32 encounter_name;

        [Padding(PaddingType.Padding, 8)]
        public byte[] _padding0 = new byte[8];

        /// <summary>
        /// Both name indices point into scenario_object_names_block and start at -1, which is not a
        /// valid index, so a new participant refers to no name until one is chosen.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "use this object", "", "if a unit with this name exists, we try to pick them to start the conversation")]
        [BlockIndex("scenario_object_names_block", null, null)]
        public short use_this_object = -1;

        [EditorMarkUp(EditorMarkUpFlags.None, "set new name", "", "once we pick a unit, we name it this")]
        [BlockIndex("scenario_object_names_block", null, null)]
        public short set_new_name = -1;

        /// <summary>
        /// Four padding runs of 12, 12, 4 and 12 bytes close the entry after the two indices.
        /// </summary>
        [Padding(PaddingType.Padding, 12)]
        public byte[] _padding1 = new byte[12];

        [Padding(PaddingType.Padding, 12)]
        public byte[] _padding2 = new byte[12];

        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding3 = new byte[4];

        [Padding(PaddingType.Padding, 12)]
        public byte[] _padding4 = new byte[12];

    }

    /// <summary>
    /// One spoken line of a conversation: flags, who it is addressed to, a delay, the speaking
    /// participant, and six sound references.
    /// </summary>
    [TagBlockDefinition(76, 76, 124, 0, 4, 32)]
    public class ai_conversation_line_block
    {
        /// <summary>
        /// A separate flags enum from the conversation's, also a short, with bits 0 to 5 defined;
        /// for example everyone_look_at_speaker | wait_until_speaker_nearby = 2 + 16 = 18.
        /// </summary>
        [Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "addressee look at speaker")]
            addressee_look_at_speaker = 1 << 0,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "everyone look at speaker")]
            everyone_look_at_speaker = 1 << 1,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "everyone look at addressee")]
            everyone_look_at_addressee = 1 << 2,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "wait after until told to advance")]
            wait_after_until_told_to_advance = 1 << 3,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "wait until speaker nearby")]
            wait_until_speaker_nearby = 1 << 4,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "wait until everyone nearby")]
            wait_until_everyone_nearby = 1 << 5,
            
        }
        [EditorMarkUp(EditorMarkUpFlags.None, "flags")]
        public b_flags flags;

        /// <summary>
        /// A choice enum rather than flags: none, player and participant are 0, 1 and 2, and only
        /// one applies at a time.
        /// </summary>
        public enum e_addressee : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "none")]
            none = 0,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "player")]
            player = 1,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "participant")]
            participant = 2,
            
        }
        [EditorMarkUp(EditorMarkUpFlags.None, "addressee")]
        public e_addressee addressee;

        [EditorMarkUp(EditorMarkUpFlags.None, "line delay time")]
        public float line_delay_time;

        /// <summary>
        /// Index into ai_conversation_participant_block; -1, the start value, selects no
        /// participant.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "participant")]
        [BlockIndex("ai_conversation_participant_block", null, null)]
        public short participant = -1;

        [EditorMarkUp(EditorMarkUpFlags.None, "addressee participant", "", "this field is only used if the addressee type is 'participant'")]
        [BlockIndex("ai_conversation_participant_block", null, null)]
        public short addressee_participant = -1;

        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding0 = new byte[4];

        [Padding(PaddingType.Padding, 12)]
        public byte[] _padding1 = new byte[12];

        /// <summary>
        /// Six separate snd! references rather than a nested block, so each line has a fixed number
        /// of six sound variant slots.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "variant 1")]
        [TagReference("snd!")]
        public TagReference variant_1 = new TagReference();

        [EditorMarkUp(EditorMarkUpFlags.None, "variant 2")]
        [TagReference("snd!")]
        public TagReference variant_2 = new TagReference();

        [EditorMarkUp(EditorMarkUpFlags.None, "variant 3")]
        [TagReference("snd!")]
        public TagReference variant_3 = new TagReference();

        [EditorMarkUp(EditorMarkUpFlags.None, "variant 4")]
        [TagReference("snd!")]
        public TagReference variant_4 = new TagReference();

        [EditorMarkUp(EditorMarkUpFlags.None, "variant 5")]
        [TagReference("snd!")]
        public TagReference variant_5 = new TagReference();

        [EditorMarkUp(EditorMarkUpFlags.None, "variant 6")]
        [TagReference("snd!")]
        public TagReference variant_6 = new TagReference();

    }

    [TagBlockDefinition(40, 40, 40, 0, 4, 128)]
    public class ai_recording_reference_block
    {
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "recording name")]
        public String32 recording_name;

        [Padding(PaddingType.Padding, 8)]
        public byte[] _padding0 = new byte[8];

    }

    /// <summary>
    /// Scene flags use a uint, four bytes wide, instead of the short used by both conversation flag
    /// enums, with only bits 0 and 1 defined.
    /// </summary>
    [TagBlockDefinition(24, 148, 32, 0, 4, 100)]
    public class ai_scene_block
    {
        [Flags]
        public enum b_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "scene can play multiple times")]
            scene_can_play_multiple_times = 1 << 0,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "enable combat dialogue")]
            enable_combat_dialogue = 1 << 1,
            
        }
        [EditorMarkUp(EditorMarkUpFlags.None, "flags")]
        public b_flags flags;

        /// <summary>
        /// Starts at (string_id)0, the start value every string_id field in this file uses.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
        public string_id name = (string_id)0;

        [EditorMarkUp(EditorMarkUpFlags.None, "trigger conditions")]
        public tag_block<ai_scene_trigger_block> trigger_conditions = new tag_block<ai_scene_trigger_block>();

        /// <summary>
        /// Marked PaddingType.Useless rather than the Padding kind used elsewhere; the array is
        /// still allocated at the full 32 bytes.
        /// </summary>
        [Padding(PaddingType.Useless, 32)]
        public byte[] _padding0 = new byte[32];

        [EditorMarkUp(EditorMarkUpFlags.None, "roles")]
        public tag_block<ai_scene_role_block> roles = new tag_block<ai_scene_role_block>();

    }

    /// <summary>
    /// A set of trigger references joined by one combination rule, OR stored as 0 or AND stored as
    /// 1.
    /// </summary>
    [TagBlockDefinition(12, 12, 16, 0, 4, 1)]
    public class ai_scene_trigger_block
    {
        public enum e_combination_rule : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "OR")]
            or = 0,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "AND")]
            and = 1,
            
        }
        [EditorMarkUp(EditorMarkUpFlags.None, "combination rule")]
        public e_combination_rule combination_rule;

        /// <summary>
        /// Two padding bytes follow the two-byte rule, so the triggers block begins four bytes into
        /// the entry.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];

        [EditorMarkUp(EditorMarkUpFlags.None, "triggers")]
        public tag_block<trigger_references> triggers = new tag_block<trigger_references>();

    }

    /// <summary>
    /// A scene role assigned to one of three groups; the values run 0 to 2 while the labels run 1
    /// to 3, so group_2 is stored as 1.
    /// </summary>
    [TagBlockDefinition(16, 140, 20, 0, 4, 10)]
    public class ai_scene_role_block
    {
        public enum e_group : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "group 1")]
            group_1 = 0,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "group 2")]
            group_2 = 1,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "group 3")]
            group_3 = 2,
            
        }
        [EditorMarkUp(EditorMarkUpFlags.None, "group")]
        public e_group group;

        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
        public string_id name = (string_id)0;

        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];

        /// <summary>
        /// A second padding run, 36 bytes of the Useless kind, after the two ordinary padding bytes
        /// and before the role variants.
        /// </summary>
        [Padding(PaddingType.Useless, 36)]
        public byte[] _padding1 = new byte[36];

        [EditorMarkUp(EditorMarkUpFlags.None, "role variants")]
        public tag_block<ai_scene_role_variants_block> role_variants = new tag_block<ai_scene_role_variants_block>();

    }

    /// <summary>
    /// Holds only a string_id per entry, so each role variant is nothing more than a designation
    /// name.
    /// </summary>
    [TagBlockDefinition(4, 128, 4, 0, 4, 10)]
    public class ai_scene_role_variants_block
    {
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "variant designation")]
        public string_id variant_designation = (string_id)0;

    }

    [TagBlockDefinition(40, 40, 40, 0, 4, 128)]
    public class ai_script_reference_block
    {
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "script name")]
        public String32 script_name;

        [Padding(PaddingType.Padding, 8)]
        public byte[] _padding0 = new byte[8];

    }

    /// <summary>
    /// Pairs a marker on the attached object with the marker it attaches to; both are string_ids
    /// starting at (string_id)0.
    /// </summary>
    [TagBlockDefinition(8, 256, 8, 0, 4, 8)]
    public class animation_ik_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "marker", "", "the marker name on the object being attached")]
        public string_id marker = (string_id)0;

        [EditorMarkUp(EditorMarkUpFlags.None, "attach to marker", "", "the marker name object (weapon, vehicle, etc.) the above marker is being attached to")]
        public string_id attach_to_marker = (string_id)0;

    }

    /// <summary>
    /// Two shorts fill the 4 bytes in the definition: a graph index, and an animation index into
    /// animation_pool_block that starts at -1.
    /// </summary>
    [TagBlockDefinition(4, 4, 4, 0, 4, 1)]
    public class animation_index_struct_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "graph index")]
        public short graph_index;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "animation")]
        [BlockIndex("animation_pool_block", null, null)]
        public short animation = -1;

    }
}
