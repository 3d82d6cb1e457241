/*
 * Describes one pathfinding hint made of a type, the index of a next hint, and eight raw shorts
 * whose meaning depends on the type. In the editor only the type and the next index can be
 * changed; the eight data slots are read-only. The fields add up to 2+2+8×2 = 20 bytes, which
 * matches the declared size with no padding.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(20, 20, 20, 3, 4, 32767)] // size = 20, 4 bit align
    public class pathfinding_hints_block
    {
                [EditorMarkUp(EditorMarkUpFlags.None, "hint type")]
        public e_hint_type hint_type;
                /// <summary>
                /// Held as a signed short, so it cannot store an index above 32767.
                /// </summary>
                [EditorMarkUp(EditorMarkUpFlags.None, "Next hint index")]
        public short next_hint_index;
                /// <summary>
                /// The eight data shorts are untyped slots; the code gives them no per-type
                /// structure, so callers must read them according to hint_type.
                /// </summary>
                [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "hint data 0")]
        public short hint_data_0;
                [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "hint data 1")]
        public short hint_data_1;
                [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "hint data 2")]
        public short hint_data_2;
                [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "hint data 3")]
        public short hint_data_3;
                [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "hint data 4")]
        public short hint_data_4;
                [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "hint data 5")]
        public short hint_data_5;
                [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "hint data 6")]
        public short hint_data_6;
                [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "hint data 7")]
        public short hint_data_7;
        /// <summary>
        /// Stored as a short with implicit values from intersection_link = 0 to breakable_floor =
        /// 7; the declaration order fixes the stored numbers.
        /// </summary>
        public enum e_hint_type:short
        {
                        [EditorMarkUp(EditorMarkUpFlags.None, "intersection link")]
            intersection_link,
                        [EditorMarkUp(EditorMarkUpFlags.None, "jump link")]
            jump_link,
                        [EditorMarkUp(EditorMarkUpFlags.None, "climb link")]
            climb_link,
                        [EditorMarkUp(EditorMarkUpFlags.None, "vault link")]
            vault_link,
                        [EditorMarkUp(EditorMarkUpFlags.None, "mount link")]
            mount_link,
                        [EditorMarkUp(EditorMarkUpFlags.None, "hoist link")]
            hoist_link,
                        [EditorMarkUp(EditorMarkUpFlags.None, "wall jump link")]
            wall_jump_link,
                        [EditorMarkUp(EditorMarkUpFlags.None, "breakable floor")]
            breakable_floor,
        }
    }
}
