/*
 * Adds no fields to hkShape; hkConvexShape adds the radius on top.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Code.Misc
{ 
	[TagBlockDefinition(0xc, 0xc, 0xc, 0, 4, -1)]
	public class hkSphereRepShape:hkShape
	{
	};
};
