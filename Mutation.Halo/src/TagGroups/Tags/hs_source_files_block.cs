/*
 * Declares a scenario script source file as both a tag group and a block, holding a read-only name
 * and source data.
 */
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagGroupDefinition(40, 40, 52, 0, "hsc*", "", "scenario_hs_source_file")]
	[TagBlockDefinition(40, 40, 52, 0, 4, 8)]
	public class hs_source_files_block : TagInstance
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName | EditorMarkUpFlags.ReadOnly, "name", "", "", "")]
		public FieldTypes.String32 name;

		/// <summary>
		/// The TagData attribute caps the buffer at 262144, the per-file source maximum.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "source", "", "", "")]
		[TagData(262144, 4, "k_maximum_hs_source_data_per_file")]
		public FieldTypes.TagData source = new FieldTypes.TagData();
	}
}
