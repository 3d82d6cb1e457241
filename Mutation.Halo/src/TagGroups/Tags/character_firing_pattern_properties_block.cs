/*
 * Pairs a weapon tag reference with a list of character_firing_pattern_block entries and 24 bytes
 * of padding; the reference and the list start as new objects rather than null.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(16, 16, 28, 0, 4, 100)]
	public class character_firing_pattern_properties_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "weapon", "", "", "")][TagReference("weap")]public TagReference weapon = new TagReference();

		[Padding(PaddingType.Useless, 24)] public byte[] _padding0 = new byte[24];
		[EditorMarkUp(EditorMarkUpFlags.None, "firing patterns", "", "", "")]public tag_block<character_firing_pattern_block> firing_patterns = new tag_block<character_firing_pattern_block>();
	}
}
