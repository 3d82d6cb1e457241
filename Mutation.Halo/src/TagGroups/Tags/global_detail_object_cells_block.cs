/*
 * Holds a detail object cell: four shorts followed by three ints. None has a display label and all
 * are read-only. Twelve padding bytes close the element.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0x20, 0x20, 0x20, 0x0, 0x4, 0x40000)]
	public class global_detail_object_cells_block
	{
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly)]
		public short _noNameField0;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly)]
		public short _noNameField1;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly)]
		public short _noNameField2;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly)]
		public short _noNameField3;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly)]
		public int _noNameField4;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly)]
		public int _noNameField5;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly)]
		public int _noNameField6;
		
		/// <summary>
		/// The array length of 12 matches the count given in the padding attribute.
		/// </summary>
		[PaddingAttribute(PaddingType.Padding, 12)]
		public byte[] _padding0 = new byte[12];
		
		public global_detail_object_cells_block()
		{
		}
	}
}
