/*
 * Declares an empty tag block type that takes all its fields from hkSphereShape.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Code.Misc;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(16, 16, 16, 0, 4, -1)]
	public class c_sphere_shape : hkSphereShape
	{
		
	}
}
