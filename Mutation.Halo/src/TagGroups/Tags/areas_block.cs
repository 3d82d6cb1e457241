/*
 * Describes one area record as a fixed set of fields with editor labels, plus a helper that marks
 * clusters as occupied. Cluster occupancy is spread over sixteen 32-bit int fields, which gives
 * 512 bit positions. SetAreaClusterOccupancy maps a cluster index onto one of those fields and one
 * bit within it, then ORs that bit in; nothing in this class ever clears a bit. The padding array
 * and the flight_hints block are created with each instance, so a new areas_block never holds null
 * for either of them.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.Cache;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(136, 136, 140, 1, 4, 64)]
    public class areas_block
    {
        /// <summary>
        /// Each member is a single distinct bit, so values combine with | and are tested with
        /// &amp;. The uint base type leaves room for all 32 bit positions, although only bits 0 to
        /// 2 are defined.
        /// </summary>
        [Flags]
        public enum b_area_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle area")]
            vehicle_area = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "perch")]
            perch = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "manual reference frame")]
            manual_reference_frame = 1 << 2,
        }

        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
        public String32 name;
        [EditorMarkUp(EditorMarkUpFlags.None, "area flags")]
        public b_area_flags area_flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "position")]
        public RealPoint3d position;
        [EditorMarkUp(EditorMarkUpFlags.None, "reference frame")]
        public short reference_frame;
        [EditorMarkUp(EditorMarkUpFlags.None, "unknown")]
        public short unknown;
        [EditorMarkUp(EditorMarkUpFlags.None, "radius")]
        public float radius;
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "runtime starting index")]
        public short runtime_starting_index;
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "runtime count")]
        public short runtime_count;
        /// <summary>
        /// This is the first of sixteen words that together hold one bit per cluster. Cluster n
        /// lives in word n / 32 at bit n % 32, so this word covers clusters 0 to 31 and
        /// cluster_occupancy_bitvector15 covers clusters 480 to 511.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "cluster occupancy bitvector")]
        public int cluster_occupancy_bitvector;
        [EditorMarkUp(EditorMarkUpFlags.None, "cluster occupancy bitvector")]
        public int cluster_occupancy_bitvector1;
        [EditorMarkUp(EditorMarkUpFlags.None, "cluster occupancy bitvector")]
        public int cluster_occupancy_bitvector2;
        [EditorMarkUp(EditorMarkUpFlags.None, "cluster occupancy bitvector")]
        public int cluster_occupancy_bitvector3;
        [EditorMarkUp(EditorMarkUpFlags.None, "cluster occupancy bitvector")]
        public int cluster_occupancy_bitvector4;
        [EditorMarkUp(EditorMarkUpFlags.None, "cluster occupancy bitvector")]
        public int cluster_occupancy_bitvector5;
        [EditorMarkUp(EditorMarkUpFlags.None, "cluster occupancy bitvector")]
        public int cluster_occupancy_bitvector6;
        [EditorMarkUp(EditorMarkUpFlags.None, "cluster occupancy bitvector")]
        public int cluster_occupancy_bitvector7;
        [EditorMarkUp(EditorMarkUpFlags.None, "cluster occupancy bitvector")]
        public int cluster_occupancy_bitvector8;
        [EditorMarkUp(EditorMarkUpFlags.None, "cluster occupancy bitvector")]
        public int cluster_occupancy_bitvector9;
        [EditorMarkUp(EditorMarkUpFlags.None, "cluster occupancy bitvector")]
        public int cluster_occupancy_bitvector10;
        [EditorMarkUp(EditorMarkUpFlags.None, "cluster occupancy bitvector")]
        public int cluster_occupancy_bitvector11;
        [EditorMarkUp(EditorMarkUpFlags.None, "cluster occupancy bitvector")]
        public int cluster_occupancy_bitvector12;
        [EditorMarkUp(EditorMarkUpFlags.None, "cluster occupancy bitvector")]
        public int cluster_occupancy_bitvector13;
        [EditorMarkUp(EditorMarkUpFlags.None, "cluster occupancy bitvector")]
        public int cluster_occupancy_bitvector14;
        [EditorMarkUp(EditorMarkUpFlags.None, "cluster occupancy bitvector")]
        public int cluster_occupancy_bitvector15;
        [EditorMarkUp(EditorMarkUpFlags.None, "manual reference frame")]
        public short manual_reference_frame;

        /// <summary>
        /// Marks clusterIndex as occupied by ORing one bit into the matching word. For example, 70
        /// gives word 70 / 32 = 2 and bit 70 % 32 = 6, so cluster_occupancy_bitvector2 gains the
        /// value 64. Calling it twice with the same index changes nothing. Indexes from 512 upward
        /// reach the default case and throw before any field is touched.
        /// </summary>
        public void SetAreaClusterOccupancy(int clusterIndex)
        {
            int bitvectorIndex = clusterIndex / 32;
            int bitvectorOffset = clusterIndex % 32;

            switch (bitvectorIndex)
            {
                case 0:
                    // For bit 31, 1 << 31 is int.MinValue, so a word reads as negative once its
                    // highest cluster is set. Only the individual bits are meaningful here, not
                    // the signed value.
                    cluster_occupancy_bitvector |= 1 << bitvectorOffset;
                    break;
                case 1:
                    cluster_occupancy_bitvector1 |= 1 << bitvectorOffset;
                    break;
                case 2:
                    cluster_occupancy_bitvector2 |= 1 << bitvectorOffset;
                    break;
                case 3:
                    cluster_occupancy_bitvector3 |= 1 << bitvectorOffset;
                    break;
                case 4:
                    cluster_occupancy_bitvector4 |= 1 << bitvectorOffset;
                    break;
                case 5:
                    cluster_occupancy_bitvector5 |= 1 << bitvectorOffset;
                    break;
                case 6:
                    cluster_occupancy_bitvector6 |= 1 << bitvectorOffset;
                    break;
                case 7:
                    cluster_occupancy_bitvector7 |= 1 << bitvectorOffset;
                    break;
                case 8:
                    cluster_occupancy_bitvector8 |= 1 << bitvectorOffset;
                    break;
                case 9:
                    cluster_occupancy_bitvector9 |= 1 << bitvectorOffset;
                    break;
                case 10:
                    cluster_occupancy_bitvector10 |= 1 << bitvectorOffset;
                    break;
                case 11:
                    cluster_occupancy_bitvector11 |= 1 << bitvectorOffset;
                    break;
                case 12:
                    cluster_occupancy_bitvector12 |= 1 << bitvectorOffset;
                    break;
                case 13:
                    cluster_occupancy_bitvector13 |= 1 << bitvectorOffset;
                    break;
                case 14:
                    cluster_occupancy_bitvector14 |= 1 << bitvectorOffset;
                    break;
                case 15:
                    cluster_occupancy_bitvector15 |= 1 << bitvectorOffset;
                    break;
                // Every index of 16 * 32 = 512 or more falls through to here, which leaves all
                // sixteen words unchanged.
                default:
                    throw new System.Exception("Cluster index out of range");
            }
        }

        /// <summary>
        /// The array length matches the two bytes given in its Padding attribute, so the two must
        /// change together.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "WP")]
        [Padding(PaddingType.Padding, 2)]
        public byte[] wp = new byte[2];
        /// <summary>
        /// Starts as an empty block, so entries can be added without a null check.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flight_hints")]
        public tag_block<flight_reference_block> flight_hints = new tag_block<flight_reference_block>();
    }
}
