/*
 * One record holding a list of cs_point_set_block entries, followed by 120 bytes of padding. The
 * padding array is allocated at exactly that length, so the stored record keeps its layout.
 */
using GameToolsDotNet.IO;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(128U, 128, 132U, 0, 4, 1U)]
	public class cs_script_data_block
	{
		public cs_script_data_block()
		{
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "point sets", "", "", "")]
		public tag_block<cs_point_set_block> point_sets = new tag_block<cs_point_set_block>();

		[Padding(PaddingType.Padding, 120)]
		public byte[] _padding0 = new byte[120];
	}
}
