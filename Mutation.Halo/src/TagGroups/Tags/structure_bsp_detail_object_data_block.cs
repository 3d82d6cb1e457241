/*
 * Groups detail object data into four editable blocks: cells, instances, counts and z reference
 * vectors. Each block's element type is laid out in its own file in this set. Four bytes of
 * padding follow the blocks.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0x24, 0x24, 0x34, 0x0, 0x4, 0x1)]
	public class structure_bsp_detail_object_data_block
	{
		[EditorMarkUpAttribute(EditorMarkUpFlags.None, "cells")]
		public tag_block<global_detail_object_cells_block> cells = new tag_block<global_detail_object_cells_block>();
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.None, "instances")]
		public tag_block<global_detail_object_block> instances = new tag_block<global_detail_object_block>();
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.None, "counts")]
		public tag_block<global_detail_object_counts_block> counts = new tag_block<global_detail_object_counts_block>();
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.None, "z reference vectors")]
		public tag_block<global_z_reference_vector_block> z_reference_vectors = new tag_block<global_z_reference_vector_block>();
		
		/// <summary>
		/// The padding is split into a one-byte field and a three-byte field rather than one
		/// four-byte array. Each array length matches its attribute count.
		/// </summary>
		[PaddingAttribute(PaddingType.Padding, 1)]
		public byte[] _padding0 = new byte[1];
		
		[PaddingAttribute(PaddingType.Padding, 3)]
		public byte[] _padding1 = new byte[3];
		
		public structure_bsp_detail_object_data_block()
		{
		}
	}
}
