/*
 * Holds one unlabelled, read-only short and serves as the element type of the counts block in
 * detail object data.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0x2, 0x2, 0x2, 0x0, 0x4, 0x800000)]
	public class global_detail_object_counts_block
	{
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly)]
		public short _noNameField0;
		
		public global_detail_object_counts_block()
		{
		}
	}
}
