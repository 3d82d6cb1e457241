/*
 * Holds how a character moves and paths: radii for pathfinding and arrival, a grenade dive chance,
 * four obstacle size classes, a jump height class, throttle scaling and two flag words. The
 * obstacle sizes share one ordered short enum from none through immobile, and jump height has its
 * own ordered enum from none to infinite. Movement hints are a uint bit set separate from movement
 * flags. Several of its bits are held by entries named unused, so later bits keep their positions.
 * Padding arrays close the block.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(36, 36, 36, 0, 4, 1)]
    public class character_movement_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "movement flags", "")]
        public b_movement_flags movement_flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "pathfinding radius", "")]
        public float pathfinding_radius;
        [EditorMarkUp(EditorMarkUpFlags.None, "destination radius", "")]
        public float destination_radius;
        [EditorMarkUp(EditorMarkUpFlags.None, "dive grenade chance", "")]
        public float dive_grenade_chance;
        /// <summary>
        /// All four obstacle fields use e_obstacle_leap_min_size, so one value scale serves
        /// minimum, maximum, ignore and smashable sizes alike; each takes two bytes as a short.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "obstacle leap min size", "")]
        public e_obstacle_leap_min_size obstacle_leap_min_size;
        [EditorMarkUp(EditorMarkUpFlags.None, "obstacle leap max size", "")]
        public e_obstacle_leap_min_size obstacle_leap_max_size;
        [EditorMarkUp(EditorMarkUpFlags.None, "obstacle ignore size", "")]
        public e_obstacle_leap_min_size obstacle_ignore_size;
        [EditorMarkUp(EditorMarkUpFlags.None, "obstacle smashable size", "")]
        public e_obstacle_leap_min_size obstacle_smashable_size;
        /// <summary>
        /// Also a short enum, two bytes, ordered from none = 0 to infinite = 7.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "jump height", "")]
        public e_jump_height jump_height;
        /// <summary>
        /// A uint word of hints; setting vault_step, mount_step and hoist_stand gives 1 + 32 + 4096
        /// = 4129.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "movement hints", "")]
        public b_movement_hints movement_hints;
        [EditorMarkUp(EditorMarkUpFlags.None, "throttle scale", "")]
        public float throttle_scale;

        /// <summary>
        /// Twenty and eight bytes of Useless padding; each array is allocated at its attribute's
        /// length, so keep them in step.
        /// </summary>
        [Padding(PaddingType.Useless, 20)]
        public byte[] _padding0 = new byte[20];
        [Padding(PaddingType.Useless, 8)]
        public byte[] _padding1 = new byte[8];
        /// <summary>
        /// rqemjy carries both editor markup and a Padding attribute of kind Padding rather than
        /// Useless, and is allocated as two bytes.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "RQEMJY", "")]
        [Padding(PaddingType.Padding, 2)]
        public byte[] rqemjy = new byte[2];

        /// <summary>
        /// Seven bits, 0 through 6, are named, so all set together give 127; disallow_crouch alone
        /// is 1 &lt;&lt; 6 = 64.
        /// </summary>
        [Flags]
        public enum b_movement_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "danger crouch allow movement", "")]
            danger_crouch_allow_movement = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "no side-step", "")]
            no_side_step = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "prefer to combat near friends", "")]
            prefer_to_combat_near_friends = 1 << 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "hop (to cover path segments)", "")]
            hop__to_cover_path_segments = 1 << 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "perch", "")]
            perch = 1 << 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "has flying mode", "")]
            has_flying_mode = 1 << 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "disallow crouch", "")]
            disallow_crouch = 1 << 6,
        }
        /// <summary>
        /// Bits 2 to 4, 8 to 10 and 13 to 15 are held by unused entries, which keep mount_step at
        /// 32, hoist_crouch at 2048 and hoist_stand at 4096; the highest named bit is 1 &lt;&lt; 15
        /// = 32768.
        /// </summary>
        [Flags]
        public enum b_movement_hints : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "vault step", "")]
            vault_step = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "vault crouch", "")]
            vault_crouch = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused0!", "")]
            unused0 = 1 << 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused1!", "")]
            unused1 = 1 << 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused2!", "")]
            unused2 = 1 << 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "mount step", "")]
            mount_step = 1 << 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "mount crouch", "")]
            mount_crouch = 1 << 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "mount stand", "")]
            mount_stand = 1 << 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused3!", "")]
            unused3 = 1 << 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused4!", "")]
            unused4 = 1 << 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused5!", "")]
            unused5 = 1 << 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "hoist crouch", "")]
            hoist_crouch = 1 << 11,
            [EditorMarkUp(EditorMarkUpFlags.None, "hoist stand", "")]
            hoist_stand = 1 << 12,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused6!", "")]
            unused6 = 1 << 13,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused7!", "")]
            unused7 = 1 << 14,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused8!", "")]
            unused8 = 1 << 15,
        }
        /// <summary>
        /// Values rise in order of height as shorts; a value cast outside 0 to 7 has no named
        /// member.
        /// </summary>
        public enum e_jump_height : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "NONE", "")]
            none = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "down", "")]
            down = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "step", "")]
            step = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "crouch", "")]
            crouch = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "stand", "")]
            stand = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "storey", "")]
            storey = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "tower", "")]
            tower = 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "infinite", "")]
            infinite = 7,
        }
        /// <summary>
        /// Ordered none = 0 to immobile = 6, so sizes compare numerically as shorts, for example
        /// small (2) is below large (4).
        /// </summary>
        public enum e_obstacle_leap_min_size : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "none", "")]
            none = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "tiny", "")]
            tiny = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "small", "")]
            small = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "medium", "")]
            medium = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "large", "")]
            large = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "huge", "")]
            huge = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "immobile", "")]
            immobile = 6,
        }
    }
}
