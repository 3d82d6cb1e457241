/*
 * Declares a squad entry's serialized fields and the enums they use. Each field carries editor
 * markup, and each reference field also names the block that its short index points into. The
 * fields, the fixed-size padding arrays between them and the Explanation entry are declared in a
 * set order that forms the record's layout. The companion partial class in squads_block.cs reads
 * starting_locations to draw and pick the squad's spawn planes. Index fields start at -1, so a new
 * squad points at no entry until one is chosen.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags {
    public partial class squads_block {
    // ---------------------------------------------------------
    // --------------- SQUADS BLOCK FIELD DEFINITIONS ----------
    // ---------------------------------------------------------
        [Flags]
        public enum b_flags : uint {
            /// <summary>
            /// Each member is a distinct single bit, so several can be combined with bitwise OR
            /// into the uint. For example, never_search | respawn_enabled is 2 + 128 = 130, and a
            /// flag is tested with (flags &amp; b_flags.blind) != 0.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]                    unused = 1u,
            [EditorMarkUp(EditorMarkUpFlags.None, "never search", "", "", "")]              never_search = 2u,
            [EditorMarkUp(EditorMarkUpFlags.None, "start timer immediately", "", "", "")]   start_timer_immediately = 4u,
            [EditorMarkUp(EditorMarkUpFlags.None, "no timer, delay forever", "", "", "")]   no_timer__delay_forever = 8u,
            [EditorMarkUp(EditorMarkUpFlags.None, "magic sight after timer", "", "", "")]   magic_sight_after_timer = 16u,
            [EditorMarkUp(EditorMarkUpFlags.None, "automatic migration", "", "", "")]       automatic_migration = 32u,
            [EditorMarkUp(EditorMarkUpFlags.None, "DEPRECATED", "", "", "")]                deprecated = 64u,
            [EditorMarkUp(EditorMarkUpFlags.None, "respawn enabled", "", "", "")]           respawn_enabled = 128u,
            [EditorMarkUp(EditorMarkUpFlags.None, "blind", "", "", "")]                     blind = 256u,
            [EditorMarkUp(EditorMarkUpFlags.None, "deaf", "", "", "")]                      deaf = 512u,
            [EditorMarkUp(EditorMarkUpFlags.None, "braindead", "", "", "")]                 braindead = 1024u,
            [EditorMarkUp(EditorMarkUpFlags.None, "3d_firing_positions", "", "", "")]       _3d_firing_positions = 2048u,
            [EditorMarkUp(EditorMarkUpFlags.None, "initially placed", "", "", "")]          initially_placed = 4096u,
            [EditorMarkUp(EditorMarkUpFlags.None, "units not enterable by player", "", "", "")] units_not_enterable_by_player = 8192u
        }
        /// <summary>
        /// Values run from 0 through 15 with no gaps and are stored in a short, so every value a
        /// 4-bit range can hold has a named member.
        /// </summary>
        public enum e_team : short {
            [EditorMarkUp(EditorMarkUpFlags.None, "default", "", "", "")]      @default = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "player", "", "", "")]       player = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "human", "", "", "")]        human = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "covenant", "", "", "")]     covenant = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "flood", "", "", "")]        flood = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "sentinel", "", "", "")]     sentinel = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "heretic", "", "", "")]      heretic = 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "prophet", "", "", "")]      prophet = 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused8", "", "", "")]      unused8 = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused9", "", "", "")]      unused9 = 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused10", "", "", "")]      unused10 = 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused11", "", "", "")]      unused11 = 11,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused12", "", "", "")]      unused12 = 12,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused13", "", "", "")]      unused13 = 13,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused14", "", "", "")]      unused14 = 14,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused15", "", "", "")]      unused15 = 15
        }
        /// <summary>
        /// These values are not bit flags, so only one applies at a time; a freshly constructed
        /// squad holds 0, which is normal.
        /// </summary>
        public enum e_major_upgrade : short {
            [EditorMarkUp(EditorMarkUpFlags.None, "normal", "", "", "")]      normal = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "few", "", "", "")]         few = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "many", "", "", "")]        many = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]        none = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "all", "", "", "")]         all = 4
        }
        /// <summary>
        /// Because none is 0, a new squad has no grenade type until one is set.
        /// </summary>
        public enum e_grenade_type : short {
            [EditorMarkUp(EditorMarkUpFlags.None, "NONE", "", "", "")]                none = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "Human grenade", "", "", "")]       human_grenade = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "Covenant Plasma", "", "", "")]     covenant_plasma = 2,
        }
        /// <summary>
        /// This is the only field here marked with the BlockName flag rather than None.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]             public String32 name;
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]                 public b_flags flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "team", "", "", "")]                  public squads_block.e_team team;
        /// <summary>
        /// Short index into squad_groups_block that starts at -1, a value no valid index can take,
        /// so an unset parent is not mistaken for entry 0.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "parent", "", "", "")]                [BlockIndex("squad_groups_block")]  public short parent = -1;
        /// <summary>
        /// Each padding array is allocated at the byte count named in its Padding attribute; change
        /// both together.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]                                           public byte[] _padding0 = new byte[2];
        [EditorMarkUp(EditorMarkUpFlags.None, "squad delay time", "seconds", "", "")]       public float squad_delay_time;
        [EditorMarkUp(EditorMarkUpFlags.None, "normal diff count", "", "initial number of actors on normal difficulty", "")]   public short normal_diff_count;
        /// <summary>
        /// According to the markup text, hard difficulty lies midway between the two counts; with
        /// normal 2 and insane 6 that midpoint is 4.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "insane diff count", "", "initial number of actors on insane difficulty (hard difficulty is midway between normal and insane)", "")]    public short insane_diff_count;
        [EditorMarkUp(EditorMarkUpFlags.None, "major upgrade", "", "", "")]         public squads_block.e_major_upgrade major_upgrade;
        [EditorMarkUp(EditorMarkUpFlags.None, "grenade type", "", "", "")]          public squads_block.e_grenade_type grenade_type;
        [Padding(PaddingType.Useless, 12)]                                          public byte[] _padding1 = new byte[12];
        [EditorMarkUp(EditorMarkUpFlags.None, "Placement script", "", "", "")]     public String32 placement_script;
        /// <summary>
        /// Marked ReadOnly, and unlike the other index fields it starts at 0 rather than -1; it
        /// points into hs_scripts_block next to the placement_script name above it.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "placement script index", "", "", "")]    [BlockIndex("hs_scripts_block")] public short placement_script_index;
        /// <summary>
        /// Carries no markup attribute and is initialized on every instance; its own text says the
        /// fields after it are defaults for spawned actors.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("Actor defaults", "The following default values are used for spawned actors");
        /// <summary>
        /// Each palette, zone, weapon and order index below starts at -1, and both weapon fields
        /// point into scenario_weapon_palette_block.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "vehicle type", "", "", "")]          [BlockIndex("scenario_vehicle_palette_block")]  public short vehicle_type = -1;
        [EditorMarkUp(EditorMarkUpFlags.None, "character type", "", "", "")]        [BlockIndex("character_palette_block")]  public short character_type = -1;
        [EditorMarkUp(EditorMarkUpFlags.None, "initial zone", "", "", "")]          [BlockIndex("zone_block")]  public short initial_zone = -1;
        [Padding(PaddingType.Padding, 2)]                                           public byte[] _padding2 = new byte[2];
        [EditorMarkUp(EditorMarkUpFlags.None, "initial weapon", "", "", "")]        [BlockIndex("scenario_weapon_palette_block")]  public short initial_weapon = -1;
        [EditorMarkUp(EditorMarkUpFlags.None, "initial secondary weapon", "", "", "")]  [BlockIndex("scenario_weapon_palette_block")]  public short initial_secondary_weapon = -1;
        [EditorMarkUp(EditorMarkUpFlags.None, "initial order", "", "", "")]         [BlockIndex("orders_block")] public short initial_order = -1;
        /// <summary>
        /// Assigned from 0u through a conversion from uint, so a new squad's variant holds 0.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "vehicle variant", "", "", "")]       public string_id vehicle_variant = 0u;
        [Padding(PaddingType.Useless, 8)]                                           public byte[] _padding3 = new byte[8];
        /// <summary>
        /// Initialized to an empty block, so it is never null on a new instance; squads_block.cs
        /// loops over it, builds a mesh from its entries and subscribes to its changes.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "starting locations", "", "", "")]    public tag_block<actor_starting_locations_block> starting_locations = new tag_block<actor_starting_locations_block>();
        [Padding(PaddingType.Padding, 2)]                                           public byte[] _padding4 = new byte[2];
    }
}
