/*
 * Declares one entry of a tag block that pairs a scenario tag reference with a parameters data
 * field, preceded by an editor explanation and followed by fixed padding.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System.Windows.Forms;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(48, 48, 68, 0, 4, 32)]
	public class global_scenario_load_parameters_block
	{
		public Explanation _explanationField0 = new Explanation("SCENARIO LOAD PARAMETERS", "strip-variant <variant-name>\nstrips a given variant out of the model tag\nstrip-dialogue\nstrips all the dialogue for this model i.e. cinematic only");
		/// <summary>
		/// The TagReference attribute limits this reference to the scnr group, and the BlockName
		/// flag marks it as the entry's name field.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "scenario", "", "", "")]
		[TagReference("scnr")]
		public TagReference scenario = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "parameters", "", "", "")]
		[TagData(65535, 4, "UNSIGNED_SHORT_MAX")]
		public TagData parameters = new TagData();
		/// <summary>
		/// The array length must stay equal to the 32 given in the Padding attribute, so the two
		/// change together.
		/// </summary>
		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding0 = new byte[32]; // Padding
	}
}
