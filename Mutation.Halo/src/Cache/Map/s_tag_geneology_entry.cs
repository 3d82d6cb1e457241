/*
 * Three group tags, for a child class, its parent and its grandparent; twelve bytes in all.
 */
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.Cache.Map
{
	public struct s_tag_geneology_entry
	{
		public const int kSizeOf = 12;

		public GroupTag childClass;

		public GroupTag parentClass;

		public GroupTag grandparentClass;
	}
}
