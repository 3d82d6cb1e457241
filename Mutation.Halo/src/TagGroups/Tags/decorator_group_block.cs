/*
 * One decorator group record: class and permutation bytes, a compressed radius and bounding
 * center, a cluster, start and count pairs for decorators, vertices and indices, and two indices
 * into other records. Only the class and permutation indices can be edited; every other field is
 * marked ReadOnly.
 */
using GameToolsDotNet.IO;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(24U, 24, 24U, 0, 4, 131072U)]
	public class decorator_group_block
	{
		public decorator_group_block()
		{
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "class index", "", "", "")]
		public byte class_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "permutation index", "", "", "")]
		public byte permutation_index;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "compressed radius", "", "", "")]
		public byte compressed_radius;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "cluster", "", "", "")]
		public short cluster;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "decorator start index", "", "", "")]
		public short decorator_start_index;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "decorator count", "", "", "")]
		public short decorator_count;

		/// <summary>
		/// Each start field is followed by its count. Both are signed shorts, so each is limited to
		/// 32767.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "vertex start offset", "", "", "")]
		public short vertex_start_offset;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "vertex count", "", "", "")]
		public short vertex_count;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "index start offset", "", "", "")]
		public short index_start_offset;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "index count", "", "", "")]
		public short index_count;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "compressed bounding center", "", "", "")]
		public int compressed_bounding_center;

		/// <summary>
		/// A byte cannot hold -1, so the default here is 255, with all eight bits set. This
		/// parallels the -1 default given to cache_block.
		/// </summary>
		[BlockIndex("scenario_decorator_set_palette_entry_block", null, null)]
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "decorator set", "", "", "")]
		public byte decorator_set = 255;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "cache block", "", "", "")]
		[BlockIndex("decorator_cache_block_block", null, null)]
		public short cache_block = -1;
	}
}
