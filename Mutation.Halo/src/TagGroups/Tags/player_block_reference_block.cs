/*
 * Describes a grid of player entries: a bottom-left anchor, a row or column fill order, a player
 * limit, grid dimensions and cell sizes, then four padding bytes and a reference to a skin tag.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    #region Supporting Classes
    [TagBlockDefinition(24, 24, 32, 0, 4, 64)]
    public class player_block_reference_block
    {
        /// <summary>
        /// Byte-backed, so it sits beside the three byte counts below. Row major fills along a row
        /// before it moves on to the next row.
        /// </summary>
        public enum e_table_order : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "row major", "", "", "")]
            row_major = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "column major", "", "", "")]
            column_major = 1,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "bottom-left", "", "", "")]
        public Point2d bottom_left;
        [EditorMarkUp(EditorMarkUpFlags.None, "table order", "", "", "")]
        public e_table_order table_order;
        [EditorMarkUp(EditorMarkUpFlags.None, "maximum player count", "", "", "")]
        public byte maximum_player_count;
        /// <summary>
        /// Row and column counts are bytes, so each tops out at 255. With 4 rows and 3 columns the
        /// grid has 12 cells, and nothing here ties maximum player count to rows times columns.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "row count", "", "", "")]
        public byte row_count;
        [EditorMarkUp(EditorMarkUpFlags.None, "column count", "", "", "")]
        public byte column_count;
        [EditorMarkUp(EditorMarkUpFlags.None, "row height", "", "", "")]
        public short row_height;
        [EditorMarkUp(EditorMarkUpFlags.None, "column width", "", "", "")]
        public short column_width;
        /// <summary>
        /// Four reserved bytes, kept as a zero-filled array between the cell sizes and the skin
        /// reference.
        /// </summary>
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding0 = new byte[4];
        /// <summary>
        /// The TagReference attribute limits this reference to tags of group skin.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "skin", "", "", "")]
        [TagReference("skin")]
        public TagReference skin = new TagReference();
    }
    #endregion
}
