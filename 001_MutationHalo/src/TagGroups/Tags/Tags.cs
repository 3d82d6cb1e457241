using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Newtonsoft.Json;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(version: 12, size: 12, maxElementCount: 12, 0, 4, 16)]
    public class bitmap_native_mipmap_info_block
    {
        [EditorMarkUp(mark: EditorMarkUpFlags.ReadOnly, blockDisplayText: "offset")]
        public int offset;

        [EditorMarkUp(mark: EditorMarkUpFlags.ReadOnly, blockDisplayText: "pitch row")]
        public int pitch_row;

        [EditorMarkUp(mark: EditorMarkUpFlags.ReadOnly, blockDisplayText: "pitch slice")]
        public int pitch_slice;

    }

    [TagBlockDefinition(version: 52, size: 52, maxElementCount: 60, 0, 4, 128)]
    public class ai_animation_reference_block
    {
        [EditorMarkUp(mark: EditorMarkUpFlags.BlockName, blockDisplayText: "animation name")]
        public String32 animation_name;

        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "animation graph", textboxDisplayText: "", dropdownDisplayText: "", blockHelpElem: "leave this blank to use the unit's normal animation graph")]
        [TagReference(restriction: "jmad")]
        public TagReference animation_graph = new TagReference();

        [Padding(paddingType: PaddingType.Padding, size: 12)]
        public byte[] _padding0 = new byte[12];

    }

    [TagBlockDefinition(version: 104, size: 104, maxElementCount: 116, 0, 4, 128)]
    public class ai_conversation_block
    {
        [EditorMarkUp(mark: EditorMarkUpFlags.BlockName, blockDisplayText: "name")]
        public String32 name;

        [Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "stop if death", blockHelpElem: "this conversation will be aborted if any participant dies")]
            stop_if_death = 1 << 0,
            
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "stop if damaged", blockHelpElem: "an actor will abort this conversation if they are damaged")]
            stop_if_damaged = 1 << 1,
            
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "stop if visible enemy", blockHelpElem: "an actor will abort this conversation if they see an enemy")]
            stop_if_visible_enemy = 1 << 2,
            
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "stop if alerted to enemy", blockHelpElem: "an actor will abort this conversation if they suspect an enemy")]
            stop_if_alerted_to_enemy = 1 << 3,
            
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "player must be visible", blockHelpElem: "this conversation cannot take place unless the participants can _see_ a nearby player")]
            player_must_be_visible = 1 << 4,
            
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "stop other actions", blockHelpElem: "participants stop doing whatever they were doing in order to perform this conversation")]
            stop_other_actions = 1 << 5,
            
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "keep trying to play", blockHelpElem: "if this conversation fails initially, it will keep testing to see when it can play")]
            keep_trying_to_play = 1 << 6,
            
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "player must be looking", blockHelpElem: "this conversation will not start until the player is looking at one of the participants")]
            player_must_be_looking = 1 << 7,
            
        }
        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "flags")]
        public b_flags flags;

        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "trigger distance", dropdownDisplayText: "world units", blockHelpElem: "distance the player must enter before the conversation can trigger")]
        public float trigger_distance;

        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "run-to-player dist", dropdownDisplayText: "world units", blockHelpElem: "if the 'involves player' flag is set, when triggered the conversation's participant(s) will run to within this distance of the player")]
        public float run_to_player_dist;

        [Padding(paddingType: PaddingType.Padding, size: 2)]
        public byte[] _padding0 = new byte[2];

        [Padding(paddingType: PaddingType.Padding, size: 36)]
        public byte[] _padding1 = new byte[36];

        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "participants")]
        public tag_block<ai_conversation_participant_block> participants = new tag_block<ai_conversation_participant_block>();

        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "lines")]
        public tag_block<ai_conversation_line_block> lines = new tag_block<ai_conversation_line_block>();

        public tag_block<g_null_block> _noNameField0 = new tag_block<g_null_block>();
    }

    [TagBlockDefinition(version: 84, size: 84, maxElementCount: 84, 0, 4, 8)]
    public class ai_conversation_participant_block
    {
        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "encounter name")]
        public String32 encounter_name;

        [Padding(paddingType: PaddingType.Padding, size: 8)]
        public byte[] _padding0 = new byte[8];

        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "use this object", blockHelpElem: "if a unit with this name exists, we try to pick them to start the conversation")]
        [BlockIndex(type: "scenario_object_names_block", minval: null, maxval: null)]
        public short use_this_object = -1;

        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "set new name", blockHelpElem: "once we pick a unit, we name it this")]
        [BlockIndex(type: "scenario_object_names_block", minval: null, maxval: null)]
        public short set_new_name = -1;

        [Padding(paddingType: PaddingType.Padding, size: 12)]
        public byte[] _padding1 = new byte[12];

        [Padding(paddingType: PaddingType.Padding, size: 12)]
        public byte[] _padding2 = new byte[12];

        [Padding(paddingType: PaddingType.Padding, size: 4)]
        public byte[] _padding3 = new byte[4];

        [Padding(paddingType: PaddingType.Padding, size: 12)]
        public byte[] _padding4 = new byte[12];

    }

    [TagBlockDefinition(version: 76, size: 76, maxElementCount: 124, 0, 4, 32)]
    public class ai_conversation_line_block
    {
        [Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "addressee look at speaker")]
            addressee_look_at_speaker = 1 << 0,
            
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "everyone look at speaker")]
            everyone_look_at_speaker = 1 << 1,
            
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "everyone look at addressee")]
            everyone_look_at_addressee = 1 << 2,
            
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "wait after until told to advance")]
            wait_after_until_told_to_advance = 1 << 3,
            
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "wait until speaker nearby")]
            wait_until_speaker_nearby = 1 << 4,
            
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "wait until everyone nearby")]
            wait_until_everyone_nearby = 1 << 5,
            
        }
        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "flags")]
        public b_flags flags;

        public enum e_addressee : short
        {
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "none")]
            none = 0,
            
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "player")]
            player = 1,
            
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "participant")]
            participant = 2,
            
        }
        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "addressee")]
        public e_addressee addressee;

        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "line delay time")]
        public float line_delay_time;

        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "participant")]
        [BlockIndex(type: "ai_conversation_participant_block", minval: null, maxval: null)]
        public short participant = -1;

        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "addressee participant", blockHelpElem: "this field is only used if the addressee type is 'participant'")]
        [BlockIndex(type: "ai_conversation_participant_block", minval: null, maxval: null)]
        public short addressee_participant = -1;

        [Padding(paddingType: PaddingType.Padding, size: 4)]
        public byte[] _padding0 = new byte[4];

        [Padding(paddingType: PaddingType.Padding, size: 12)]
        public byte[] _padding1 = new byte[12];

        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "variant 1")]
        [TagReference(restriction: "snd!")]
        public TagReference variant_1 = new TagReference();

        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "variant 2")]
        [TagReference(restriction: "snd!")]
        public TagReference variant_2 = new TagReference();

        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "variant 3")]
        [TagReference(restriction: "snd!")]
        public TagReference variant_3 = new TagReference();

        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "variant 4")]
        [TagReference(restriction: "snd!")]
        public TagReference variant_4 = new TagReference();

        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "variant 5")]
        [TagReference(restriction: "snd!")]
        public TagReference variant_5 = new TagReference();

        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "variant 6")]
        [TagReference(restriction: "snd!")]
        public TagReference variant_6 = new TagReference();

    }

    [TagBlockDefinition(version: 40, size: 40, maxElementCount: 40, 0, 4, 128)]
    public class ai_recording_reference_block
    {
        [EditorMarkUp(mark: EditorMarkUpFlags.BlockName, blockDisplayText: "recording name")]
        public String32 recording_name;

        [Padding(paddingType: PaddingType.Padding, size: 8)]
        public byte[] _padding0 = new byte[8];

    }

    [TagBlockDefinition(version: 24, size: 148, maxElementCount: 32, 0, 4, 100)]
    public class ai_scene_block
    {
        [Flags]
        public enum b_flags : uint
        {
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "scene can play multiple times")]
            scene_can_play_multiple_times = 1 << 0,
            
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "enable combat dialogue")]
            enable_combat_dialogue = 1 << 1,
            
        }
        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "flags")]
        public b_flags flags;

        [EditorMarkUp(mark: EditorMarkUpFlags.BlockName, blockDisplayText: "name")]
        public string_id name = (string_id)0;

        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "trigger conditions")]
        public tag_block<ai_scene_trigger_block> trigger_conditions = new tag_block<ai_scene_trigger_block>();

        [Padding(paddingType: PaddingType.Useless, size: 32)]
        public byte[] _padding0 = new byte[32];

        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "roles")]
        public tag_block<ai_scene_role_block> roles = new tag_block<ai_scene_role_block>();

    }

    [TagBlockDefinition(version: 12, size: 12, maxElementCount: 16, 0, 4, 1)]
    public class ai_scene_trigger_block
    {
        public enum e_combination_rule : short
        {
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "OR")]
            or = 0,
            
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "AND")]
            and = 1,
            
        }
        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "combination rule")]
        public e_combination_rule combination_rule;

        [Padding(paddingType: PaddingType.Padding, size: 2)]
        public byte[] _padding0 = new byte[2];

        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "triggers")]
        public tag_block<trigger_references> triggers = new tag_block<trigger_references>();

    }

    [TagBlockDefinition(version: 16, size: 140, maxElementCount: 20, 0, 4, 10)]
    public class ai_scene_role_block
    {
        public enum e_group : short
        {
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "group 1")]
            group_1 = 0,
            
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "group 2")]
            group_2 = 1,
            
            [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "group 3")]
            group_3 = 2,
            
        }
        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "group")]
        public e_group group;

        [EditorMarkUp(mark: EditorMarkUpFlags.BlockName, blockDisplayText: "name")]
        public string_id name = (string_id)0;

        [Padding(paddingType: PaddingType.Padding, size: 2)]
        public byte[] _padding0 = new byte[2];

        [Padding(paddingType: PaddingType.Useless, size: 36)]
        public byte[] _padding1 = new byte[36];

        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "role variants")]
        public tag_block<ai_scene_role_variants_block> role_variants = new tag_block<ai_scene_role_variants_block>();

    }

    [TagBlockDefinition(version: 4, size: 128, maxElementCount: 4, 0, 4, 10)]
    public class ai_scene_role_variants_block
    {
        [EditorMarkUp(mark: EditorMarkUpFlags.BlockName, blockDisplayText: "variant designation")]
        public string_id variant_designation = (string_id)0;

    }

    [TagBlockDefinition(version: 40, size: 40, maxElementCount: 40, 0, 4, 128)]
    public class ai_script_reference_block
    {
        [EditorMarkUp(mark: EditorMarkUpFlags.BlockName, blockDisplayText: "script name")]
        public String32 script_name;

        [Padding(paddingType: PaddingType.Padding, size: 8)]
        public byte[] _padding0 = new byte[8];

    }

    [TagBlockDefinition(version: 8, size: 256, maxElementCount: 8, 0, 4, 8)]
    public class animation_ik_block
    {
        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "marker", blockHelpElem: "the marker name on the object being attached")]
        public string_id marker = (string_id)0;

        [EditorMarkUp(mark: EditorMarkUpFlags.None, blockDisplayText: "attach to marker", blockHelpElem: "the marker name object (weapon, vehicle, etc.) the above marker is being attached to")]
        public string_id attach_to_marker = (string_id)0;

    }

    [TagBlockDefinition(version: 4, size: 4, maxElementCount: 4, 0, 4, 1)]
    public class animation_index_struct_block
    {
        [EditorMarkUp(mark: EditorMarkUpFlags.ReadOnly, blockDisplayText: "graph index")]
        public short graph_index;

        [EditorMarkUp(mark: EditorMarkUpFlags.ReadOnly, blockDisplayText: "animation")]
        [BlockIndex(type: "animation_pool_block", minval: null, maxval: null)]
        public short animation = -1;

    }
}
