/*
 * Declares the vehicle collection tag group under tag code "vehc". Its root block holds a spawn
 * time, a list of vehicle_permutation entries and two trailing bytes of padding.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagGroupDefinition(12, 12, 16, 0, "vehc", "", "vehicle_collection")]
	[TagBlockDefinition(12, 12, 16, 0, 4, 1)]
	public class vehicle_collection_block : TagInstance
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "spawn time (in seconds, 0 = default)", "", "", "")]
		public short spawn_time__in_seconds__0___default;

		/// <summary>
		/// Created in the initializer, so a freshly built collection never holds null here.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "vehicle permutations", "", "", "")]
		public tag_block<vehicle_permutation> vehicle_permutations = new tag_block<vehicle_permutation>();

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
	}
}
