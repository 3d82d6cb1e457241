/*
 * Describes one region inside a variant. It holds the region name, an index back to a model
 * variant entry, a list of permutation entries and a sort order. The nested sort order enum is
 * declared between the permutations list and the field that uses it.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    using Mutation.Halo.TagGroups.Attributes;
    using Mutation.Halo.TagGroups.FieldTypes;

    [TagBlockDefinition(20, 144, 24, 0, 4, 16)]
    public class model_variant_region_block
    {
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "region name", "must match region name in render_model")]
        public string_id region_name = 0;
        [Padding(PaddingType.Padding, 1)]
        public byte[] _padding0 = new byte[1];
        [Padding(PaddingType.Padding, 1)]
        public byte[] _padding1 = new byte[1];
        /// <summary>
        /// Indexes a model_variant_block entry, as the BlockIndex attribute names. It starts at -1,
        /// which is no valid index, instead of 0, which would select the first variant.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "parent variant")]
        [BlockIndex("model_variant_block")]
        public short parent_variant = -1;
        [EditorMarkUp(EditorMarkUpFlags.None, "permutations")]
        public tag_block<model_variant_permutation_block> permutations = new tag_block<model_variant_permutation_block>();

        /// <summary>
        /// Values count from 0 in declaration order, so no_sorting is 0 and each labeled step is
        /// stored as its label plus 6: "-5 (closest)" is 1, "0 (same as model)" is 6 and "5
        /// (farthest)" is 11.
        /// </summary>
        public enum e_sort_order : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "no sorting")]
            no_sorting,
            [EditorMarkUp(EditorMarkUpFlags.None, "-5 (closest)")]
            _5__closest,
            [EditorMarkUp(EditorMarkUpFlags.None, "-4")]
            _4,
            [EditorMarkUp(EditorMarkUpFlags.None, "-3")]
            _3,
            [EditorMarkUp(EditorMarkUpFlags.None, "-2")]
            _2,
            [EditorMarkUp(EditorMarkUpFlags.None, "-1")]
            _1,
            [EditorMarkUp(EditorMarkUpFlags.None, "0 (same as model)")]
            _0__same_as_model,
            /// <summary>
            /// The members labeled 1 through 4 are stored as 7 through 10.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "1")]
            _11,
            [EditorMarkUp(EditorMarkUpFlags.None, "2")]
            _21,
            [EditorMarkUp(EditorMarkUpFlags.None, "3")]
            _31,
            [EditorMarkUp(EditorMarkUpFlags.None, "4")]
            _41,
            [EditorMarkUp(EditorMarkUpFlags.None, "5 (farthest)")]
            _5__farthest,
        }

        /// <summary>
        /// A new instance starts at 0, which is no_sorting, not the member labeled "0 (same as
        /// model)".
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "sort order", "", "negative values mean closer to the camera")]
        public model_variant_region_block.e_sort_order sort_order;
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding2 = new byte[2];
    }
}
