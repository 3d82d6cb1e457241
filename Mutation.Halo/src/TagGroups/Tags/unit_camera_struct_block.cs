/*
 * Groups a unit's camera settings: two string_id marker names (the second for when the unit is
 * submerged), a pitch auto-level value, a pitch range held as AngleBounds, and a list of camera
 * track blocks.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(28, 276, 32, 0, 4, 1)]
    public class unit_camera_struct_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "camera marker name")]
        public string_id camera_marker_name;

        [EditorMarkUp(EditorMarkUpFlags.None, "camera submerged marker name")]
        public string_id camera_submerged_marker_name;

        [EditorMarkUp(EditorMarkUpFlags.None, "pitch auto-level")]
        public float pitch_auto_level;

        [EditorMarkUp(EditorMarkUpFlags.None, "pitch range")]
        public AngleBounds pitch_range;

        /// <summary>
        /// Created along with the record, so a new instance starts with a list object rather than
        /// null.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "camera tracks")]
        public tag_block<unit_camera_track_block> camera_tracks = new tag_block<unit_camera_track_block>();
    }
}
