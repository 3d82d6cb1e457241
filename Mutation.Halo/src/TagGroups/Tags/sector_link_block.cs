/*
 * Describes one link between sectors in 16 bytes: two vertex indices, a 16-bit flags word, a hint
 * index, forward and reverse link indices, and left and right sector indices. All eight fields are
 * shorts, so they fill the declared size with no padding. Every field, including the flags, can be
 * edited in the editor, unlike the read-only fields in the sector bsp2d node and vertex records.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(16, 16, 16, 3, 4, 262144)] // size = 16, 4 bit align
    public class sector_link_block
    {
                [EditorMarkUp(EditorMarkUpFlags.None, "vertex 1")]
        public short vertex_1;
                [EditorMarkUp(EditorMarkUpFlags.None, "vertex 2")]
        public short vertex_2;
                [EditorMarkUp(EditorMarkUpFlags.None, "link flags")]
        public b_link_flags link_flags;
                [EditorMarkUp(EditorMarkUpFlags.None, "hint index")]
        public short hint_index;
                /// <summary>
                /// The forward and reverse link indices are signed shorts, so neither can reach
                /// past index 32767.
                /// </summary>
                [EditorMarkUp(EditorMarkUpFlags.None, "forward link")]
        public short forward_link;
                [EditorMarkUp(EditorMarkUpFlags.None, "reverse link")]
        public short reverse_link;
                [EditorMarkUp(EditorMarkUpFlags.None, "left sector")]
        public short left_sector;
                [EditorMarkUp(EditorMarkUpFlags.None, "right sector")]
        public short right_sector;
        /// <summary>
        /// Bits 0 to 13 are named; for example, a crouchable link between two walkable sectors is
        /// sector_link_both_sectors_walkable | sector_link_crouchable = 32 | 256 = 288.
        /// </summary>
        [System.Flags]
        public enum b_link_flags:short
        {
                        [EditorMarkUp(EditorMarkUpFlags.None, "sector link from collision edge", "", "", "")]
            sector_link_from_collision_edge = 1 << 0,
                        /// <summary>
                        /// SectorLinkFromCollisionEdge aliases bit 0 and adds no new bit, so
                        /// formatting the value 1 may print either name.
                        /// </summary>
                        [EditorMarkUp(EditorMarkUpFlags.None, "sector link from collision edge", "", "", "")]
            SectorLinkFromCollisionEdge = sector_link_from_collision_edge,
                        [EditorMarkUp(EditorMarkUpFlags.None, "sector intersection link", "", "", "")]
            sector_intersection_link = 1 << 1,
                        /// <summary>
                        /// Bits 2 to 4 mark bsp2d creation, topology and chain errors; testing for
                        /// any one of them means masking with 4 | 8 | 16 = 28.
                        /// </summary>
                        [EditorMarkUp(EditorMarkUpFlags.None, "sector link bsp2d creation error", "", "", "")]
            sector_link_bsp2d_creation_error = 1 << 2,
                        [EditorMarkUp(EditorMarkUpFlags.None, "sector link topology error", "", "", "")]
            sector_link_topology_error = 1 << 3,
                        [EditorMarkUp(EditorMarkUpFlags.None, "sector link chain error", "", "", "")]
            sector_link_chain_error = 1 << 4,
                        [EditorMarkUp(EditorMarkUpFlags.None, "sector link both sectors walkable", "", "", "")]
            sector_link_both_sectors_walkable = 1 << 5,
                        [EditorMarkUp(EditorMarkUpFlags.None, "sector link magic hanging link", "", "", "")]
            sector_link_magic_hanging_link = 1 << 6,
                        [EditorMarkUp(EditorMarkUpFlags.None, "sector link threshold", "", "", "")]
            sector_link_threshold = 1 << 7,
                        [EditorMarkUp(EditorMarkUpFlags.None, "sector link crouchable", "", "", "")]
            sector_link_crouchable = 1 << 8,
                        [EditorMarkUp(EditorMarkUpFlags.None, "sector link wall base", "", "", "")]
            sector_link_wall_base = 1 << 9,
                        [EditorMarkUp(EditorMarkUpFlags.None, "sector link ledge", "", "", "")]
            sector_link_ledge = 1 << 10,
                        [EditorMarkUp(EditorMarkUpFlags.None, "sector link leanable", "", "", "")]
            sector_link_leanable = 1 << 11,
                        /// <summary>
                        /// Start corner and end corner are bits 12 and 13, with values 4096 and
                        /// 8192, the highest bits in use.
                        /// </summary>
                        [EditorMarkUp(EditorMarkUpFlags.None, "sector link start corner", "", "", "")]
            sector_link_start_corner = 1 << 12,
                        [EditorMarkUp(EditorMarkUpFlags.None, "sector link end corner", "", "", "")]
            sector_link_end_corner = 1 << 13,
        }
    }
}
