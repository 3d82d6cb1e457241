/*
 * Declares the data layouts for several Halo tag groups and tag blocks as plain classes whose
 * fields carry attributes for display names, units, tag references and padding. Equipment and
 * garbage extend item_block and carry their own group definitions; the other classes are
 * standalone blocks. Nested lists are declared as tag_block<T> fields, so ai_globals_block owns
 * gravemind entries and game_globals_damage_block owns damage groups, which own armor modifiers.
 * Reference, string_id and datum_index fields start at a None value or a new instance instead of a
 * default struct. Every padding field's array length equals the size given in its Padding
 * attribute.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    #region equipment

    /// <summary>
    /// The group attribute pairs the code "eqip" with the parent name "item", matching the
    /// item_block base class that supplies the shared item fields.
    /// </summary>
    [TagGroupDefinition(316, 1680, 0x1B4, 4, "eqip", "item", "equipment")]
    [TagBlockDefinition(316, 1680, 0x1B4, 4, 4, 1)]
    public class equipment_block : item_block
    {
        [EditorMarkUp("powerup type")]
        public e_powerup_type powerup_type;
        /// <summary>
        /// Stored as a 16-bit short, so values outside 0 to 6 still fit the field even though no
        /// member names them.
        /// </summary>
        public enum e_powerup_type : short
        {
            [EditorMarkUp("none")] none = 0,
            [EditorMarkUp("double speed")] double_speed = 1,
            [EditorMarkUp("over shield")] over_shield = 2,
            [EditorMarkUp("active camouflage")] active_camouflage = 3,
            [EditorMarkUp("full-spectrum vision")] full_spectrum_vision = 4,
            [EditorMarkUp("health")] health = 5,
            [EditorMarkUp("grenade")] grenade = 6,
        };

        /// <summary>
        /// Also a short enum. Only 0 (human) and 1 (covenant) are named.
        /// </summary>
        [EditorMarkUp("grenade type")]
        public e_grenade_type grenade_type;
        public enum e_grenade_type : short
        {
            [EditorMarkUp("human fragmentation")] human_fragmentation = 0,
            [EditorMarkUp("covenant plasma")] covenant_plasma = 1
        };

        /// <summary>
        /// Shown to the editor in seconds.
        /// </summary>
        [EditorMarkUp("powerup time", "seconds")]
        public float powerup_time;

        /// <summary>
        /// The attribute ties this reference to the "snd!" group code. The new() initializer keeps
        /// it non-null for freshly built blocks.
        /// </summary>
        [EditorMarkUp("pickup sound")]
        [TagReference("snd!")]
        public TagReference pickup_sound = new();

        /// <summary>
        /// The byte array is 0x90 (144) bytes, the same size as the attribute argument. If one of
        /// them changes, the other must change too.
        /// </summary>
        [Padding(PaddingType.Useless, 0x90)] public byte[] _padding0 = new byte[0x90];
    }
    #endregion

    #region garbage

    /// <summary>
    /// Same base class and parent name as equipment, but the only field added here is padding.
    /// </summary>
    [TagGroupDefinition(468, 1832, 0x244, 4, "garb", "item", "garbage")]
    [TagBlockDefinition(468, 1832, 0x244, 4, 4, 1)]
    public class garbage_block : item_block
    {
        /// <summary>
        /// 0xA8 (168) bytes, with the array length matching the attribute.
        /// </summary>
        [Padding(PaddingType.Padding, 0xA8)] public byte[] _padding0 = new byte[0xA8];

    }
    #endregion

    #region havok_cleanup_resources
    [TagBlockDefinition(8, 8, 0x10, 4, 4, 1)]
    public class havok_cleanup_resources_block
    {
        /// <summary>
        /// BlockName marks this reference as the field the editor uses to label each entry.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "object cleanup effect")]
        [TagReference("effe")]
        public TagReference object_cleanup_effect = new();
    };
    #endregion

    #region collision_damage

    /// <summary>
    /// Four min/max pairs, each for acceleration and scale, split into game and absolute variants,
    /// followed by the damage reference and padding.
    /// </summary>
    [TagBlockDefinition(0x48, 0x48, 0x50, 4, 4, 1)]
    public class collision_damage_block
    {
        /// <summary>
        /// The third markup argument is the range text shown to users. Acceleration fields use
        /// "0-oo" and scale fields use "0-1".
        /// </summary>
        [EditorMarkUp("min game acc (default)", "", "0-oo")]
        public float min_game_acc__default;
        [EditorMarkUp("max game acc (default)", "", "0-oo")]
        public float max_game_acc__default;
        [EditorMarkUp("min game scale (default)", "", "0-1")]
        public float min_game_scale__default;
        [EditorMarkUp("max game scale (default)", "", "0-1")]
        public float max_game_scale__default;
        [EditorMarkUp("min abs acc (default)", "", "0-oo")]
        public float min_abs_acc__default;
        [EditorMarkUp("max abs acc (default)", "", "0-oo")]
        public float max_abs_acc__default;
        [EditorMarkUp("min abs scale (default)", "", "0-1")]
        public float min_abs_scale__default;
        [EditorMarkUp("max abs scale (default)", "", "0-1")]
        public float max_abs_scale__default;
        /// <summary>
        /// References a "jpt!" tag.
        /// </summary>
        [EditorMarkUp("collision damage")]
        [TagReference("jpt!")]
        public TagReference collision_damage = new();

        /// <summary>
        /// 0x20 (32) bytes of trailing padding.
        /// </summary>
        [Padding(PaddingType.Padding, 0x20)]
        public byte[] _padding0 = new byte[0x20];
    };
    #endregion

    #region sound_globals

    [TagBlockDefinition(36, 36, 0x5C, 4, 4, 1)]
    public class sound_globals_block
    {
        /// <summary>
        /// Flagged HEKTagOnly. It references the same "sncl" group as sound_classes below, so the
        /// two are told apart only by this flag and their order.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        [EditorMarkUp("remastered sound classes", "")]
        [TagReference("sncl")]
        public TagReference remastered_sound_classes = new();
        [EditorMarkUp("sound classes")]
        [TagReference("sncl")]
        public TagReference sound_classes = new();
        [EditorMarkUp("sound effects")]
        [TagReference("sfx+")]
        public TagReference sound_effects = new();
        [EditorMarkUp("sound mix")]
        [TagReference("snmx")]
        public TagReference sound_mix = new();
        [EditorMarkUp("sound combat dialogue constants")]
        [TagReference("spk!")]
        public TagReference sound_combat_dialogue_constants = new();
        /// <summary>
        /// A datum_index with no TagReference attribute. It starts as datum_index.None rather than
        /// default.
        /// </summary>
        [EditorMarkUp("Sound Cache Gestalt")]
        public datum_index sound_cache_gestalt = datum_index.None;
    }
    #endregion

    #region ai_globals

    /// <summary>
    /// Holds danger weights, jump speeds in world units per tick, matching jump-down height limits,
    /// hoist and vault bounds, and scariness values. Padding sits between these groups, and the
    /// block ends with a gravemind sub-list.
    /// </summary>
    [TagBlockDefinition(360, 484, 0x174, 4, 4, 1)]
    public class ai_globals_block
    {
        [EditorMarkUp("danger broadly facing")]
        public float danger_broadly_facing;
        [EditorMarkUp("danger shooting near")]
        public float danger_shooting_near;
        [EditorMarkUp("danger shooting at")]
        public float danger_shooting_at;
        [EditorMarkUp("danger extremely close")]
        public float danger_extremely_close;
        [EditorMarkUp("danger shield damage")]
        public float danger_shield_damage;
        [EditorMarkUp("danger exetended shield damage")]
        public float danger_exetended_shield_damage;
        [EditorMarkUp("danger body damage")]
        public float danger_body_damage;
        [EditorMarkUp("danger extended body damage")]
        public float danger_extended_body_damage;
        /// <summary>
        /// Six jump categories (down, step, crouch, stand, storey, tower) are repeated by the six
        /// max jump down height fields below, in the same order.
        /// </summary>
        [EditorMarkUp("jump down", "wu/tick")]
        public float jump_down;
        [EditorMarkUp("jump step", "wu/tick")]
        public float jump_step;
        [EditorMarkUp("jump crouch", "wu/tick")]
        public float jump_crouch;
        [EditorMarkUp("jump stand", "wu/tick")]
        public float jump_stand;
        [EditorMarkUp("jump storey", "wu/tick")]
        public float jump_storey;
        [EditorMarkUp("jump tower", "wu/tick")]
        public float jump_tower;
        [EditorMarkUp("max jump down height down", "wu")]
        public float max_jump_down_height_down;
        [EditorMarkUp("max jump down height step", "wu")]
        public float max_jump_down_height_step;
        [EditorMarkUp("max jump down height crouch", "wu")]
        public float max_jump_down_height_crouch;
        [EditorMarkUp("max jump down height stand", "wu")]
        public float max_jump_down_height_stand;
        [EditorMarkUp("max jump down height storey", "wu")]
        public float max_jump_down_height_storey;
        [EditorMarkUp("max jump down height tower", "wu")]
        public float max_jump_down_height_tower;
        /// <summary>
        /// RealBounds pairs for hoisting and vaulting. Vault has only step and crouch variants.
        /// </summary>
        [EditorMarkUp("hoist step", "wus")]
        public RealBounds hoist_step;
        [EditorMarkUp("hoist crouch", "wus")]
        public RealBounds hoist_crouch;
        [EditorMarkUp("hoist stand", "wus")]
        public RealBounds hoist_stand;
        [EditorMarkUp("vault step", "wus")]
        public RealBounds vault_step;
        [EditorMarkUp("vault crouch", "wus")]
        public RealBounds vault_crouch;
        /// <summary>
        /// The third markup argument here is a description string, not a range.
        /// </summary>
        [EditorMarkUp("scary target threhold", "", "A target of this scariness is officially considered scary (by combat dialogue, etc.)")]
        public float scary_target_threhold;
        [EditorMarkUp("scary weapon threhold", "", "A weapon of this scariness is officially considered scary (by combat dialogue, etc.)")]
        public float scary_weapon_threhold;
        [EditorMarkUp("player scariness")]
        public float player_scariness;
        [EditorMarkUp("berserking actor scariness")]
        public float berserking_actor_scariness;
        /// <summary>
        /// Four 4-byte arrays plus 0x30 add up to 64 bytes between the scariness values and the
        /// dialogue tag.
        /// </summary>
        [Padding(PaddingType.Padding, 4)] public byte[] _padding0 = new byte[0x4];
        [Padding(PaddingType.Padding, 4)] public byte[] _padding1 = new byte[0x4];
        [Padding(PaddingType.Padding, 4)] public byte[] _padding2 = new byte[0x4];
        [Padding(PaddingType.Padding, 4)] public byte[] _padding3 = new byte[0x4];
        [Padding(PaddingType.Padding, 0x30)] public byte[] _padding4 = new byte[0x30];
        [EditorMarkUp("global dialogue tag")]
        [TagReference("adlg")]
        public TagReference global_dialogue_tag = new();
        [EditorMarkUp("default mission dialogue sound effect")]
        public string_id default_mission_dialogue_sound_effect = string_id.None;
        /// <summary>
        /// 0x14 + 0x18 + 0x30 gives 92 bytes after the dialogue sound effect id.
        /// </summary>
        [Padding(PaddingType.Padding, 0x14)] public byte[] _padding5 = new byte[0x14];
        [Padding(PaddingType.Padding, 0x18)] public byte[] _padding6 = new byte[0x18];
        [Padding(PaddingType.Padding, 0x30)] public byte[] _padding7 = new byte[0x30];
        /// <summary>
        /// A nested list whose entries are ai_globals_gravemind_block.
        /// </summary>
        [EditorMarkUp("gravemind properties")]
        public tag_block<ai_globals_gravemind_block> gravemind_properties = new();
        [Padding(PaddingType.Padding, 0x30)] public byte[] _padding8 = new byte[0x30];
    };
    #endregion

    #region ai_globals/gravemind_properties
    /// <summary>
    /// Three retreat times in seconds. Nothing in this class enforces min ≤ ideal ≤ max.
    /// </summary>
    [TagBlockDefinition(12, 12, 12, 4, 4, 1)]
    public class ai_globals_gravemind_block
    {
        [EditorMarkUp("min retreat time", "secs")]
        public float min_retreat_time;
        [EditorMarkUp("ideal retreat time", "secs")]
        public float ideal_retreat_time;
        [EditorMarkUp("max retreat time", "secs")]
        public float max_retreat_time;
    };
    #endregion

    #region game_globals/damage

    /// <summary>
    /// Root of a two-level list: damage groups, each holding armor modifiers.
    /// </summary>
    [TagBlockDefinition(8, 8, 12, 4, 4, 1)]
    public class game_globals_damage_block
    {
        [EditorMarkUp("damage groups")]
        public tag_block<damage_group_block> damage_groups = new();
    }

    [TagBlockDefinition(12, 136, 16, 4, 4, int.MaxValue)]
    public class damage_group_block
    {
        /// <summary>
        /// BlockName makes this string_id the label for each group entry. It starts as
        /// string_id.None.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
        public string_id name = string_id.None;
        [EditorMarkUp("armor modifiers")]
        public tag_block<armor_modifier_block> armor_modifiers = new();
    }

    [TagBlockDefinition(8, 132, 8, 4, 4, int.MaxValue)]
    public class armor_modifier_block
    {
        [EditorMarkUp("damage multiplier")]
        public float damage_multiplier;
        /// <summary>
        /// The label field comes after damage_multiplier in declaration order, although it is the
        /// block name.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
        public string_id name = string_id.None;
    }
    #endregion

    #region custom_references
    /// <summary>
    /// Fully qualified attribute names here resolve to the same types brought in by the using
    /// directives.
    /// </summary>
    [Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(8, 8, 16, 4, 4, 8)]
    public class custom_references_block
    {
        /// <summary>
        /// The "****" code is passed to the reference attribute as it stands.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "custom reference")]
        [TagReference("****")]
        public TagReference custom_reference = new TagReference();
    }
    #endregion

    #region sound
    [Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(8, 8, 16, 4, 4, 2)]
    public class sound_block1
    {
        /// <summary>
        /// EditorMarkUpFlags.None is given explicitly, so this reference is not a block label.
        /// </summary>
        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "sound (OBSOLETE)")]
        [TagReference("****")]
        public TagReference sound__obsolete = new TagReference();
    }
    #endregion

    #region camera
    /// <summary>
    /// Three pause floats followed by the track reference that labels the block.
    /// </summary>
    [Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(20, 20, 28, 4, 4, 1)]
    public class camera_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "default change pause")]
        public float default_change_pause;
        [EditorMarkUp(EditorMarkUpFlags.None, "first person change pause")]
        public float first_person_change_pause;
        [EditorMarkUp(EditorMarkUpFlags.None, "following camera change pause")]
        public float following_camera_change_pause;
        /// <summary>
        /// References a "trak" tag and is flagged as the block name.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "default unit camera track")]
        [TagReference("trak")]
        public TagReference default_unit_camera_track = new();
    }
    #endregion
}
