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
	[TagGroupDefinition(8, 8, 12, 0, "colo", "", "color_table")]
	[TagBlockDefinition(8, 8, 12, 0, 4, 1)]
	public class color_table_block : TagInstance
	{
		///<summary>Colors</summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "colors")]
		public tag_block<color_block> colors = new tag_block<color_block>();
	}

	/// <summary>
	/// Version 48 is fixed with no wider range, and this class does not derive from TagInstance
	/// because it serves here only as the element type of a tag_block.
	/// </summary>
	[TagBlockDefinition(48, 48, 48, 0, 4, 512)]
	public class color_block
	{
		///<summary>Name</summary>
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
		public String32 name;

		///<summary>Color</summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "color")]
		public RealColorArgb color;
	}
}
