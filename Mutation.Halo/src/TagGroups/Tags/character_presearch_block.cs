/*
 * Stores a character's presearch settings as a tag block for the default cache type. It holds a
 * flag set, three time ranges, a certainty radius and a distance that the editor labels
 * deprecated, and it declares no padding arrays. The help text ties turning off both presearch and
 * suppressing fire to whether the target lies outside the certainty radius.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Interface;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(36, 36, 36, 1, 4, CacheType.Default)]
    public class character_presearch_block
    {
        [Flags]
        public enum b_pre_search_flags : uint {
            /// <summary>
            /// This is the only defined bit and its value is 1, so a stored value of 0 leaves it
            /// unset.
            /// </summary>
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "Flag1", "", "", "")]
            flag1 = 1 << 0,
        }
        /// <summary>
        /// This field is marked Advanced, as is max_uncover_distance, while the other fields use
        /// None.
        /// </summary>
        [EditorMarkUpAttribute(EditorMarkUpFlags.Advanced, "Pre-search flags", "", "", "")]
        public b_pre_search_flags pre_search_flags;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, "min presearch time", "seconds", "If the min presearch time expires and the target is (actually) outside the min-certainty radius, presearch turns off", "")]
		public RealBounds min_presearch_time;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, "max presearch time", "seconds", "Presearch turns off after the given time", "")]
        public RealBounds max_presearch_time;
		[EditorMarkUpAttribute(EditorMarkUpFlags.None, "Min certainty radius", "", "", "")]
        public float min_certainty_radius;
		/// <summary>
		/// The editor's units slot holds a deprecation note instead of a unit, yet the field is
		/// still declared between the radius and the suppressing time.
		/// </summary>
		[EditorMarkUpAttribute(EditorMarkUpFlags.Advanced, "Max uncover distance", "DEPRECATED!", "", "")]
		public float max_uncover_distance;
		[EditorMarkUpAttribute(EditorMarkUpFlags.None, "min suppressing time", "", "if the min suppressing time expires and the target is outside the min-certainty radius, suppressing fire turns off", "")]
		public RealBounds min_suppressing_time;
    }
}
