/*
 * Describes a colour table tag whose single record holds a block list of named ARGB colours, with
 * the list allowing up to 512 color_block entries.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// Declares version 8 with an accepted range of 8 to 12, and the colors list is created in its
	/// initialiser so a new table starts empty rather than null.
	/// </summary>
	[TagGroupDefinition(version: 8, version_min: 8, version_max: 12, flags: 0, tag: "colo", parent_tag: "", short_name: "color_table")]
	[TagBlockDefinition(version: 8, version_min: 8, version_max: 12, flags: 0, alignment_bit: 4, maximum_element_count: 1)]
	public class color_table_block : TagInstance
	{
		///<summary>Colors</summary>
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "colors", tooltip: "", unused0: "", unused1: "")]
		public tag_block<color_block> colors = new tag_block<color_block>();
	}

	/// <summary>
	/// Version 48 is fixed with no wider range, and this class does not derive from TagInstance
	/// because it serves here only as the element type of a tag_block.
	/// </summary>
	[TagBlockDefinition(version: 48, version_min: 48, version_max: 48, flags: 0, alignment_bit: 4, maximum_element_count: 512)]
	public class color_block
	{
		///<summary>Name</summary>
		[EditorMarkUp(flags: EditorMarkUpFlags.BlockName, name: "name", tooltip: "", unused0: "", unused1: "")]
		public String32 name;

		///<summary>Color</summary>
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "color", tooltip: "", unused0: "", unused1: "")]
		public RealColorArgb color;
	}
}
