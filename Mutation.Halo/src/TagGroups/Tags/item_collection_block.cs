/*
 * Describes an item collection tag: a spawn time and a list of item_permutation entries, followed
 * by two padding runs that reserve bytes after the list.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagGroupDefinition(12, 12, 16, 0, "itmc", "", "item_collection")]
	[TagBlockDefinition(12, 12, 16, 0, 4, 1)]
	public class item_collection_block : TagInstance
	{
		/// <summary>
		/// Spawn time in whole seconds, held as a short; per its label, 0 means the default time is
		/// used.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "spawn time (in seconds, 0 = default)", "", "", "")]
		public short spawn_time__in_seconds__0___default;

		[EditorMarkUp(EditorMarkUpFlags.None, "item permutations", "", "", "")]
		public tag_block<item_permutation> item_permutations = new tag_block<item_permutation>();

		/// <summary>
		/// Two padding runs of different PaddingType, 2 bytes of Padding and then 76 of Useless,
		/// and each array length matches its attribute.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		[Padding(PaddingType.Useless, 76)]
		public byte[] _padding1 = new byte[76];
	}
}
