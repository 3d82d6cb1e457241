/*
 * Describes one pathfinding sector in 8 bytes: a 16-bit flags word, a short hint index and an int
 * first link, summing 2+2+4 = 8 with no padding.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(8, 8, 8, 2, 4, 65534)] // size = 8, 4 bit align
    public class sector_block
    {
                [EditorMarkUp(EditorMarkUpFlags.None, "Path-finding sector flags")]
        public b_path_finding_sector_flags path_finding_sector_flags;
                [EditorMarkUp(EditorMarkUpFlags.None, "hint index")]
        public short hint_index;
                /// <summary>
                /// This link index is held as an int, unlike the short link indices in
                /// sector_link_block.
                /// </summary>
                [EditorMarkUp(EditorMarkUpFlags.None, "first link (do not set manually)")]
        public int first_link__do_not_set_manually;
        /// <summary>
        /// Flags combine by bit; for example, a walkable floor sector is sector_walkable | floor =
        /// 1 | 16 = 17. Bits 0 to 13 are named, so bits 14 and 15 of the short stay unnamed.
        /// </summary>
        [System.Flags]
        public enum b_path_finding_sector_flags:short
        {
                        [EditorMarkUp(EditorMarkUpFlags.None, "sector walkable", "", "", "")]
            sector_walkable = 1 << 0,
                        [EditorMarkUp(EditorMarkUpFlags.None, "sector breakable", "", "", "")]
            sector_breakable = 1 << 1,
                        [EditorMarkUp(EditorMarkUpFlags.None, "sector mobile", "", "", "")]
            sector_mobile = 1 << 2,
                        [EditorMarkUp(EditorMarkUpFlags.None, "sector bsp source", "", "", "")]
            sector_bsp_source = 1 << 3,
                        [EditorMarkUp(EditorMarkUpFlags.None, "floor", "", "", "")]
            floor = 1 << 4,
                        /// <summary>
                        /// Floor and SectorWalkable are aliases that share their values with floor
                        /// and sector_walkable. They add no bits, but looking up the name of 16 or
                        /// 1 may return either spelling.
                        /// </summary>
                        [EditorMarkUp(EditorMarkUpFlags.None, "floor", "", "", "")]
            Floor = floor,
                        [EditorMarkUp(EditorMarkUpFlags.None, "sector walkable", "", "", "")]
            SectorWalkable = sector_walkable,
                        /// <summary>
                        /// Ceiling and the four wall flags occupy bits 5 to 9, with values 32
                        /// through 512.
                        /// </summary>
                        [EditorMarkUp(EditorMarkUpFlags.None, "ceiling", "", "", "")]
            ceiling = 1 << 5,
                        [EditorMarkUp(EditorMarkUpFlags.None, "wall north", "", "", "")]
            wall_north = 1 << 6,
                        [EditorMarkUp(EditorMarkUpFlags.None, "wall south", "", "", "")]
            wall_south = 1 << 7,
                        [EditorMarkUp(EditorMarkUpFlags.None, "wall east", "", "", "")]
            wall_east = 1 << 8,
                        [EditorMarkUp(EditorMarkUpFlags.None, "wall west", "", "", "")]
            wall_west = 1 << 9,
                        [EditorMarkUp(EditorMarkUpFlags.None, "crouchable", "", "", "")]
            crouchable = 1 << 10,
                        [EditorMarkUp(EditorMarkUpFlags.None, "aligned", "", "", "")]
            aligned = 1 << 11,
                        [EditorMarkUp(EditorMarkUpFlags.None, "sector step", "", "", "")]
            sector_step = 1 << 12,
                        [EditorMarkUp(EditorMarkUpFlags.None, "sector interior", "", "", "")]
            sector_interior = 1 << 13,
        }
    }
}
