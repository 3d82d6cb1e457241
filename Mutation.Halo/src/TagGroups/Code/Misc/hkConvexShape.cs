/*
 * Adds a float radius to hkSphereRepShape; hkSphereShape derives from it with no new fields.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Code.Misc
{ 
	[TagBlockDefinition(0x10, 0x10, 0x10, 0, 4, -1)]
	public class hkConvexShape:hkSphereRepShape
	{
		public float radius;
	};
};
