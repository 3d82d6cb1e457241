/*
 * Describes sound clusters. After four bytes of padding, each cluster holds a list of short portal
 * designators and a list of short interior cluster indices, and each list's element type wraps a
 * single short.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(20, 20, 28, 0, 4, 512)]
    public class structure_bsp_sound_cluster_block
    {
        /// <summary>
        /// Two separate two-byte padding fields rather than one four-byte field; merging them would
        /// change the declared field list even though the byte count stays four.
        /// </summary>
        [Padding(PaddingType.Padding,2)]
        public byte[] _padding0 = new byte[2];
        [Padding(PaddingType.Padding,2)]
        public byte[] _padding1 = new byte[2];
        [EditorMarkUp(EditorMarkUpFlags.None,"enclosing portal designators")]
        public tag_block<structure_sound_cluster_portal_designators> enclosing_portal_designators = new tag_block<structure_sound_cluster_portal_designators>();
        [EditorMarkUp(EditorMarkUpFlags.None,"interior cluster indices")]
        public tag_block<structure_sound_cluster_interior_cluster_indices> interior_cluster_indices = new tag_block<structure_sound_cluster_interior_cluster_indices>();
    }

    [TagBlockDefinition(2, 2, 2, 0, 4, 512)]
    public class structure_sound_cluster_portal_designators
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"portal designator")]
        public short portal_designator;
    }

    [TagBlockDefinition(2, 2, 2, 0, 4, 512)]
    public class structure_sound_cluster_interior_cluster_indices
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"interior cluster index")]
        public short interior_cluster_index;
    }
}
