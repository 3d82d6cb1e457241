/*
 * One 16-byte tag index entry; H2VCacheMap treats address zero with a valid datum as a tag held in
 * the shared map.
 */
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.Cache.Map
{
	public struct tag_instance
	{
		public const int kSizeOf = 16;

		public GroupTag group_tag;

		public datum_index datum;

		public uint address;

		public int size;
	}
}
