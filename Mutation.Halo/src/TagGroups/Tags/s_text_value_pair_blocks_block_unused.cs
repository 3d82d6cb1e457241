/*
 * Describes a block with a String32 name, an explanation field whose heading reads OBSOLETE, and a
 * nested block list of s_text_value_pair_reference_block_unused entries.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Attr= Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[Attr.TagBlockDefinition(40, 40, 44, 0, 4, 100)]
	public class s_text_value_pair_blocks_block_unused
	{ 
		[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "name", "", "", "")]
		public String32 name;
		/// <summary>
		/// A fixed heading and text built at construction; unlike its neighbours, it carries no
		/// EditorMarkUp attribute.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("OBSOLETE", "this is all obsolete");
		[Attr.EditorMarkUp(Attr.EditorMarkUpFlags.None, "text value pairs", "", "", "")]
		public tag_block<s_text_value_pair_reference_block_unused> text_value_pairs = new tag_block<s_text_value_pair_reference_block_unused>();

	};
} // namespace Mutation.Halo.TagGroups.Tags
