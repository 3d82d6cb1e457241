/*
 * Holds a character's search settings as a tag block for the default cache type. It has two bit
 * flags, a search-time range, an uncover-distance range, 48 bytes of padding in two arrays, and an
 * editor explanation labelled Uncover.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Interface;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(20, 20, 20, 0, 4, CacheType.Default)]
    public class character_search_block
    {
        /// <summary>
        /// crouch_on_investigate is 1 and walk_on_pursuit is 2, so a stored value of 3 sets both
        /// behaviours.
        /// </summary>
        [Flags]
        public enum b_search_flags : uint {
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "crouch on investigate", "", "", "")]
            crouch_on_investigate = 1 << 0,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "walk on pursuit", "", "", "")]
            walk_on_pursuit = 1 << 1,
        }

        [EditorMarkUpAttribute(EditorMarkUpFlags.None, "Search flags", "", "", "")]
        public b_search_flags search_flags;       
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, "search time", "", "", "")]
        public RealBounds search_time;
        /// <summary>
        /// The help text makes the lower end of the range a hard limit and the upper end a soft
        /// one, so the two ends of this range are not held to the same strictness.
        /// </summary>
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, "Uncover distance bounds", "", "Distance of uncover point from target. Hard lower limit, soft upper limit.", "")]
        public RealBounds uncover_distance_bounds;      
        [Padding(PaddingType.Useless, 24)]
        public byte[] _padding0 = new byte[24];
        [Padding(PaddingType.Useless, 24)]
        public byte[] _padding1 = new byte[24];
        /// <summary>
        /// The Explanation is built with a label and empty body text, and unlike the other fields
        /// it has no markup attribute.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("Uncover", "");

    }
}
