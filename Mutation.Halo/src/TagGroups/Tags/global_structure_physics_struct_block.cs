/*
 * Lays out the physics search data of a level section as fields the editor loads, shows and saves:
 * two bounding corner points, two code blobs with four padding bytes between them, and a list of
 * breakable surface key rows. Both blobs carry the value 1048576 (2^20) under the name
 * k_maximum_mopp_code_size.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(52, 52, 80, 0, 4, 1)]
    public class global_structure_physics_struct_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "mopp bounds min", "", "", "")]
        public RealPoint3d _mopp_bounds_min;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "mopp bounds max", "", "", "")]
        public RealPoint3d _mopp_bounds_max;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "mopp code", "", "", "")]
        [TagData(1048576, 16, "k_maximum_mopp_code_size")]
        public TagData _mopp_code = new TagData();

        /// <summary>
        /// Unlabeled bytes; the array is created with the same length, 4, that the padding
        /// attribute declares.
        /// </summary>
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding0 = new byte[4];

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "breakable surfaces mopp code", "", "", "")]
        [TagData(1048576, 16, "k_maximum_mopp_code_size")]
        public TagData _breakable_surfaces_mopp_code = new TagData();

        /// <summary>
        /// This is the only field in the struct without the ReadOnly flag, so the key table list is
        /// the one part the editor offers for changes.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "breakable surfaace key table", "", "", "")]
        public tag_block<breakable_surface_key_table_block> breakable_surfaace_key_table = new tag_block<breakable_surface_key_table_block>();
    }
}
