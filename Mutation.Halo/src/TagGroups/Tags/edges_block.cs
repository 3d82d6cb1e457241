/*
 * Holds one edge record of six 16-bit ReadOnly values: two vertex fields, two edge fields and two
 * surface fields.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(12, 12, 12, 1, 4, 262144)]
    public class edges_block
	{
        #region Fields
        /// <summary>
        /// As shorts, these fields range from -32768 to 32767, so a value of 32768 or more cannot
        /// be stored.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "start vertex", "", "", "")]
        public short start_vertex;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "end vertex", "", "", "")]
		public short end_vertex;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "forward edge", "", "", "")]
		public short forward_edge;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "reverse edge", "", "", "")]
		public short reverse_edge;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "left surface", "", "", "")]
		public short left_surface;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "right surface", "", "", "")]
		public short right_surface;
        #endregion
    }
}
