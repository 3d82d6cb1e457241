/*
 * Defines the in-memory form of the "styl" tag group as a class deriving from TagInstance. It
 * holds a style's name, a combat status decay rule, a general attitude, ten per-situation
 * attitudes, five 32-bit behavior flag sets and two nested tag blocks. All data lives in public
 * fields, and attributes on the class and on each field supply the group and block definition
 * values, the editor labels, and the byte counts of the padding arrays placed between values. The
 * nested enums fix each value's width: two bytes for the short enums, one byte for the attitude
 * enum used per situation, and four bytes for each flag set. No method holds logic, so the class's
 * meaning lies in its field types, their order and their initializers.
 */
using GameToolsDotNet;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Tags;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Both attributes open with the same four numbers; the group attribute adds the "styl" code,
    /// an empty string and the name "style", while the block attribute adds two further numbers
    /// instead.
    /// </summary>
    [TagGroupDefinition(92, 92, 100, 0, "styl", "", "style")]
    [TagBlockDefinition(92, 92, 100, 0, 4, 1)]

    public class style_block : TagInstance
    {
        /// <summary>
        /// The body can stay empty because every padding array, Explanation and tag_block is
        /// allocated by a field initializer, and those initializers run before the constructor
        /// body, so a fresh instance already has all of them in place.
        /// </summary>
        public style_block()
        {
        }

        #region Fields
        /// <summary>
        /// name is the only field flagged BlockName; every other field in the class passes
        /// EditorMarkUpFlags.None.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
        public String32 name;

        /// <summary>
        /// Explanation fields carry only a fixed heading and help text set by their initializers;
        /// this one introduces the decay option declared just below it.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("Combat status decay options", "Controls how combat status is allowed to be automatically reduced in the absence of combat stimuli. 'Latch at X' means that once the level of x is attained (and/or surpassed) the combat status never falls below it");
        [EditorMarkUp(EditorMarkUpFlags.None, "Combat status decay options")]
        public e_combat_status_decay_options combat_status_decay_options;
        /// <summary>
        /// Members have no explicit values, so latch_at_idle is 0, latch_at_alert 1 and
        /// latch_at_combat 2. The short backing makes the field two bytes wide, and a stored number
        /// such as 5 still fits in the field but matches no named member.
        /// </summary>
        public enum e_combat_status_decay_options : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "Latch at Idle")]
            latch_at_idle,
            [EditorMarkUp(EditorMarkUpFlags.None, "Latch at Alert")]
            latch_at_alert,
            [EditorMarkUp(EditorMarkUpFlags.None, "Latch at Combat")]
            latch_at_combat,
        }

        /// <summary>
        /// Two padding bytes follow the two-byte enum so the pair spans four bytes; the array
        /// length equals the count given in the Padding attribute, and the two should be changed
        /// together.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];

        public Explanation _explanationField1 = new Explanation("Atittude", "Indicates general stance for style. This matches the property blocks in the character definition (e.g. defense properties)");
        [EditorMarkUp(EditorMarkUpFlags.None, "Attitude")]
        public e_attitude attitude;
        /// <summary>
        /// Same pattern as the decay options: normal is 0, timid 1, aggressive 2, each stored in
        /// two bytes.
        /// </summary>
        public enum e_attitude : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "Normal")]
            normal,
            [EditorMarkUp(EditorMarkUpFlags.None, "Timid")]
            timid,
            [EditorMarkUp(EditorMarkUpFlags.None, "Aggressive")]
            aggressive,
        }

        /// <summary>
        /// Mirrors the padding after the decay option, again bringing a two-byte value up to a
        /// four-byte span.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding1 = new byte[2];

        [EditorMarkUp(EditorMarkUpFlags.None, "engage attitude")]
        public e_engage_attitude engage_attitude;
        public enum e_engage_attitude : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "Default")]
            @default,
            [EditorMarkUp(EditorMarkUpFlags.None, "Normal")]
            normal,
            [EditorMarkUp(EditorMarkUpFlags.None, "Timid")]
            timid,
            [EditorMarkUp(EditorMarkUpFlags.None, "Aggressive")]
            aggressive,
        }

        /// <summary>
        /// A single padding byte follows engage_attitude, so that value and its padding together
        /// take two bytes before evasion_attitude.
        /// </summary>
        [Padding(PaddingType.Padding, 1)]
        public byte[] _padding2 = new byte[1];

        /// <summary>
        /// This field and the eight below reuse e_engage_attitude, each one byte wide with no
        /// padding arrays between them, so all ten per-situation attitudes share one value set in
        /// which 0 means Default.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "evasion attitude")]
        public e_engage_attitude evasion_attitude;

        [EditorMarkUp(EditorMarkUpFlags.None, "cover attitude")]
        public e_engage_attitude cover_attitude;

        [EditorMarkUp(EditorMarkUpFlags.None, "search attitude")]
        public e_engage_attitude search_attitude;

        [EditorMarkUp(EditorMarkUpFlags.None, "presearch attitude")]
        public e_engage_attitude presearch_attitude;

        [EditorMarkUp(EditorMarkUpFlags.None, "retreat attitude")]
        public e_engage_attitude retreat_attitude;

        [EditorMarkUp(EditorMarkUpFlags.None, "charge attitude")]
        public e_engage_attitude charge_attitude;

        [EditorMarkUp(EditorMarkUpFlags.None, "ready attitude")]
        public e_engage_attitude ready_attitude;

        [EditorMarkUp(EditorMarkUpFlags.None, "idle attitude")]
        public e_engage_attitude idle_attitude;

        [EditorMarkUp(EditorMarkUpFlags.None, "weapon attitude")]
        public e_engage_attitude weapon_attitude;

        [EditorMarkUp(EditorMarkUpFlags.None, "swarm attitude")]
        public e_engage_attitude swarm_attitude;

        /// <summary>
        /// Twenty-four bytes marked Useless close the attitude section; the array length again
        /// matches the attribute's count.
        /// </summary>
        [Padding(PaddingType.Useless, 24)]
        public byte[] _padding3 = new byte[24];

        public Explanation _explanationField2 = new Explanation("Style Behavior Control", "Check the appropriate box to turn on/off the given behavior");
        [EditorMarkUp(EditorMarkUpFlags.None, "Style control")]
        public b_style_control style_control;
        /// <summary>
        /// Only bit 0 has a name. Because this is a Flags enum over uint, a value with other bits
        /// set is still held without loss, and ToString shows it as a number rather than a name
        /// when some set bits have no member.
        /// </summary>
        [System.Flags]
        public enum b_style_control : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "New behaviors default to ON")]
            new_behaviors_default_to_on = 1 << 0,
        }

        /// <summary>
        /// Twelve bytes marked Useless sit between the style control word and the first behavior
        /// set.
        /// </summary>
        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding4 = new byte[12];

        [EditorMarkUp(EditorMarkUpFlags.None, "Behaviors1")]
        public b_behaviors1 behaviors1;
        /// <summary>
        /// Each member is a single bit, so any mix of behaviors is built with bitwise OR: root (bit
        /// 1) with obey (bit 4) gives 2 + 16 = 18. Members whose labels are framed by dashes, such
        /// as ______general, are ordinary bits too; they are stored and toggled like any other
        /// flag, and nothing in this class links them to the flags listed after them.
        /// </summary>
        [System.Flags]
        public enum b_behaviors1 : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "------GENERAL------")]
            ______general = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "root")]
            root = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "null")]
            @null = 1 << 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "null_discrete")]
            null_discrete = 1 << 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "obey")]
            obey = 1 << 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "guard")]
            guard = 1 << 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "follow behavior")]
            follow_behavior = 1 << 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "ready")]
            ready = 1 << 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "smash_obstacle")]
            smash_obstacle = 1 << 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "destroy_obstacle")]
            destroy_obstacle = 1 << 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "perch")]
            perch = 1 << 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "cover_friend")]
            cover_friend = 1 << 11,
            [EditorMarkUp(EditorMarkUpFlags.None, "blind_panic")]
            blind_panic = 1 << 12,
            [EditorMarkUp(EditorMarkUpFlags.None, "------ENGAGE------")]
            ______engage = 1 << 13,
            [EditorMarkUp(EditorMarkUpFlags.None, "engage")]
            engage = 1 << 14,
            [EditorMarkUp(EditorMarkUpFlags.None, "fight")]
            fight = 1 << 15,
            [EditorMarkUp(EditorMarkUpFlags.None, "melee_charge")]
            melee_charge = 1 << 16,
            [EditorMarkUp(EditorMarkUpFlags.None, "melee_leaping_charge")]
            melee_leaping_charge = 1 << 17,
            [EditorMarkUp(EditorMarkUpFlags.None, "surprise")]
            surprise = 1 << 18,
            [EditorMarkUp(EditorMarkUpFlags.None, "grenade_impulse")]
            grenade_impulse = 1 << 19,
            [EditorMarkUp(EditorMarkUpFlags.None, "anti_vehicle_grenade")]
            anti_vehicle_grenade = 1 << 20,
            [EditorMarkUp(EditorMarkUpFlags.None, "stalk")]
            stalk = 1 << 21,
            [EditorMarkUp(EditorMarkUpFlags.None, "berserk_wander_impulse")]
            berserk_wander_impulse = 1 << 22,
            [EditorMarkUp(EditorMarkUpFlags.None, "------BERSERK------")]
            ______berserk = 1 << 23,
            [EditorMarkUp(EditorMarkUpFlags.None, "last_man_berserk")]
            last_man_berserk = 1 << 24,
            [EditorMarkUp(EditorMarkUpFlags.None, "stuck_with_grenade_berserk")]
            stuck_with_grenade_berserk = 1 << 25,
            [EditorMarkUp(EditorMarkUpFlags.None, "------PRESEARCH------")]
            ______presearch = 1 << 26,
            [EditorMarkUp(EditorMarkUpFlags.None, "presearch")]
            presearch = 1 << 27,
            [EditorMarkUp(EditorMarkUpFlags.None, "presearch uncover")]
            presearch_uncover = 1 << 28,
            [EditorMarkUp(EditorMarkUpFlags.None, "destroy_cover")]
            destroy_cover = 1 << 29,
            [EditorMarkUp(EditorMarkUpFlags.None, "suppressing fire")]
            suppressing_fire = 1 << 30,
            /// <summary>
            /// The top bit needs 1u because 1 &lt;&lt; 31 on an int yields a negative constant,
            /// which cannot be converted to a uint enum member, so the declaration would not
            /// compile.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "grenade_uncover")]
            grenade_uncover = 1u << 31,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "Behaviors2")]
        public b_behaviors2 behaviors2;
        /// <summary>
        /// Bit numbering restarts at zero in this second 32-bit word, so leap_on_cover is bit 0
        /// here even though it sits ahead of the search group; search with uncover gives 4 + 8 =
        /// 12.
        /// </summary>
        [System.Flags]
        public enum b_behaviors2 : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "leap_on_cover")]
            leap_on_cover = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "------SEARCH------")]
            ______search = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "search")]
            search = 1 << 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "uncover")]
            uncover = 1 << 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "investigate")]
            investigate = 1 << 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "pursuit_sync")]
            pursuit_sync = 1 << 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "pursuit")]
            pursuit = 1 << 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "postsearch")]
            postsearch = 1 << 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "coverme_investigate")]
            coverme_investigate = 1 << 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "------SELF-DEFENSE------")]
            ______self_defense = 1 << 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "self_preservation")]
            self_preservation = 1 << 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "cover")]
            cover = 1 << 11,
            [EditorMarkUp(EditorMarkUpFlags.None, "cover peek")]
            cover_peek = 1 << 12,
            [EditorMarkUp(EditorMarkUpFlags.None, "avoid")]
            avoid = 1 << 13,
            [EditorMarkUp(EditorMarkUpFlags.None, "evasion_impulse")]
            evasion_impulse = 1 << 14,
            [EditorMarkUp(EditorMarkUpFlags.None, "dive_impulse")]
            dive_impulse = 1 << 15,
            [EditorMarkUp(EditorMarkUpFlags.None, "danger cover impulse")]
            danger_cover_impulse = 1 << 16,
            [EditorMarkUp(EditorMarkUpFlags.None, "danger crouch impulse")]
            danger_crouch_impulse = 1 << 17,
            [EditorMarkUp(EditorMarkUpFlags.None, "proximity_melee")]
            proximity_melee = 1 << 18,
            [EditorMarkUp(EditorMarkUpFlags.None, "proximity_self_preservation")]
            proximity_self_preservation = 1 << 19,
            [EditorMarkUp(EditorMarkUpFlags.None, "unreachable_enemy_cover")]
            unreachable_enemy_cover = 1 << 20,
            [EditorMarkUp(EditorMarkUpFlags.None, "scary_target_cover")]
            scary_target_cover = 1 << 21,
            [EditorMarkUp(EditorMarkUpFlags.None, "group_emerge")]
            group_emerge = 1 << 22,
            [EditorMarkUp(EditorMarkUpFlags.None, "------RETREAT------")]
            ______retreat = 1 << 23,
            [EditorMarkUp(EditorMarkUpFlags.None, "retreat")]
            retreat = 1 << 24,
            [EditorMarkUp(EditorMarkUpFlags.None, "retreat_grenade")]
            retreat_grenade = 1 << 25,
            [EditorMarkUp(EditorMarkUpFlags.None, "flee")]
            flee = 1 << 26,
            [EditorMarkUp(EditorMarkUpFlags.None, "cower")]
            cower = 1 << 27,
            [EditorMarkUp(EditorMarkUpFlags.None, "low_shield_retreat")]
            low_shield_retreat = 1 << 28,
            [EditorMarkUp(EditorMarkUpFlags.None, "scary_target_retreat")]
            scary_target_retreat = 1 << 29,
            [EditorMarkUp(EditorMarkUpFlags.None, "leader_dead_retreat")]
            leader_dead_retreat = 1 << 30,
            /// <summary>
            /// Also the top bit of its word, so it uses 1u for the same reason as grenade_uncover.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "peer_dead_retreat")]
            peer_dead_retreat = 1u << 31,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "Behaviors3")]
        public b_behaviors3 behaviors3;
        /// <summary>
        /// The third word opens with five retreat-related bits before the ambush group, so ambush
        /// itself is bit 6, value 64, and ambush with coordinated_ambush gives 64 + 128 = 192.
        /// </summary>
        [System.Flags]
        public enum b_behaviors3 : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "danger_retreat")]
            danger_retreat = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "proximity_retreat")]
            proximity_retreat = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "charge when cornered")]
            charge_when_cornered = 1 << 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "surprise_retreat")]
            surprise_retreat = 1 << 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "overheated_weapon_retreat")]
            overheated_weapon_retreat = 1 << 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "------AMBUSH------")]
            ______ambush = 1 << 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "ambush")]
            ambush = 1 << 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "coordinated_ambush")]
            coordinated_ambush = 1 << 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "proximity_ambush")]
            proximity_ambush = 1 << 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "vulnerable_enemy_ambush")]
            vulnerable_enemy_ambush = 1 << 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "nowhere_to_run_ambush")]
            nowhere_to_run_ambush = 1 << 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "------VEHICLE------")]
            ______vehicle = 1 << 11,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle")]
            vehicle = 1 << 12,
            [EditorMarkUp(EditorMarkUpFlags.None, "enter_friendly_vehicle")]
            enter_friendly_vehicle = 1 << 13,
            [EditorMarkUp(EditorMarkUpFlags.None, "re-enter_flipped_vehicle")]
            re_enter_flipped_vehicle = 1 << 14,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle_entry_engage_impulse")]
            vehicle_entry_engage_impulse = 1 << 15,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle_board")]
            vehicle_board = 1 << 16,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle_fight")]
            vehicle_fight = 1 << 17,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle_charge")]
            vehicle_charge = 1 << 18,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle_ram_behavior")]
            vehicle_ram_behavior = 1 << 19,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle_cover")]
            vehicle_cover = 1 << 20,
            [EditorMarkUp(EditorMarkUpFlags.None, "damage_vehicle_cover")]
            damage_vehicle_cover = 1 << 21,
            [EditorMarkUp(EditorMarkUpFlags.None, "exposed_rear_cover_impulse")]
            exposed_rear_cover_impulse = 1 << 22,
            [EditorMarkUp(EditorMarkUpFlags.None, "player_endagered_cover_impulse")]
            player_endagered_cover_impulse = 1 << 23,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle_avoid")]
            vehicle_avoid = 1 << 24,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle_pickup")]
            vehicle_pickup = 1 << 25,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle_player_pickup")]
            vehicle_player_pickup = 1 << 26,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle_exit_impulse")]
            vehicle_exit_impulse = 1 << 27,
            [EditorMarkUp(EditorMarkUpFlags.None, "danger_vehicle_exit_impulse")]
            danger_vehicle_exit_impulse = 1 << 28,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle_flip")]
            vehicle_flip = 1 << 29,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle_turtle")]
            vehicle_turtle = 1 << 30,
            /// <summary>
            /// Top bit of the third word, declared with 1u like the other bit-31 members.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle_engage_patrol_impulse")]
            vehicle_engage_patrol_impulse = 1u << 31,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "Behaviors4")]
        public b_behaviors4 behaviors4;
        /// <summary>
        /// Fourth word; idle (bit 10) together with patrol (bit 13) gives 1024 + 8192 = 9216.
        /// </summary>
        [System.Flags]
        public enum b_behaviors4 : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle_engage_wander_impulse")]
            vehicle_engage_wander_impulse = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "------POSTCOMBAT------")]
            ______postcombat = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "postcombat")]
            postcombat = 1 << 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "post_postcombat")]
            post_postcombat = 1 << 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "check_friend")]
            check_friend = 1 << 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "shoot_corpse")]
            shoot_corpse = 1 << 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "postcombat_approach")]
            postcombat_approach = 1 << 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "------ALERT------")]
            ______alert = 1 << 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "alert")]
            alert = 1 << 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "------IDLE------")]
            ______idle = 1 << 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "idle")]
            idle = 1 << 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "wander behavior")]
            wander_behavior = 1 << 11,
            [EditorMarkUp(EditorMarkUpFlags.None, "flight_wander")]
            flight_wander = 1 << 12,
            [EditorMarkUp(EditorMarkUpFlags.None, "patrol")]
            patrol = 1 << 13,
            [EditorMarkUp(EditorMarkUpFlags.None, "fall_sleep")]
            fall_sleep = 1 << 14,
            [EditorMarkUp(EditorMarkUpFlags.None, "------BUGGERS------")]
            ______buggers = 1 << 15,
            [EditorMarkUp(EditorMarkUpFlags.None, "bugger_ground_uncover")]
            bugger_ground_uncover = 1 << 16,
            [EditorMarkUp(EditorMarkUpFlags.None, "------SWARMS------")]
            ______swarms = 1 << 17,
            [EditorMarkUp(EditorMarkUpFlags.None, "swarm_root")]
            swarm_root = 1 << 18,
            [EditorMarkUp(EditorMarkUpFlags.None, "swarm_attack")]
            swarm_attack = 1 << 19,
            [EditorMarkUp(EditorMarkUpFlags.None, "support_attack")]
            support_attack = 1 << 20,
            [EditorMarkUp(EditorMarkUpFlags.None, "infect")]
            infect = 1 << 21,
            [EditorMarkUp(EditorMarkUpFlags.None, "scatter")]
            scatter = 1 << 22,
            [EditorMarkUp(EditorMarkUpFlags.None, "eject parasite")]
            eject_parasite = 1 << 23,
            [EditorMarkUp(EditorMarkUpFlags.None, "flood_self_preservation")]
            flood_self_preservation = 1 << 24,
            [EditorMarkUp(EditorMarkUpFlags.None, "juggernaut flurry")]
            juggernaut_flurry = 1 << 25,
            [EditorMarkUp(EditorMarkUpFlags.None, "------SENTINELS------")]
            ______sentinels = 1 << 26,
            [EditorMarkUp(EditorMarkUpFlags.None, "enforcer weapon control")]
            enforcer_weapon_control = 1 << 27,
            [EditorMarkUp(EditorMarkUpFlags.None, "grapple")]
            grapple = 1 << 28,
            [EditorMarkUp(EditorMarkUpFlags.None, "------SPECIAL------")]
            ______special = 1 << 29,
            [EditorMarkUp(EditorMarkUpFlags.None, "formation")]
            formation = 1 << 30,
            [EditorMarkUp(EditorMarkUpFlags.None, "grunt scared by elite")]
            grunt_scared_by_elite = 1u << 31,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "Behaviors5")]
        public b_behaviors5 behaviors5;
        /// <summary>
        /// Only three bits are named, so stored values from 0 to 7 map fully onto members, with all
        /// three set giving 1 + 2 + 4 = 7; any higher bit is held but has no name.
        /// </summary>
        [System.Flags]
        public enum b_behaviors5 : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "stunned")]
            stunned = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "cure_isolation")]
            cure_isolation = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "deploy_turret")]
            deploy_turret = 1 << 2,
        }

        /// <summary>
        /// Starts as a new, separately allocated block of special_movement_block entries, so code
        /// reading a fresh instance finds a block object rather than null.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "Special movement")]
        public tag_block<special_movement_block> special_movement = new tag_block<special_movement_block>();

        /// <summary>
        /// Sixty bytes marked Useless separate the two nested blocks, with the array length
        /// matching the attribute's count.
        /// </summary>
        [Padding(PaddingType.Useless, 60)]
        public byte[] _padding5 = new byte[60];

        /// <summary>
        /// Like special_movement, this block of behavior_names_block entries is created by its
        /// initializer and is present on every newly constructed instance.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "Behavior list")]
        public tag_block<behavior_names_block> behavior_list = new tag_block<behavior_names_block>();

        #endregion
    }
}
