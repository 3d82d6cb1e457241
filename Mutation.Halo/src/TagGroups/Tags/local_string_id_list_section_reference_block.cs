/*
 * Describes a named section of string ids. The section_name string_id is flagged as the block
 * name. Each section nests a block list of local_string_id_list_string_reference_block entries.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Attr= Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[Attr.TagBlockDefinition(12, 136, 16, 0, 4, 16)]
	public class local_string_id_list_section_reference_block
	{ 
		[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.BlockName, "section name", "", "", "")]
		public string_id section_name = new string_id();
		[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "local string section references", "", "", "")]
		public tag_block<local_string_id_list_string_reference_block> local_string_section_references = new tag_block<local_string_id_list_string_reference_block>();

	};
} // namespace Mutation.Halo.TagGroups.Tags
