/*
 * Holds a detail object instance: four unlabelled bytes followed by one unlabelled short, all
 * read-only. It is the element type of the instances block in
 * structure_bsp_detail_object_data_block.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0x6, 0x6, 0x6, 0x0, 0x4, 0x200000)]
	public class global_detail_object_block
	{
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly)]
		public byte _noNameField0;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly)]
		public byte _noNameField1;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly)]
		public byte _noNameField2;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly)]
		public byte _noNameField3;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly)]
		public short _noNameField4;
		
		public global_detail_object_block()
		{
		}
	}
}
