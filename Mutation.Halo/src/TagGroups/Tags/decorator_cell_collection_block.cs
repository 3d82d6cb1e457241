/*
 * One decorator cell record: eight child index slots, a group count with its start index, and an
 * index into decorator_cache_block_block. All eight child slots share the editor label "child
 * index" and differ only by the suffix on the field name.
 */
using GameToolsDotNet.IO;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(24U, 24, 24U, 0, 4, 65535U)]
	public class decorator_cell_collection_block
	{
		public decorator_cell_collection_block()
		{
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "child index", "", "", "")]
		public short child_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "child index", "", "", "")]
		public short child_index1;

		[EditorMarkUp(EditorMarkUpFlags.None, "child index", "", "", "")]
		public short child_index2;

		[EditorMarkUp(EditorMarkUpFlags.None, "child index", "", "", "")]
		public short child_index3;

		[EditorMarkUp(EditorMarkUpFlags.None, "child index", "", "", "")]
		public short child_index4;

		[EditorMarkUp(EditorMarkUpFlags.None, "child index", "", "", "")]
		public short child_index5;

		[EditorMarkUp(EditorMarkUpFlags.None, "child index", "", "", "")]
		public short child_index6;

		[EditorMarkUp(EditorMarkUpFlags.None, "child index", "", "", "")]
		public short child_index7;

		/// <summary>
		/// group_count is a short but group_start_index is an int. The start can therefore go past
		/// 32767, the largest value the count field can hold.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "group count", "", "", "")]
		public short group_count;

		[EditorMarkUp(EditorMarkUpFlags.None, "group start index", "", "", "")]
		public int group_start_index;

		/// <summary>
		/// Defaults to -1, which is outside any valid block index. The child slots and group fields
		/// default to 0 instead.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "cache block index", "", "", "")]
		[BlockIndex("decorator_cache_block_block", null, null)]
		public short cache_block_index = -1;
	}
}
