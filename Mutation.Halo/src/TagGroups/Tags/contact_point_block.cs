/*
 * Defines a contact point record: a marker name flagged as the block name, followed by 32 pad
 * bytes of the Useless kind.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(4, 128, 4, 0, 4, 3)]
	public class contact_point_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "marker name")]
		public string_id marker_name;
		[Padding(PaddingType.Useless, 32)]
		public Byte[] _padding0 = new Byte[32];
	}
}
