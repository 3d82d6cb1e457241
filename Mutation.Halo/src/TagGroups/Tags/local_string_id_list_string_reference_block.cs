/*
 * Describes one entry of a string id section, holding a single string_id that the section block
 * nests as a list.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Attr= Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[Attr.TagBlockDefinition(4, 128, 4, 0, 4, 64)]
	public class local_string_id_list_string_reference_block
	{ 
		[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "string id", "", "", "")]
		public string_id string_id = new string_id();

	};
} // namespace Mutation.Halo.TagGroups.Tags
