using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(Align = 4, MaxElements = 20, Size = 16, CRC = 8, VersionedSize = null)]
	public class cheat_weapons_block
	{
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "weapon", "", "", "")]
		[TagReference("item")]
		public TagReference weapon = new TagReference();

	}
}
