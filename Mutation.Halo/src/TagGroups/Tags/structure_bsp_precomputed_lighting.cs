/*
 * Describes precomputed lighting entries, each with an index, a light type, two byte fields and an
 * embedded visibility structure. The visibility structure keeps three short counts and four raw
 * data blobs. Each blob's attribute gives a fixed byte figure together with the size expression it
 * is derived from.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(48, 48, 96, 0, 4, 350)]
    public class structure_bsp_precomputed_lighting_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"index")]
        public int index;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"light type")]
        public e_light_type light_type;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"attachment index")]
        public byte attachment_index;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"object type")]
        public byte object_type;
        /// <summary>
        /// Created in the initializer, so every lighting entry owns its own visibility instance
        /// instead of sharing one or holding null.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"visibility"), TagStruct("svis")]
        public visibility_struct_block visibility = new visibility_struct_block();

        /// <summary>
        /// Not a flag set: the values 0 to 2 are exclusive choices, and the enum is short-backed
        /// like the other enums in these files.
        /// </summary>
        public enum e_light_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None,"free standing")]
            free_standing = 0,
            [EditorMarkUp(EditorMarkUpFlags.None,"attached to editor object")]
            attached_to_editor_object = 1,
            [EditorMarkUp(EditorMarkUpFlags.None,"attached to structure object")]
            attached_to_structure_object = 2,
        }
    }

    [TagBlockDefinition(40, 40, 88, 0, 4, 1)]
    public class visibility_struct_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"projection count")]
        public short projection_count;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"cluster count")]
        public short cluster_count;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"volume count")]
        public short volume_count;
        [Padding(PaddingType.Padding,2)]
        public byte[] _padding0 = new byte[2];
        /// <summary>
        /// Each TagData attribute pairs a number with a text expression naming the size it stands
        /// for; changing the figure without the expression leaves the two disagreeing.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"projections"), TagData(2664, 4, "sizeof(struct visibility_projection)*MAXIMUM_PROJECTIONS_PER_VISIBILITY_REGION")]
        public TagData projections = new TagData();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"visibility clusters"), TagData(3328, 4, "sizeof(struct visibility_cluster)*MAXIMUM_CLUSTERS_PER_VISIBILITY_REGION")]
        public TagData visibility_clusters = new TagData();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"cluster remap table"), TagData(512, 4, "sizeof(long)*MAXIMUM_CLUSTERS_PER_VISIBILITY_REGION")]
        public TagData cluster_remap_table = new TagData();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"visibility volumes"), TagData(135168, 4, "sizeof(struct visibility_volume)*MAXIMUM_VOLUMES_PER_VISIBILITY_REGION")]
        public TagData visibility_volumes = new TagData();
    }
}
