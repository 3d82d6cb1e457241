/*
 * Holds only six bytes marked PaddingType.Skip rather than Padding, so an element has no editable
 * fields.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0x6, 0x6, 0x6, 0x0, 0x4, 0x20000)]
	public class unused_structure_bsp_node_block
	{
		[PaddingAttribute(PaddingType.Skip, 6)]
		public byte[] _padding0 = new byte[6];
		
		public unused_structure_bsp_node_block()
		{
		}
	}
}
