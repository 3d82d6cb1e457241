/*
 * Describes one entry in an item collection: a relative weight, a reference to an "item" tag and a
 * variant name string id, separated by padding runs of 32 and 28 bytes.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(16, 140, 24, 0, 4, 32)]
	public class item_permutation
	{
		/// <summary>
		/// The weight is relative rather than a probability, so the weights in a collection need
		/// not add up to 1.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "weight", "", "relatively how likely this item will be chosen", "")]
		public float weight;

		[Padding(PaddingType.Useless, 32)]
		public byte[] _padding0 = new byte[32];

		/// <summary>
		/// BlockName markup makes this reference the label of the entry in the editor.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "item", "", "which item to ", "")]
		[TagReference("item")]
		public TagReference item = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "variant name", "", "", "")]
		public string_id variant_name = 0u;

		[Padding(PaddingType.Useless, 28)]
		public byte[] _padding1 = new byte[28];
	}
}
