/*
 * One read-only 16-bit index per record. The field is signed, so it cannot hold values above
 * 32767.
 */
using GameToolsDotNet.IO;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(2U, 2, 2U, 0, 4, 65536U)]
	public class indices_block
	{
		public indices_block()
		{
		}

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "index", "", "", "")]
		public short index;
	}
}
