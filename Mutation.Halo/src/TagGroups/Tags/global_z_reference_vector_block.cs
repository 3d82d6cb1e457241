/*
 * Holds four unlabelled, read-only floats and is the element type of the z reference vectors block
 * in detail object data. The constructor sets none of them, so they start at 0.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0x10, 0x10, 0x10, 0x0, 0x4, 0x40000)]
	public class global_z_reference_vector_block
	{
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly)]
		public float _noNameField0;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly)]
		public float _noNameField1;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly)]
		public float _noNameField2;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly)]
		public float _noNameField3;
		
		public global_z_reference_vector_block()
		{
		}
	}
}
